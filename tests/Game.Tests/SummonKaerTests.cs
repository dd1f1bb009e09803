/*
 * Plays a hosted game session from the town through scripted clicks, waits and screen dumps, then
 * reads the dumped text for the pub's summons, the kaer's level, equipment, skills and elements,
 * and a reward list. Each test passes its script to InTown and gets back one string holding every
 * "show" dump in sequence. The checks chain After calls, each searching only the text left by the
 * previous one. The expected strings must therefore appear in the order written, across dumps as
 * well as within one.
 */
using Xunit;
using static HostSession;

// The pub's summon and the kaer, from the town's buildings and back.
public class SummonKaerTests
{
    [Fact]
    public void FreeSummonShowsTheHeroThenThePubAgainThenTheTown()
    {
        // Four dumps follow one another: the pub, the summoned hero, the pub again after viewbg,
        // and the town after returnBtn.
        string screen = InTown(
            "click townObjs/model/pub",
            "show",
            "click gameUI/pubPanel/normalBtn",
            "wait 3",
            "show",
            "click gameUI/getHeroInfo/viewbg",
            "wait 2",
            "show",
            "click gameUI/mainUi/returnBtn",
            "show");
        // The nested call first finds the summon scene, then the pub panel inside it, so a
        // pubPanel in an earlier scene would not count.
        screen = After(After(screen, "scene zhaohuan"), "pubPanel");
        // Only the start of the label is matched, the count of 10 summons left before the rest of
        // its text.
        screen = After(screen, "againLb  \"[FFFFFF]再召[61EA17]10[-]次后");
        // the summon's answer: the hero, its name and one star per star
        screen = After(screen, "getHeroInfo");
        screen = After(screen, "nameLabel  \"[E8E8E8]Hero 3\"");
        // The star sprite is matched by name, so this only shows that at least one star is drawn,
        // not how many.
        screen = After(screen, "star_45_45");
        // back at the pub, the summoned card under the buttons
        screen = After(screen, "skipSprite  [click gameUI/pubPanel/skipSprite]");
        screen = After(screen, "heroType  sprite headType3");
        // This scene line comes from the last dump, after returnBtn.
        After(screen, "scene town");
    }

    [Fact]
    public void TenSummonsAskFirstThenShowTheHeroAndTheNineOthers()
    {
        // The ten-summon button opens a confirmation box first, so a dump is taken before btnok
        // and the wait comes after it.
        string screen = InTown(
            "click townObjs/model/pub",
            "click gameUI/pubPanel/highBtn",
            "show",
            "click gameUI/messageBox/btnok",
            "wait 3",
            "show",
            "click gameUI/getHeroInfo/viewbg",
            "wait 6",
            "show");
        // The box asks for 2580 diamonds for ten summons.
        screen = After(screen, "contentLbl  \"[EAE0B5]确定花费[61EA17]2580[-]个钻石进行十次召唤[-]\"");
        screen = After(screen, "nameLabel  \"[E8E8E8]Hero 3\"");
        // after the hero, the other nine cards of the answer, the last with 9 of its thing
        screen = After(screen, "heroType  sprite headType3");
        // numLabel 2 and then 9 must come in this order, so the card showing 9 comes later in the
        // dump than the one showing 2.
        screen = After(screen, "numLabel  \"[FFFFFF]2\"");
        After(screen, "numLabel  \"[FFFFFF]9\"");
    }

