using Xunit;
using static HostSession;

// The arena: its opponents, a challenge fought to its result and back to town, the shop, the rank and reward
// panels; the blood arena: its stage and enemies, a fight and the way back, the reward of the stages passed.
public class ArenaTests
{
    [Fact]
    public void TheArenaListsTheOpponentsWithTheOwnRankAndFights()
    {
        // the arena's own rank and fight count here come from the player's saved state; the checks
        // below follow the screen's order, the opponents' grid after the header
        string screen = InTown("click townObjs/model/arena", "show");
        // the own rank 5 against the first opponent's rank 4: beating that opponent takes his
        // rank, as the result below shows
        screen = After(screen, "rankLabel  \"[61EA17]5\"");
        screen = After(screen, "leftTimeLabel  \"[EAE0B5]剩余次数:[FFDE00] 5[-]/5\"");
        screen = After(screen, "0arenaItem");
        screen = After(screen, "rank  \"[EAE0B5]排名: 4\"");
        screen = After(screen, "nameLb  \"[EAE0B5]Guard Captain\"");
        After(screen, "fightBtn  [click gameUI/arenaPanel/grid/0arenaItem/fightBtn]");
    }

    [Fact]
    public void AChallengeIsFoughtWonAndLeadsBackToTown()
    {
        string screen = InTown(
            "click townObjs/model/arena",
            "click gameUI/arenaPanel/grid/0arenaItem/fightBtn",
            "show",
            "click gameUI/DeployPanel/enterBattleBtn",
            "wait 3",
            "show",
            "wait 60",
            "show",
            "click gameUI/arenaFightResult/uiBg",
            "show");
        // the formation with the team's heroes, then the arena battle: both teams on the field
        screen = After(screen, "fightValLbl  \"1580\"");
        // PVP01 is the arena's battle scene; in the names below the first number is the side (0
        // the player's, 1 the opponent's) and the middle one the hero's id
        screen = After(screen, "scene PVP01");
        screen = After(screen, "0_1_0");
        screen = After(screen, "1_2_0");
        // the opponent's heroes fall; the result tells the rank won
        screen = After(screen, "arenaFightResult");
        // rank 5 rises to 4, the beaten opponent's rank
        screen = After(screen, "infoLabel  \"[FFCC66]恭喜你的排名上升至 [FFDE00]4[-]\"");
        screen = After(screen, "scene town");
        // the hub's battle button shows the town's UI is back and takes taps
        After(screen, "fun_1  [click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_1]");
    }

    [Fact]
    public void AnotherSetOfOpponentsBringsARobotWhoseKaerComesFromTheConfig()
    {
        string screen = InTown(
            "click townObjs/model/arena",
            "click gameUI/arenaPanel/buttons/btnReset",
            "show",
            "click gameUI/arenaPanel/grid/0arenaItem/fightBtn",
            "click gameUI/DeployPanel/enterBattleBtn",
            "wait 60",
            "show");
        // a robot's fight value is its heroes' sum
        screen = After(screen, "nameLb  \"[EAE0B5]Training Golem\"");
        // 160 is the robot's whole fight value, so each of its heroes counts toward it
        screen = After(screen, "fightLb  \"[FFDE00]战力:160\"");
        screen = After(screen, "nameLb  \"[EAE0B5]Stone Warden\"");
        screen = After(screen, "scene PVP01");
        // a won fight against a robot moves the rank like one against a player
        After(screen, "infoLabel  \"[FFCC66]恭喜你的排名上升至 [FFDE00]4[-]\"");
    }

    [Fact]
    public void AFightTimeCannotBeBoughtWhileFightsRemain()
    {
        string screen = InTown("click townObjs/model/arena", "click gameUI/arenaPanel/buttons/btnBuy", "show");
        // five fights of five remain (the header's count), so the buy is refused with a message
        // box before any request
        After(After(screen, "messageBox"), "contentLbl  \"还有剩余挑战次数不能购买\"");
    }

