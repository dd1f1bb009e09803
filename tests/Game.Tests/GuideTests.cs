using System.Linq;
using Xunit;
using static HostSession;

// The new player's prologue (talk, attack, skill) and guide: the guide starts after the naming and goes on only by
// a tap on its target.
public class GuideTests
{
    [Fact]
    public void ANewPlayerPlaysThePrologueThenTheGuideGoesOnByATapOnItsTarget()
    {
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
            "click gameUI/guideTalkPanel/talkBg",
            "show",
            "click gameUI/getHeroInfo/viewbg",
            "show" }).ToArray());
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
        Assert.DoesNotContain("changeName", screen);
        Assert.DoesNotContain("email", screen);
        Assert.DoesNotContain("heroListPanel", screen);
        // the tap on the talk: the hero who spoke joins, shown in the summon scene, where the guide points
        screen = After(screen, "scene zhaohuan");
        screen = After(screen, "nameLabel  \"[E8E8E8]Hero 18\"");
        // the tap on his panel ends guide 1: back in town, guide 2 begins with his talk
        screen = After(screen, "scene town");
        After(screen, "talkLbl  \"[EAE0B5]现在我们的队伍还不够强大");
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
        screen = After(screen, "skipBtn  [click gameUI/skipGuide/skipBtn]");
        screen = After(screen, "contentLbl  \"现在开始，引导将不再强制");
        screen = After(screen, "talkLbl  \"[EAE0B5]继续下一场战斗\"");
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
            "click gameUI/guideTalkPanel/talkBg",
            "click townObjs/model/battle",
            "click gameUI/selectLevel/leftPanel/scrollview/Grid/goo5",
            "click gameUI/selectLevel/rightPanel/bottom/enterfight",
            "click gameUI/DeployPanel/enterBattleBtn",
            "wait 70",
            "click gameUI/fightWinResult/uiBg",
            "click gameUI/fightWinThing/uiBg",
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_1",
            "show" }).ToArray()), "scene battle_Normal");
        screen = After(screen, "scene town");
        screen = After(screen, "skipBtn  [click gameUI/skipGuide/skipBtn]");
        After(screen, "levelNameLbl  \"[FFDE00]Level 8\"");
    }

    [Fact]
    public void AGuideSavedAtGuideThreeGoesByTheBattleBuildingAndAWonLevelToGuideFour()
    {
        // the login answers the guide progress "3,0": its talks, then the camera on the battle building, whose tap
        // opens the level list (the hub's button is held back); the level, the formation, the fight won
        string screen = After(PlayWithState("tests/Game.Tests/states/guide3.json", ToTown.Concat(new[] {
            "click gameUI/guideTalkPanel/talkBg",
            "click gameUI/guideTalkPanel/talkBg",
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_1",
            "show",
            "click townObjs/model/battle",
            "click gameUI/selectLevel/leftPanel/scrollview/Grid/goo0",
            "click gameUI/selectLevel/rightPanel/bottom/enterfight",
            "click gameUI/guideTalkPanel/talkBg",
            "click gameUI/DeployPanel/tableView/heroTable/item0",
            "click gameUI/DeployPanel/tableView/heroTable/item1",
            "click gameUI/DeployPanel/tableView/heroTable/item2",
            "click gameUI/DeployPanel/enterBattleBtn",
            "wait 25",
            "show",
            "click gameUI/fightWinResult/uiBg",
            "click gameUI/fightWinThing/uiBg",
            "show" }).ToArray()), "scene town");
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
            "click gameUI/selectLevel/leftPanel/scrollview/Grid/goo6",
            "click gameUI/selectLevel/rightPanel/mopUpBtn",
            "click gameUI/teamLevelSuccessPanel/BgBtn",
            "click gameUI/mopUp2/backGo",
            "click gameUI/selectLevel/closeBtn",
            "show",
            "click gameUI/mainUi/physical/addPhysicalBtn",
            "show",
            "click gameUI/messageBox/btncancle",
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_1",
            "click gameUI/selectLevel/leftPanel/scrollview/Grid/goo7",
            "click gameUI/selectLevel/rightPanel/mopUpBtn",
            "click gameUI/teamLevelSuccessPanel/BgBtn",
            "click gameUI/mopUp2/backGo",
            "click gameUI/selectLevel/closeBtn",
            "click townObjs/model/adventure",
            "click gameUI/enterFightPanel/closeBtn",
            "show",
            "click gameUI/guideTalkPanel/talkBg",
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
        screen = After(screen, "mainLevelLabel");
        After(screen, "\n  arenaPanel\n");
    }
}