    [Fact]
    public void KaerLevelUpShowsTheServersNextLevelThenTheTown()
    {
        string screen = InTown(
            "click townObjs/model/kaer",
            "show",
            "click gameUI/kaerPanel/kaerLevelUpView/upLevelBtn",
            "show",
            "click gameUI/mainUi/returnBtn",
            "show");
        // Opening the kaer loads its own scene before the level-up view is dumped.
        screen = After(screen, "scene zhaohuanshi");
        // Only the tail of the level label is matched; its colour markup before "级" is not
        // checked.
        screen = After(screen, "[FFDE00]级 1[-][-]\"");
        // The doubled backslash matches a literal backslash and n in the dump, which writes a
        // label's line break as an escape. This differs from the real newline matched in the split
        // test.
        screen = After(screen, "rightPropLb  \"\\n[61EA17] +10[-][FFFFFF]  [-][869fa6] (+20)[-]");
        // At level 1 the player holds 10 energy against 5 needed, which is why upLevelBtn can
        // succeed.
        screen = After(screen, "energyLb  \"[EAE0B5][61EA17]10[-]/5\"");
        screen = After(screen, "rateLb  \"成功率100%\"");
        // the server's level-up answer: level 2, its cost and rate
        screen = After(screen, "[FFDE00]级 2[-][-]\"");
        // After the server's answer, level 2 needs 8 energy and its rate drops to 80%.
        screen = After(screen, "energyLb  \"[EAE0B5][61EA17]10[-]/8\"");
        screen = After(screen, "rateLb  \"成功率80%\"");
        After(screen, "scene town");
    }

    [Fact]
    public void KaerEquipmentStrengthensToTheServersLevel()
    {
        string screen = InTown(
            "click townObjs/model/kaer",
            "click gameUI/kaerPanel/3equipBtn",
            "show",
            "click gameUI/kaerPanel/kaerEquipView/upBtn",
            "show",
            "click gameUI/kaerEquipStrengthPanel/strengthBtn",
            "show");
        // The equipment grid entry with its #2 click path must be dumped before the detail of Kaer
        // Equip 1.
        screen = After(screen, "kaerEquipItem  [click gameUI/kaerPanel/kaerEquipView/equipGrid/kaerEquipItem#2]");
        screen = After(screen, "nameLb  \"[E8E8E8]Kaer Equip 1\"");
        // Before strengthening, Prop 3 reads 5; after the server's answer it reads 10.
        screen = After(screen, "introduce  \"[FFFFFF]对己方Scope 1[-]\\n[EAE0B5]Prop 1[-]: [FFDE00]10[-]\\n[EAE0B5]Prop 3[-]: [FFDE00]5[-]");
        // this level and the next, the cost of one step and of all steps to the rank's end
        screen = After(screen, "nameLb  \"[E8E8E8]1级Kaer Equip 1\"");
        screen = After(screen, "nameLb  \"[E8E8E8]2级Kaer Equip 1\"");
        // One step from level 1 to 2 costs 100. Once the item is at level 2, the next step costs
        // 200.
        screen = After(screen, "strengthLb  \"[FFCC66]100\"");
        screen = After(screen, "onekeyStrengthLb  \"[FFCC66]1000\"");
        // the server's answer: level 2 on the item and in the panel
        screen = After(screen, "levelLabel  \"2\"");
        screen = After(screen, "introduce  \"[FFFFFF]对己方Scope 1[-]\\n[EAE0B5]Prop 1[-]: [FFDE00]10[-]\\n[EAE0B5]Prop 3[-]: [FFDE00]10[-]");
        // The panel now offers level 3 as the next level, one above the server's answer.
        screen = After(screen, "nameLb  \"[E8E8E8]3级Kaer Equip 1\"");
        After(screen, "strengthLb  \"[FFCC66]200\"");
    }

    [Fact]
    public void KaerSkillShowsItsElementsAndEffect()
    {
        // No dump is taken until the skill detail is open, so the list and the detail are checked
        // in one dump.
        string screen = InTown(
            "click townObjs/model/kaer",
            "click gameUI/kaerPanel/4skillBtn",
            "click gameUI/kaerPanel/kaerSkillView/skillGrid/kaerSkillItem",
            "show");
        screen = After(screen, "nameLb  \"[EAE0B5]Kaer Skill 1\"");
        screen = After(screen, "nameLb  \"[EAE0B5]Kaer Skill 2\"");
        // The detail panel comes after both skill names of the list.
        screen = After(screen, "kaerSkillDetailPanel");
        screen = After(screen, "nameLb  \"[FFDE00]Kaer Skill 1\"");
        // The third element icon uses the heroType3 sprite.
        screen = After(screen, "icon3  sprite heroType3");
        // the placed ice element of level 1 adds to the damage
        After(screen, "effectLb  \"Deals [FFDE00]100[-] damage [61EA17]+10[-], [FFDE00]1[-] times");
    }

