using System.Linq;
using Xunit;
using static HostSession;

// The new player's prologue (talk, attack, skill) and guide: the guide starts after the naming and goes on only by
// a tap on its target.
public class GuideTests
{
    /// <summary>
    /// Level and Hero take an index appended: Level + 5 is the list's goo5, Hero + 18 the item
    /// heroItem18
    /// </summary>
    const string Talk = "click gameUI/guideTalkPanel/talkBg";
    const string Level = "click gameUI/selectLevel/leftPanel/scrollview/Grid/goo";
    const string Enter = "click gameUI/selectLevel/rightPanel/bottom/enterfight";
    const string Fight = "click gameUI/DeployPanel/enterBattleBtn";
    const string Hero = "click gameUI/heroListPanel/heroList/Table/heroItem";
    const string Tasks = "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_16";
    const string Back = "click gameUI/mainUi/returnBtn";
    const string SkillUp = "click gameUI/herosPanel/skillPanel/skillGird/0skillItem/upSkillLevelBtn";
    /// <summary>
    /// 70 seconds for the fight to end, then the taps on the two result panels; a guide whose fight
    /// is broken by a talk uses only these last two
    /// </summary>
    static readonly string[] Won = { "wait 70", "click gameUI/fightWinResult/uiBg", "click gameUI/fightWinThing/uiBg" };

    // each guide's taps after guide 1's, in turn: the building the camera turns to, then the guide's targets
    static readonly string[][] Guides = {
        new[] { Talk, Talk, "click townObjs/model/pub", "click gameUI/pubPanel/normalBtn", "click gameUI/getHeroInfo/viewbg", "click gameUI/pubPanel/skipSprite",
            Talk, "click gameUI/pubPanel/middlelBtn", "click gameUI/getHeroInfo/viewbg", "click gameUI/pubPanel/skipSprite", Talk, Talk, Back },
        new[] { Talk, Talk, "click townObjs/model/battle", Level + 0, Enter, Talk, "click gameUI/DeployPanel/tableView/heroTable/item0",
            "click gameUI/DeployPanel/tableView/heroTable/item1", "click gameUI/DeployPanel/tableView/heroTable/item2", Fight }.Concat(Won)
            .Concat(new[] { "click gameUI/teamLevelSuccessPanel/BgBtn" }).ToArray(),
        new[] { Talk, "click townObjs/model/heroes", Hero + 18, "click gameUI/herosPanel/equipPanel/equipTable/0equipItem", Talk,
            "click gameUI/composePanel/putOnBtn", Back },
        new[] { Talk, Talk, "click townObjs/model/battle", Level + 1, Enter, Fight, "wait 70", Talk, "wait 5", Won[1], Won[2] },
        new[] { Talk, Talk, "click townObjs/model/kaer", "click gameUI/kaerPanel/2fillInBtn", Talk, "click gameUI/kaerPanel/3equipBtn",
            Talk, "click gameUI/kaerPanel/4skillBtn", Talk, Talk, "click gameUI/kaerPanel/2fillInBtn" }
            .Concat(new[] { 0, 1, 2 }.SelectMany(n => new[] { "click gameUI/kaerPanel/kaerElementView/elementGrid/" + n + "element",
            "click gameUI/kaerElementReplacePanel/rightScrollView/Grid/" + n + "item", "click gameUI/kaerElementReplacePanel/putOnBtn",
            "click gameUI/kaerElementReplacePanel/BG" })).Concat(new[] { Back }).ToArray(),
        new[] { Talk, "click townObjs/model/battle", Level + 2, Enter, Fight }.Concat(Won).ToArray(),
        new[] { Talk, "click townObjs/model/heroes", Hero + 18, Talk, "click gameUI/herosPanel/equipPanel/UpBtn", "click gameUI/herosPanel/equipPanel/UpBtn",
            "click gameUI/UpEquipLevelSuccessPanel/BG", Talk, Back },
        new[] { Talk, "click townObjs/model/battle", Level + 3, Enter, Fight }.Concat(Won).ToArray(),
        new[] { Tasks, "click gameUI/task/btns/achieve", "click gameUI/task/panel/ScrollView/Grid/0item/btns/btn", "click gameUI/tipsUI/btnok", Back,
            "click gameUI/task/closeBtn" },
        new[] { Talk, "click townObjs/model/heroes", Hero + 34, "click gameUI/getHeroInfo/viewbg" },
        new[] { Tasks, "click gameUI/task/btns/achieve", "click gameUI/task/panel/ScrollView/Grid/0item/btns/btn", "click gameUI/tipsUI/btnok", Back,
            "click gameUI/task/closeBtn" },
        new[] { Talk, "click townObjs/model/battle", Level + 4, Enter, "click gameUI/DeployPanel/tableView/heroTable/item3", Fight }.Concat(Won).ToArray(),
        new[] { Talk, "click townObjs/model/heroes", Hero + 34, Talk, "click gameUI/herosPanel/upLevelBtn", "click gameUI/upLevelPanel/Grid/0item/useBtn",
            "click gameUI/upLevelPanel/Grid/0item/useBtn", "click gameUI/upLevelPanel/BG", "click gameUI/herosPanel/2tabBtnSkill" }
            .Concat(Enumerable.Repeat(SkillUp, 5)).Concat(new[] { Talk, "click gameUI/mainUi/coin/addCoinBtn", "click gameUI/messageBox/btnok",
            "click gameUI/messageBox/btncancle", SkillUp, Back }).ToArray(),
        new[] { Tasks, "click gameUI/task/panel/ScrollView/Grid/0item/btns/btn", "click gameUI/tipsUI/btnok", Back, "click gameUI/task/closeBtn" },
        new[] { "click gameUI/messageBox/btnok", Talk, "click townObjs/model/battle", Level + 5, Enter, Fight }.Concat(Won).ToArray(),
        new[] { "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_12", "click gameUI/bag/scrollView/Table/163", "click gameUI/bag/rightPanel/bg/usebtn",
            "click gameUI/bagBulkUse/rightPanel/usebtn", "click gameUI/tipsUI/btnok", Talk, Back, "click gameUI/bag/closeBtn" },
        new[] { Talk, "click townObjs/model/battle", Level + 7, Enter, Fight }.Concat(Won).ToArray(),
        new[] { Talk, "click townObjs/model/heroes", Hero + 18, "click gameUI/herosPanel/upStarBtn", Talk, "click gameUI/UpStarSuccessPanel/BG", Back },
        new[] { Talk, "click townObjs/model/battle", Level + 0, Enter, Fight }.Concat(Won).ToArray(),
        new[] { Talk, "click townObjs/model/heroes", Hero + 15, Talk, "click gameUI/getHeroInfo/viewbg", "show" },
    };

