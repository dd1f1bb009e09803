using System.Linq;
using Xunit;
using static HostSession;

// Battles: the level selection, the formation, the fight run to its end, the result panels and the way back to town;
// the new player's prologue.
public class BattleTests
{
    /// <summary>
    /// the shared way in: chapter 1, level 1 then level 2, the formation's quick tab then all
    /// heroes, the fight entered and three seconds of it
    /// </summary>
    static readonly string[] ToBattle =
    {
        "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_1",
        "click gameUI/selectLevel/leftPanel/scrollview/Grid/go0",
        "click gameUI/selectLevel/leftPanel/scrollview/Grid/goo0",
        "show",
        "click gameUI/selectLevel/leftPanel/scrollview/Grid/goo1",
        "show",
        "click gameUI/selectLevel/rightPanel/bottom/enterfight",
        "show",
        "click gameUI/DeployPanel/tabs/quickBtn",
        "show",
        "click gameUI/DeployPanel/tabs/allBtn",
        "click gameUI/DeployPanel/enterBattleBtn",
        "wait 3",
        "show",
    };

    /// <summary>
    /// ToBattle always comes first, so each test's own commands start three seconds into the fight
    /// </summary>
    static string[] Then(params string[] more)
    {
        string[] all = new string[ToBattle.Length + more.Length];
        ToBattle.CopyTo(all, 0);
        more.CopyTo(all, ToBattle.Length);
        return all;
    }

    [Fact]
    public void ChooseALevelDeployWinTheFightAndGoBackToTown()
    {
        string screen = InTown(Then(
            "click gameUI/BattleUI/topRight/zidong",
            "show",
            "wait 10",
            "show",
            "wait 10",
            "show",
            "click gameUI/fightWinResult/uiBg",
            "show",
            "click gameUI/fightWinThing/uiBg",
            "show"));
        // the chapter and its two levels: the first chosen, then the second
        screen = After(screen, "levelName  \"Chapter 1\"");
        screen = After(screen, "levelName  \"Level 1\"");
        screen = After(screen, "levelNameLbl  \"[FFDE00]Level 1\"");
        screen = After(screen, "levelNameLbl  \"[FFDE00]Level 2\"");
        // the formation: the three heroes by level, on the team
        screen = After(screen, "DeployPanel");
        screen = After(screen, "item0  [click gameUI/DeployPanel/tableView/heroTable/item0]");
        // levels 20 then 10: the heroes are listed by level, highest first
        screen = After(screen, "levelLbl  \"[FFFFFF]20[-]\"");
        screen = After(screen, "levelLbl  \"[FFFFFF]10[-]\"");
        // the agile heroes only: the second
        screen = After(screen, "\n  DeployPanel\n");
        // only the hero list before the fight button counts; without that button IndexOf gives -1
        // and Substring throws, failing the test
        string agile = screen.Substring(0, screen.IndexOf("enterBattleBtn", System.StringComparison.Ordinal));
        Assert.Contains("item1", agile);
        Assert.DoesNotContain("item0", agile);
        // the fight: the heroes' bar, one wave, the heroes and the two monsters on the field
        screen = After(screen, "scene battle_Normal01");
        // "1/1": one wave
        screen = After(screen, "roundTxt  \"[eae0b5]1/1\"");
        screen = After(screen, "0_0_ui  [click gameUI/BattleUI/bottom/Grid/0_0_ui]");
        // a monster's loss of hit points rising over it
        screen = After(screen, "_1  \"[ff3830]-");
        screen = After(screen, "0_1_0");
        screen = After(screen, "1_1_0");
        screen = After(screen, "1_2_1");
        // auto-fight on
        screen = After(screen, "current  sprite BattleBtnCurrent\n");
        // the kaer bar filled by the heroes' skills, its skill cast: the cooldown runs
        screen = After(screen, "cdLbl  \"[FFDE00]2");
        // won: the server's answer to the win (coins, team experience, the heroes), then the things won
        screen = After(screen, "fightWinResult");
        // 30 team experience and 120 coins, as the server answered the win
        screen = After(screen, "expValueLabel  \"[FFDE00]30\"");
        screen = After(screen, "coinValueLabel  \"[FFDE00]120\"");
        screen = After(screen, "fightWinThing");
        screen = After(screen, "nameLb  \"[E8E8E8]Thing 1\"");
        screen = After(screen, "num  \"[FFFFFF]2\"");
        screen = After(screen, "scene town");
        After(screen, "fun_1  [click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_1]");
    }

    [Fact]
    public void APausedFightGivenUpShowsTheFailurePanelThenTheTown()
    {
        string screen = InTown(Then(
            "click gameUI/BattleUI/topRight/zanting",
            "wait 5",
            "show",
            "click gameUI/BattleUI/battlePashPanel/goon",
            "click gameUI/BattleUI/topRight/jiasu",
            "show",
            "click gameUI/BattleUI/topRight/quitout",
            "show",
            "click gameUI/fightFailure/uiBg",
            "show"));
        screen = After(screen, "scene battle_Normal01");
        // paused: the clock stands for five seconds, the pause panel offers to go on
        screen = After(screen, "TimeTxt  \"[eae0b5]3 : 16\"");
        screen = After(screen, "TimeTxt  \"[eae0b5]3 : 16\"");
        screen = After(screen, "goon  [click gameUI/BattleUI/battlePashPanel/goon]");
        // the speed is refused before the second chapter is cleared: the toast comes up, and is gone by the next look
        screen = After(screen, "toast  \"[FFDE00]通关第二章开启[-]\"");
        // between the toast and the failure panel no infos node is shown
        Assert.DoesNotContain("infos", screen.Substring(0, screen.IndexOf("battleFail", System.StringComparison.Ordinal)));
        screen = After(screen, "battleFail  \"[EAE0B5]失败没什么大不了,勇士请再来一次!\"");
        screen = After(screen, "scene town");
        After(screen, "fun_1  [click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_1]");
    }