    [Fact]
    public void KaerElementLevelsUpWithTheServersAnswer()
    {
        // Two dumps: the element view, then the same view after the first slot's zhuneng button.
        string screen = InTown(
            "click townObjs/model/kaer",
            "click gameUI/kaerPanel/2fillInBtn",
            "show",
            "click gameUI/kaerPanel/kaerElementView/elementGrid/0element/zhuneng",
            "show");
        // The first slot, 0element, is dumped before the second.
        screen = After(screen, "0element");
        screen = After(screen, "elementName  \"[FFDE00]Element 1\"");
        screen = After(screen, "levelLb  \"[FFDE00]级  1\"");
        // Its experience is 0 of 100, shown in red.
        screen = After(screen, "upExpValue  \"[FF0000]0[-]/100\"");
        screen = After(screen, "1element");
        // The second slot shows only the fill prompt, with no element in it.
        screen = After(screen, "clickFillLb  \"[869fa6]");
        screen = After(screen, "energyLb  \"[FFCC66]魔能 [FFFFFF]100[-]\"");
        // This level 2 comes from the second dump, after the server's answer to zhuneng.
        After(screen, "levelLb  \"[FFDE00]级  2\"");
    }

    [Fact]
    public void KaerElementIsPlacedInAnEmptySlot()
    {
        // The slot, the unplaced element and putOnBtn are clicked before the first dump. BG then
        // closes the replace panel before the second dump.
        string screen = InTown(
            "click townObjs/model/kaer",
            "click gameUI/kaerPanel/2fillInBtn",
            "click gameUI/kaerPanel/kaerElementView/elementGrid/1element",
            "click gameUI/kaerElementReplacePanel/rightScrollView/Grid/1item",
            "show",
            "click gameUI/kaerElementReplacePanel/putOnBtn",
            "click gameUI/kaerElementReplacePanel/BG",
            "show");
        // the element picked from the unplaced ones, then placed by the server's answer in the second slot
        screen = After(screen, "newItem");
        // The picked element is shown at level 1 in the replace panel.
        screen = After(screen, "nameLb  \"[FFDE00]Element 2 Lv1[-]\"");
        screen = After(screen, "1element  [click gameUI/kaerPanel/kaerElementView/elementGrid/1element]");
        // After placing, the second slot shows the lei sprite and the element's name.
        screen = After(screen, "circleForward  sprite lei");
        After(screen, "elementName  \"[FFDE00]Element 2\"");
    }

    [Fact]
    public void KaerElementSplitTakesTheChosenUnplacedElement()
    {
        string screen = InTown(
            "click townObjs/model/kaer",
            "click gameUI/kaerPanel/2fillInBtn",
            "click gameUI/kaerPanel/kaerElementView/splitBtn",
            "show",
            "click gameUI/kaerElementSplitPanel/ScrollView/thingGrid/kaerElementBagItem",
            "click gameUI/kaerElementSplitPanel/splitBtn",
            "show");
        // The first dump opens the split panel with one unplaced element of level 1.
        screen = After(screen, "kaerElementSplitPanel");
        screen = After(screen, "levelLabel  \"[FFDE00]Lv1\"");
        screen = After(screen, "onekeySplitBtn  [click gameUI/kaerElementSplitPanel/onekeySplitBtn]");
        // after the server's answer the list is empty and only the way to get elements is left
        screen = After(screen, "kaerElementSplitPanel");
        // This is a real newline, so the match ends at the end of the thingGrid line.
        screen = After(screen, "thingGrid\n");
        // The remainder must begin with sourceBtn at four spaces of indent. If any element were
        // still listed under thingGrid, its line would come first.
        Assert.StartsWith("    sourceBtn", screen);
    }