    /// <summary>
    /// twenty arrays in Guides, guides 2 to 21; guide 1's taps are in the run's own list below
    /// </summary>
    [Fact]
    public void ANewPlayerPlaysThePrologueThenGuidesOneToTwentyOneInTurnEachByATapOnItsTarget()
    {
        // the run: ToTown, the prologue and the naming, guide 1, then every guide's taps in turn
        string screen = PlayWithState("tests/Game.Tests/states/prologue.json", ToTown.Concat(new[] {
            "wait 5",
            "show",
            "click gameUI/BattleUI/StoryText(Clone)",
            "show",
            "click gameUI/BattleUI/Grid/h1_ui",
            "click gameUI/BattleUI/Grid/h4_ui",
            "click gameUI/BattleUI/Grid/h5_ui",
            "show",
            "wait 3",
            "show",
            "type gameUI/changeName/nameLbl Rowan",
            "click gameUI/changeName/okBtn",
            "click townObjs/model/mail",
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_3",
            "show",
            Talk,
            "show",
            "click gameUI/getHeroInfo/viewbg",
            "show" }).Concat(Guides.SelectMany(g => g)).ToArray());
        // the player's name "*" marks a new player: the prologue battle, its talk, the attack's hit on the enemy
        // and the skill waiting for a tap on each of the three heroes; the third plays the skills and their hits,
        // then the story ends and the naming comes in town
        screen = After(screen, "scene battle_Normal05");
        screen = After(screen, "name  \"[FFDE00]Hero 1\"");
        screen = After(screen, "Label  \"[EAE0B5]The town is in danger. Follow me!\"");
        screen = After(screen, "SkillClickItem(Clone)");
        screen = After(screen, "efc_story_wenzidiaoxue  \"[ff3830]-30\"");
        screen = After(screen, "1_skill_1  \"Skill 1\"");
        screen = After(screen, "efc_story_wenzidiaoxue  \"[ff3830]-50\"");
        screen = After(screen, "1_eff_2(Clone)");
        screen = After(screen, "scene town");
        screen = After(screen, "changeName");
        screen = After(screen, "btnNameLb  \"OK\"");
        // guide 1's talk; the taps on the mail building and the heroes' button were held back
        screen = After(screen, "talkLbl  \"[EAE0B5]我的勇士");
        // the screen before the summon scene holds neither the naming panel, the mail panel nor
        // the hero list: those taps did nothing during the guide
        string held = screen.Substring(0, screen.IndexOf("scene zhaohuan", System.StringComparison.Ordinal));
        Assert.DoesNotContain("changeName", held);
        Assert.DoesNotContain("email", held);
        Assert.DoesNotContain("heroListPanel", held);
        // the tap on the talk: the hero who spoke joins, shown in the summon scene, where the guide points
        screen = After(screen, "scene zhaohuan");
        screen = After(screen, "nameLabel  \"[E8E8E8]Hero 18\"");
        // the tap on his panel ends guide 1: back in town, guide 2 begins with his talk
        screen = After(screen, "scene town");
        screen = After(screen, "talkLbl  \"[EAE0B5]现在我们的队伍还不够强大");
        // the game's log of the guide's saved steps: each guide's first target reached in turn, then guide 21's last;
        // back in town from hero 15's summon, with no guide
        string log = Log;
        // each guide's step 1 saved, in turn from 1 to 21; for guide 5 the line is "saveStep
        // -=======5=1"
        for (int guide = 1; guide <= 21; guide++)
            log = After(log, "saveStep -=======" + guide + "=1\n");
        // guide 22 at step 0 follows guide 21
        After(log, "saveStep -=======22=0\n");
        Assert.DoesNotContain("Exception", Log);
        // only the last scene's screen; without any "\nscene " LastIndexOf gives -1 and Substring
        // throws
        screen = screen.Substring(screen.LastIndexOf("\nscene ", System.StringComparison.Ordinal));
        Assert.StartsWith("\nscene town\n", screen);
        Assert.DoesNotContain("  Guide\n", screen);
        Assert.DoesNotContain("guideTalkPanel", screen);
    }