    [Fact]
    public void AThreeStarLevelIsSweptForItsRewardsAndASweepWithoutTicketsAsksForDiamonds()
    {
        string screen = InTown(
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_1",
            "click gameUI/selectLevel/rightPanel/mopUpBtn",
            "show",
            "click gameUI/mopUp2/singleGo",
            "show");
        // the first sweep's rewards, then the diamond question for the next one without tickets
        screen = After(screen, "title  \"第1次扫荡\"");
        screen = After(screen, "goodName  \"Coin\"");
        screen = After(screen, "goodVal  \"120\"");
        screen = After(screen, "goodName  \"Thing 1\"");
        // in C# "\\n" is a backslash and an n, as they stand in the searched text
        After(screen, "contentLbl  \"扫荡券不足\\n\\n确定花费1钻石继续扫荡\"");
    }

    [Fact]
    public void AChapterAtFullStarsHasItsChestClaimedAndOneShortOfThemOffersNone()
    {
        // the player of this state file has cleared level 32: the second chapter whole, two levels of the third
        string screen = PlayWithState("tests/Game.Tests/states/chest.json", ToTown.Concat(new[] {
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_1",
            "show",
            "click gameUI/selectLevel/leftPanel/scrollview/Grid/go1/box",
            "show",
            "click gameUI/tipsUI/btnok",
            "show" }).ToArray());
        screen = After(screen, "levelName  \"Chapter 2\"");
        screen = After(screen, "box  [click gameUI/selectLevel/leftPanel/scrollview/Grid/go1/box]");
        // the second chapter's chest can be tapped; the third, one short of full stars, has no
        // chest button
        screen = After(screen, "starCountLabel  \"[ffcc00]6[-][eae0b5]/ 30[-]\"");
        Assert.DoesNotContain("go2/box", screen);
        // the chest's rewards, claimed
        screen = After(screen, "goodName  \"Coin\"");
        screen = After(screen, "goodVal  \"5000\"");
        screen = After(screen, "btnLbl  \"领取\"");
        After(screen, "haverece  \"已领取\"");
    }

    [Fact]
    public void ThePveBuildingOpensATrialLevelWonWithTheHeroesPutOnTheTeam()
    {
        string screen = InTown(
            "click townObjs/model/pve",
            "click gameUI/pve/dotaGo/jinwei",
            "click gameUI/pve/dotaGo/tianzai",
            "show",
            "click gameUI/pve/grid/level(Clone)#3",
            "click gameUI/pve/grid/level(Clone)",
            "click gameUI/DeployPanel/tableView/heroTable/item0",
            "click gameUI/DeployPanel/tableView/heroTable/item1",
            "click gameUI/DeployPanel/tableView/heroTable/item2",
            "show",
            "click gameUI/DeployPanel/enterBattleBtn",
            "wait 20",
            "show",
            "click gameUI/fightWinThing/uiBg",
            "show");
        // the closed trial's collider is off: the tap does not reach it
        screen = After(screen, "no tap reaches gameUI/pve/dotaGo/jinwei");
        // the open trial's daily count from the server, then its level and its drops
        screen = After(screen, "remainLbl  \"今日剩余次数： 3/3\"");
        screen = After(screen, "img  sprite jiandan");
        screen = After(screen, "label  \"掉\\n\\n落\"");
        screen = After(screen, "bk  sprite mainQualityFrame1");
        screen = After(screen, "bk  sprite mainQualityFrame2");
        // its third level opens at team level 40: tapped, it says so
        screen = After(screen, "explainLbl  \"[ff0101]战队等级40级开放[-]\"");
        screen = After(screen, "toast  \"[FFDE00]等级不够，40级开启[-]\"");
        // the three heroes chosen: their models stand on the formation
        screen = After(screen, "deployModelCamera");
        // the chosen heroes' models loaded on the formation
        screen = After(screen, "3(Clone)");
        screen = After(screen, "scene battle_Normal");
        screen = After(screen, "nameLb  \"[E8E8E8]Thing 1\"");
        screen = After(screen, "scene town");
        After(screen, "pve  [click townObjs/model/pve]");
    }

    [Fact]
    public void TheSecondTrialIsWonWithTheHeroOfItsCamp()
    {
        // the player of this state file has the second trial open; of its heroes only hero 15 is of the trial's camp
        string screen = PlayWithState("tests/Game.Tests/states/further.json", ToTown.Concat(new[] {
            "click townObjs/model/pve",
            "click gameUI/pve/dotaGo/jinwei",
            "click gameUI/pve/grid/level(Clone)",
            "show",
            "click gameUI/DeployPanel/tableView/heroTable/item3",
            "click gameUI/DeployPanel/enterBattleBtn",
            "wait 30",
            "show" }).ToArray());
        screen = After(screen, "DeployPanel");
        // only the list before the fight button: the first hero, not of the trial's camp, is left
        // out
        string formation = screen.Substring(0, screen.IndexOf("enterBattleBtn", System.StringComparison.Ordinal));
        Assert.DoesNotContain("item0", formation);
        screen = After(screen, "item3  [click gameUI/DeployPanel/tableView/heroTable/item3]");
        // won, hero 15 on the field
        screen = After(screen, "scene battle_Normal");
        screen = After(screen, "fightWinThing");
        // the heros node's first child is on side 0 with id 15
        After(screen, "heros\n      0_15_");
    }
}