    [Fact]
    public void ClaimedRewardIsShownThenClosedByOk()
    {
        // fun_74 opens the thoseYear list. Clicking the left gift then opens the award view before
        // the first dump.
        string screen = InTown(
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_74",
            "click gameUI/thoseYear/scrollView/grid/yearItem/leftBg",
            "show",
            "click gameUI/AwardShowView/okBtn",
            "show",
            "click gameUI/thoseYear/scrollView/grid/yearItem/rightBg",
            "show");
        screen = After(screen, "AwardShowView");
        screen = After(screen, "titleLb  \"恭喜获得以下奖励\"");
        // The first gift's reward is a Gift Box.
        screen = After(screen, "nameLb  \"[ACFD22]Gift Box\"");
        // OK closes it
        screen = After(screen, "btn_lb  \"OK\"");
        // This checks the text from OK up to the first right-gift sprite line, which should not
        // contain the award view. If that sprite line is missing, IndexOf returns -1 and Substring
        // throws ArgumentOutOfRangeException.
        Assert.DoesNotContain("AwardShowView", screen.Substring(0, screen.IndexOf("rightBg  sprite thoseYear3")));
        // the right-hand gift gives its own reward, the diamonds
        screen = After(screen, "AwardShowView");
        // The right gift's reward is 100 Diamonds, with the count shown before the name.
        screen = After(screen, "num  \"[FFFFFF]100\"");
        After(screen, "nameLb  \"[E8E8E8]Diamonds\"");
    }

    [Fact]
    public void KaerLevelUpMaterialShowsWhereToGetIt()
    {
        // Clicking the cost label of the level-up view opens the material's source panel.
        string screen = InTown(
            "click townObjs/model/kaer",
            "click gameUI/kaerPanel/kaerLevelUpView/costLb",
            "show");
        screen = After(screen, "upStar");
        screen = After(screen, "equipName  \"[ACFD22]Arcane essence\"");
        // The material needed is 10 Arcane essence, followed by the function that gives it.
        screen = After(screen, "equipNum  \"10\"");
        After(screen, "functionNameLabel  \"[FFCC66]Function 1\"");
    }

    [Fact]
    public void KaerEquipmentAtItsRanksEndRanksUp()
    {
        // Item #2 is picked before upBtn. At the end of its rank, upBtn opens the rank-up panel
        // instead of the strength panel.
        string screen = InTown(
            "click townObjs/model/kaer",
            "click gameUI/kaerPanel/3equipBtn",
            "click gameUI/kaerPanel/kaerEquipView/equipGrid/kaerEquipItem#2",
            "click gameUI/kaerPanel/kaerEquipView/upBtn",
            "show",
            "click gameUI/kaerShengJiePanel/shengJieBtn",
            "show",
            "click gameUI/kaerPanel/kaerEquipView/upBtn",
            "click gameUI/kaerEquipStrengthPanel/strengthBtn",
            "show");
        // The button reads "升 阶" (rank up) instead of the "强 化" (strengthen) checked after the
        // server's answer.
        screen = After(screen, "btnNameLb  \"升 阶\"");
        // the rank-up needs 2 of Thing 1, found in the obtain list
        screen = After(screen, "kaerShengJiePanel");
        // The player holds 5 of the 2 needed, shown in green.
        screen = After(screen, "equipNum  \"[61EA17]5[-]/2\"");
        screen = After(screen, "nameLabel  \"[EAE0B5]Thing 1\"");
        // the server's answer: the next rank's colour and property, strengthening again
        screen = After(screen, "nameLb  \"[ACFD22]Kaer Equip 2\"");
        screen = After(screen, "[EAE0B5]Prop 2[-]: [FFDE00]20[-]");
        screen = After(screen, "btnNameLb  \"强 化\"");
        // a level of the new rank: the answer's level 6, then level 7's cost
        screen = After(screen, "nameLb  \"[ACFD22]6级Kaer Equip 2\"");
        screen = After(screen, "nameLb  \"[ACFD22]7级Kaer Equip 2\"");
        After(screen, "strengthLb  \"[FFCC66]600\"");
    }
}