    [Fact]
    public void ASavedGuideAtLevelTenOffersTheSkipButtonWhichEndsTheGuide()
    {
        // the login answers the guide progress "16,0"
        string screen = After(PlayWithState("tests/Game.Tests/states/guide16.json", ToTown.Concat(new[] {
            "show",
            "click gameUI/messageBox/btnok",
            "click gameUI/skipGuide/skipBtn",
            "show" }).ToArray()), "scene town");
        // guide 16, saved at level 10, brings the skip button
        screen = After(screen, "skipBtn  [click gameUI/skipGuide/skipBtn]");
        screen = After(screen, "contentLbl  \"现在开始，引导将不再强制");
        screen = After(screen, "talkLbl  \"[EAE0B5]继续下一场战斗\"");
        // the show after the skip: no guide node, talk or skip button is left
        screen = After(screen, "gameUI\n");
        Assert.DoesNotContain("skipGuide", screen);
        Assert.DoesNotContain("  Guide\n", screen);
        Assert.DoesNotContain("guideTalkPanel", screen);
    }

    [Fact]
    public void GuideSixteenWithoutTheSkipWinsLevelSixWhoseAnswerOpensLevelEightForGuideEighteen()
    {
        // the message box's OK, the talk, the battle building, level 6 and the won fight; guide 17 then lets the hub's
        // button open the level list, where level 8 is open and chosen
        string screen = After(PlayWithState("tests/Game.Tests/states/guide16.json", ToTown.Concat(new[] {
            "click gameUI/messageBox/btnok",
            Talk,
            "click townObjs/model/battle",
            Level + 5,
            Enter,
            Fight,
            "wait 70",
            Won[1],
            Won[2],
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_1",
            "show" }).ToArray()), "scene battle_Normal");
        // guide 16 on without the skip: the fight, then town with the skip button still there
        screen = After(screen, "scene town");
        screen = After(screen, "skipBtn  [click gameUI/skipGuide/skipBtn]");
        // level 8, opened by level 6's answer, is the one chosen
        After(screen, "levelNameLbl  \"[FFDE00]Level 8\"");
    }

