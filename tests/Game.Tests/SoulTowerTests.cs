/*
 * Plays the soul trial and tower screens from the town with InTown, then reads the screen dumps
 * with After. Each After call searches on from the previous match, so the expected texts must
 * appear in this order. Waits let timers and battles run: the trial challenge waits past a minute
 * before it starts and again after, and the tower's four stage fights get 360 before the result is
 * shown.
 */
using Xunit;
using static HostSession;

// The soul trial: its three opponents and their rewards, another set for coins, a fight time bought, a challenge
// fought to its reward (after the town's minutely player request); the tower: its entry, the rank, the tiers, the shop, the stages set against the enemy's and fought.
public class SoulTowerTests
{
    [Fact]
    public void TheSoulTrialListsItsOpponentsAndAnotherSetForCoins()
    {
        string screen = InTown(
            "click townObjs/model/soulTry",
            "show",
            "click gameUI/soulTryPanel/coinReplaceBtn",
            "show",
            "click gameUI/soulTryPanel/addBtn",
            "click gameUI/messageBox/btnok",
            "show");
        // Three trials remain today; buying a fight time later in this test raises the count to
        // four.
        screen = After(screen, "leftTimes  \"[EAE0B5]今日剩余试练次数: [-][FFDE00]3[-]\"");
        // The first set refresh costs 1000 coins, and the next one costs 2000.
        screen = After(screen, "coinLabel  \"更换[FFDE00]1000\"");
        screen = After(screen, "nameLb  \"[EAE0B5]Soul Keeper\"");
        screen = After(screen, "fightLb  \"[FFDE00]战力: 900\"");
        screen = After(screen, "nameLb  \"[2DABFF]Beast soul gem\"");
        screen = After(screen, "nameLb  \"[EAE0B5]Soul Lord\"");
        // the server's other set, the next refresh dearer; then a fight time bought
        screen = After(screen, "coinLabel  \"更换[FFDE00]2000\"");
        screen = After(screen, "nameLb  \"[EAE0B5]Soul Wanderer\"");
        After(screen, "leftTimes  \"[EAE0B5]今日剩余试练次数: [-][FFDE00]4[-]\"");
    }

    [Fact]
    public void ASoulTrialChallengeIsFoughtAndWinsItsReward()
    {
        // The 62 waited before the challenge carries the run past the town's minutely player
        // request. The 3 after entering let the first dump show the battle scene, and the 60 after
        // that bring the win screen.
        string screen = InTown(
            "click townObjs/model/soulTry",
            "wait 62",
            "click gameUI/soulTryPanel/item1",
            "click gameUI/DeployPanel/tableView/heroTable/item0",
            "click gameUI/DeployPanel/enterBattleBtn",
            "wait 3",
            "show",
            "wait 60",
            "show",
            "click gameUI/fightWinThing/uiBg",
            "show");
        screen = After(screen, "scene battle_Normal0");
        screen = After(screen, "0_0_ui");
        screen = After(screen, "fightWinThing");
        screen = After(screen, "nameLb  \"[2DABFF]Beast soul gem\"");
        screen = After(screen, "scene town");
        // Once the reward screen is closed, the run is back in town with the soulTry model
        // clickable again.
        After(screen, "soulTry  [click townObjs/model/soulTry]");
    }

    [Fact]
    public void TheTowerShowsItsSeasonAndTheRank()
    {
        // The entry panel is dumped before the rank panel opens, so its season title and attack
        // count come first.
        string screen = InTown("click townObjs/model/tower", "show", "click gameUI/ttEnterPanel/rankBtn", "show");
        screen = After(screen, "titleLb  \"[FFDE00]第3届多人竞技比赛\"");
        screen = After(screen, "attackTimeLb  \"[FFFFFF]今日攻击次数: [FFDE00]2[-][-]\"");
        screen = After(screen, "ttWinRank");
        screen = After(screen, "Label  \"Bronze\"");
        screen = After(screen, "myScoreLb  \"[EAE0B5]我的积分: [-][61EA17]120[-]\"");
        // The Player row comes before the Tower Master row in the rank list.
        screen = After(screen, "nameLb  \"[FFDE00]Player  级  30\"");
        After(screen, "nameLb  \"[FFDE00]Tower Master  级  35\"");
    }

    [Fact]
    public void TheTowerListsItsTiersAndItsShopSellsForLadderPoints()
    {
        string screen = InTown(
            "click townObjs/model/tower",
            "click gameUI/ttEnterPanel/rankBtn",
            "click gameUI/ttWinRank/ruleBtn",
            "show",
            "click gameUI/ttPlayerType/closeBtn",
            "click gameUI/ttWinRank/closeBtn",
            "click gameUI/ttEnterPanel/shopBtn",
            "click gameUI/ttShopPanel/scrollView/table/shopItem/buyBtn",
            "click gameUI/ttShopPanel/scrollView/table/shopItem#2/buyBtn",
            "click gameUI/ttShopPanel/scrollView/table/shopItem#3/buyBtn",
            "show");
        // The tier panel, opened by the rule button, is dumped before the shop.
        screen = After(screen, "typeNameLb  \"[FFDE00]Bronze\"");
        screen = After(screen, "rankNameLb  \"[869fa6]Tower Master\"");
        screen = After(screen, "typeConditionLb  \"[EAE0B5]积分大于[61EA17]200\"");
        // two goods bought (one left of five, the other sold out); the third costs more than the 300 points
        screen = After(screen, "toast  \"[FFDE00]天梯积分不足[-]\"");
        screen = After(screen, "numLb  \"[FFDE00]300\"");
        screen = After(screen, "leftTimeLb  \"剩余兑换次数:4\"");
        screen = After(screen, "sellOutLb  \"已售出\"");
        After(screen, "costTTMoneyLabel  \"[FFDE00]500\"");
    }

    [Fact]
    public void TheTowerSetsFourStagesAgainstTheEnemysAndFightsThem()
    {
        // A single hero is deployed to the first stage, and the wait of 360 covers all four stage
        // fights before the last dump.
        string screen = InTown(
            "click townObjs/model/tower",
            "click gameUI/ttEnterPanel/enterBtn",
            "show",
            "click gameUI/ttDetailPanel/self/self1",
            "click gameUI/DeployPanel/tableView/heroTable/item0",
            "click gameUI/DeployPanel/enterBattleBtn",
            "wait 1",
            "show",
            "wait 360",
            "show");
        screen = After(screen, "enemyNameLb  \"[FFDE00]级  28   [-][EAE0B5]Tower Rival[-]\"");
        // Before any team is set, the stage asks to be configured.
        screen = After(screen, "stateLabel  \"[61EA17]点击配置战队\"");
        // the team set for the first stage; then the four fights and their result
        screen = After(screen, "fightValueLb  \"[FFDE00]680\"");
        screen = After(screen, "winOrFaile  sprite ttItem");
        screen = After(screen, "ttWin");
        After(screen, "money1  \"50\"");
    }
}