    [Fact]
    public void TheArenaShopSellsForMedals()
    {
        string screen = InTown(
            "click townObjs/model/arena",
            "click gameUI/arenaPanel/buttons/btnExchange",
            "show",
            "click gameUI/arenaShopPanel/table/arenaShopItem/buyBtn",
            "show");
        // the medals before the buy: 500, less the cost of 100, leaves the 400 shown after it
        screen = After(screen, "rongYaoLb  \"[FFDE00]500\"");
        screen = After(screen, "nameLb  \"[E8E8E8]Thing 1\"");
        screen = After(screen, "costRongYaoLabel  \"[FFDE00]100\"");
        screen = After(screen, "buyBtn  [click gameUI/arenaShopPanel/table/arenaShopItem/buyBtn]");
        // the server's answer: 100 medals spent, on the arena panel and in the shop, and the thing sold out
        screen = After(screen, "moneyLabel  \"400\"");
        screen = After(screen, "rongYaoLb  \"[FFDE00]400\"");
        After(screen, "sellOutLb  \"已售出\"");
    }

    [Fact]
    public void TheRankListAndTheRankRewards()
    {
        string screen = InTown(
            "click townObjs/model/arena",
            "click gameUI/arenaPanel/buttons/btnRank",
            "show",
            "click gameUI/arenaRankPanel/closeBtn",
            "click gameUI/arenaPanel/buttons/btnRule",
            "show");
        // the player's own rank, as in the arena panel's header
        screen = After(screen, "myRankLb  \"[EAE0B5]我的排行[-]: [61EA17]5\"");
        // the trailing space is part of the label's text and must stay in the search
        screen = After(screen, "nameLb  \"[FFDE00]Arena Champion \"");
        screen = After(screen, "rankLb  \"[2dabff]5\"");
        screen = After(screen, "nameLb  \"[FFDE00]Player \"");
        // the reward of the rank kept, then each rank's rewards
        screen = After(screen, "titleLb  \"[EAE0B5]保持当前排名 (Rank 2-5) ,可领奖励为:\"");
        screen = After(screen, "rankLb  \"[EAE0B5]Rank 1\"");
        After(screen, "goldLb  \"[FFDE00]100\"");
    }

    [Fact]
    public void TheBloodArenaShowsItsStageAndEnemiesAndAFightComesBackToIt()
    {
        string screen = InTown(
            "click townObjs/model/bloodArena",
            "show",
            "click JJC_xuece/uiRoot/fightBtn",
            "click gameUI/DeployPanel/enterBattleBtn",
            "wait 3",
            "show",
            "wait 40",
            "show",
            "click gameUI/fightWinResult/uiBg",
            "show");
        screen = After(screen, "scene JJC_xuece");
        // the current stage, read again when the fight brings the player back to this scene
        screen = After(screen, "gradeLbl  \"第2关\"");
        screen = After(screen, "enemyItem\n");    // the enemy's card takes no tap
        screen = After(screen, "levelLbl  \"12\"");
        // the fight in the arena scene, both teams on the field, won
        screen = After(screen, "0_1_0");
        screen = After(screen, "1_2_0");
        screen = After(screen, "fightWinResult");
        screen = After(screen, "gradeLbl  \"第2关\"");
        After(screen, "fightBtn  [click JJC_xuece/uiRoot/fightBtn]");
    }

    [Fact]
    public void TheBloodArenaResetWantsThePassedStagesRewardTakenFirst()
    {
        string screen = InTown(
            "click townObjs/model/bloodArena",
            "click JJC_xuece/uiRoot/resetBtn",
            "show",
            "click gameUI/overBattle/btn",
            "show",
            "click gameUI/messageBox/btnok",
            "click gameUI/overBattle/getRewardbtn",
            "show");
        // the resets left before the reward is taken
        screen = After(screen, "remainLbl  \"2\"");
        screen = After(screen, "goodName  \"Coin\"");
        screen = After(screen, "goodVal  \"2500\"");
        // the reset is refused while the passed stages' reward is still untaken
        screen = After(screen, "contentLbl  \"请先领奖\"");
        screen = After(screen, "tipsUI");
        // taking the reward shows the same 2500 coins again, in the tips panel
        After(screen, "goodVal  \"2500\"");
    }
}