    [Fact]
    public void AGuideSavedAtGuideThreeGoesByTheBattleBuildingAndAWonLevelToGuideFour()
    {
        // the login answers the guide progress "3,0": its talks, then the camera on the battle building, whose tap
        // opens the level list (the hub's button is held back); the level, the formation, the fight won
        string screen = After(PlayWithState("tests/Game.Tests/states/guide3.json", ToTown.Concat(new[] {
            Talk,
            Talk,
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_1",
            "show",
            "click townObjs/model/battle",
            Level + 0,
            Enter,
            Talk,
            "click gameUI/DeployPanel/tableView/heroTable/item0",
            "click gameUI/DeployPanel/tableView/heroTable/item1",
            "click gameUI/DeployPanel/tableView/heroTable/item2",
            Fight,
            "wait 25",
            "show",
            Won[1],
            Won[2],
            "show" }).ToArray()), "scene town");
        // the text before the first scene is the town before the battle building's tap: the hub's
        // button opened no level list
        Assert.DoesNotContain("selectLevel", screen.Substring(0, screen.IndexOf("scene", System.StringComparison.Ordinal)));
        screen = After(screen, "scene battle_Normal");
        screen = After(screen, "fightWinResult");
        screen = After(screen, "scene town");
        After(screen, "talkLbl  \"[EAE0B5]让我来教你怎么穿装备\"");
    }

    [Fact]
    public void SweepsThatBringLevelsTwelveAndFifteenStartTheStaminaGuideAndTheAdventureGuide()
    {
        // a player at level 11 past the guide; the sweep of level 7 answers level 12, the sweep of level 8 level 15
        string screen = After(PlayWithState("tests/Game.Tests/states/level11.json", ToTown.Concat(new[] {
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_1",
            Level + 6,
            "click gameUI/selectLevel/rightPanel/mopUpBtn",
            "click gameUI/teamLevelSuccessPanel/BgBtn",
            "click gameUI/mopUp2/backGo",
            "click gameUI/selectLevel/closeBtn",
            "show",
            "click gameUI/mainUi/physical/addPhysicalBtn",
            "show",
            "click gameUI/messageBox/btncancle",
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_1",
            Level + 7,
            "click gameUI/selectLevel/rightPanel/mopUpBtn",
            "click gameUI/teamLevelSuccessPanel/BgBtn",
            "click gameUI/mopUp2/backGo",
            "click gameUI/selectLevel/closeBtn",
            "click townObjs/model/adventure",
            "click gameUI/enterFightPanel/closeBtn",
            "show",
            Talk,
            "click townObjs/model/adventure",
            "click gameUI/enterFightPanel/Scroll View/Table/0enterFightItem",
            "show" }).ToArray()), "scene town");
        // level 12: the stamina guide points at the stamina button, whose tap offers stamina for diamonds
        screen = After(screen, "mainLevelLabel  \"[EAE0B5]12\"");
        screen = After(screen, "talkLbl  \"[EAE0B5]这里可以购买到体力哦\"");
        screen = After(screen, "contentLbl  \"[EAE0B5]确定花费[61EA17]50[-]钻石\\n购买[61EA17]100[-]体力");
        // level 15: once a panel is closed in town, guide 24 turns the camera to the adventure building; its first entry opens the arena
        screen = After(screen, "mainLevelLabel  \"[EAE0B5]15\"");
        screen = After(screen, "talkLbl  \"[EAE0B5]点击开始战斗\"");
        // the next show's town, then the arena panel opened by the adventure building's first
        // entry
        screen = After(screen, "mainLevelLabel");
        After(screen, "\n  arenaPanel\n");
    }
}
