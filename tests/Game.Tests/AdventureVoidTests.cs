/*
 * Opens the void place from the adventure list or from its town model, then checks the screen text
 * of its flags, the sweep, holding, fighting and the rank, report and reset panels. Every test
 * scripts clicks with InTown and then follows the shown text in order with chained After calls.
 * Battles are given fixed waits before the result panels are tapped away, and the tests then
 * expect the town scene again.
 */
using Xunit;
using static HostSession;

// The adventure: its entries and the way into the void place; the void place: its levels and their states, the
// sweep, a level held, a level fought and won, a rival's land fought, won and taken, the own land, the rank and the reports.
public class AdventureVoidTests
{
    [Fact]
    public void TheAdventureListsItsEntriesAndOpensTheVoidPlace()
    {
        // "Scroll View" contains a space as part of the UI path, and the third entry is tapped
        // after the first show so both screens are dumped.
        string screen = InTown("click townObjs/model/adventure", "show", "click gameUI/enterFightPanel/Scroll View/Table/3enterFightItem", "show");
        screen = After(screen, "enterFightPanel");
        screen = After(screen, "3enterFightItem  [click gameUI/enterFightPanel/Scroll View/Table/3enterFightItem]");
        screen = After(screen, "redPoint");
        screen = After(screen, "6enterFightItem");
        // The two leading spaces and the line end match only the bare nonePlace line, not longer
        // names such as nonePlaceFlag1.
        screen = After(screen, "  nonePlace\n");
        After(screen, "nameLbl  \"第1关\"");
    }

    [Fact]
    public void TheVoidPlaceShowsEachLevelsState()
    {
        string screen = InTown("click townObjs/model/nonePlace", "show");
        // Flag one is expected to be free to hold, level two held by the player, and then one flag
        // that can be fought and one that cannot, in that order.
        screen = After(screen, "nonePlaceFlag1");
        screen = After(screen, "colorSprite  sprite canhold");
        screen = After(screen, "nameLbl  \"第2关\"");
        screen = After(screen, "2(Clone)");
        screen = After(screen, "colorSprite  sprite myhold");
        screen = After(screen, "flag  sprite canbattleflag");
        screen = After(screen, "flag  sprite unbattleflag");
        After(screen, "remainResetNumLbl  \"2\"");
    }

    [Fact]
    public void ASweepShowsTheRewardsUpToTheBestLevel()
    {
        string screen = InTown("click townObjs/model/nonePlace", "click gameUI/nonePlace/mopUpBtn", "show");
        screen = After(screen, "nonePlaceMopUp");
        screen = After(screen, "goodVal  \"1000\"");
        screen = After(screen, "goodName  \"Diamonds\"");
        screen = After(screen, "goodVal  \"1500\"");
        // The quotes limit the search to a whole value of 2000 anywhere after the 1500 reward, so
        // no level beyond the best appears in the sweep.
        Assert.DoesNotContain("\"2000\"", screen);
    }

    [Fact]
    public void AnUnheldLevelIsHeld()
    {
        string screen = InTown(
            "click townObjs/model/nonePlace",
            "click gameUI/nonePlace/flags/nonePlaceFlag1",
            "show",
            "click gameUI/nonePlaceOtherHold/challengeBtn",
            "show");
        // The unheld panel comes first, then the flag is expected to change from canhold to myhold
        // after the challenge button.
        screen = After(screen, "nameLbl  \"无人占领\"");
        screen = After(screen, "challengebtnLbl  \"占领\"");
        screen = After(screen, "nonePlaceFlag1");
        screen = After(screen, "colorSprite  sprite myhold");
        After(screen, "colorSprite  sprite canhold");
    }

    [Fact]
    public void TheNextLevelIsFoughtAndWon()
    {
        string screen = InTown(
            "click townObjs/model/nonePlace",
            "click gameUI/nonePlace/flags/nonePlaceFlag4",
            "show",
            "click gameUI/DeployPanel/enterBattleBtn",
            "wait 60",
            "show",
            "click gameUI/fightWinResult/uiBg",
            "click gameUI/fightWinThing/uiBg",
            "show");
        // The sixty-second wait lets the battle end before its two result panels are tapped away.
        screen = After(screen, "fightValLbl  \"1580\"");
        screen = After(screen, "scene battle_Normal0");
        screen = After(screen, "fightWinResult");
        screen = After(screen, "scene town");
        After(screen, "nonePlace  [click townObjs/model/nonePlace]");
    }

    [Fact]
    public void ARivalsLandShowsHisTeamAndIsFoughtForIt()
    {
        string screen = InTown(
            "click townObjs/model/nonePlace",
            "click gameUI/nonePlace/flags/nonePlaceFlag2",
            "show",
            "click gameUI/nonePlaceOtherHold/challengeBtn",
            "click gameUI/DeployPanel/enterBattleBtn",
            "wait 3",
            "show",
            "wait 60",
            "show",
            "click gameUI/fightWinResult/uiBg",
            "click gameUI/fightWinThing/uiBg",
            "show",
            "click gameUI/messageBox/btnok",
            "show");
        // The rival's land lists two hero levels, 3 then 5, before the challenge label.
        screen = After(screen, "nameLbl  \"Void Keeper 的领地\"");
        screen = After(screen, "levelLbl  \"3\"");
        screen = After(screen, "levelLbl  \"5\"");
        screen = After(screen, "challengebtnLbl  \"挑战\"");
        screen = After(screen, "scene battle_Normal0");
        screen = After(screen, "1_1_0");
        screen = After(screen, "fightWinResult");
        screen = After(screen, "expValueLabel  \"[FFDE00]40\"");
        screen = After(screen, "coinValueLabel  \"[FFDE00]1200\"");
        // back in town the void place is still open and asks to take the floor won
        screen = After(screen, "scene town");
        screen = After(screen, "nonePlaceFlag2");
        screen = After(screen, "contentLbl  \"是否占领第2层\"");
        screen = After(screen, "nonePlaceFlag2");
        // After the last show only the flag follows, so the occupy question was dismissed by btnok
        // and no new messageBox opened.
        Assert.DoesNotContain("messageBox", screen);
    }

    [Fact]
    public void TheOwnLandShowsTheTeamAndTheLevelsReward()
    {
        string screen = InTown("click townObjs/model/nonePlace", "click gameUI/nonePlace/myPlaceBtn", "show");
        screen = After(screen, "levelLbl  \"层3\"");
        screen = After(screen, "levelLbl  \"20\"");
        screen = After(screen, "goodVal  \"500\"");
        After(screen, "goodVal  \"5\"");
    }

    [Fact]
    public void TheRankAndTheReportsAreShownAndAResetIsAskedFirst()
    {
        string screen = InTown(
            "click townObjs/model/nonePlace",
            "click gameUI/nonePlace/rankBtn",
            "show",
            "click gameUI/nonePlaceRank/closeBtn",
            "click gameUI/nonePlace/reportBtn",
            "show",
            "click gameUI/nonePlaceReport/closeBtn",
            "click gameUI/nonePlace/resetBtn",
            "show");
        screen = After(screen, "nameLbl  \"Lv 33 Void Keeper\"");
        screen = After(screen, "passCountLbl  \"4\"");
        screen = After(screen, "[00e91b]防御成功[-]");
        screen = After(screen, "失去了5层领地所有权");
        // The inner After finds the messageBox, and the question is searched only in the text
        // after it.
        After(After(screen, "messageBox"), "contentLbl  \"重置将清空当前进度，是否重置\"");
    }
}
