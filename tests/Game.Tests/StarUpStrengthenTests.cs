using System.Linq;
using Xunit;
using static HostSession;

// The pub's star-up through the exchange, of a hero owned and of one summoned from its stones; the kaer's one-key strengthen to the rank-up, both pieces past the second rank, and an element put down.
public class StarUpStrengthenTests
{
    [Fact]
    public void PubExchangeStarUpEndsOnItsSuccessPopup()
    {
        // Each After looks only past its previous match, so the checks below must keep the order
        // in which the "show" steps printed their screens.
        string screen = InTown(
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_3",
            "click gameUI/heroListPanel/heroList/Table/heroItem4",
            "wait 3",
            "click gameUI/getHeroInfo/viewbg",
            "wait 3",
            "click townObjs/model/pub",
            "click gameUI/pubPanel/exchangeBtn",
            "click gameUI/exChangePanel/thingView/table/pubThingItem",
            "wait 1",
            "click gameUI/exChangePanel/heroView/grid/pubExchangeItem#3/upStarBtn",
            "wait 2",
            "show",
            "click gameUI/UpStarSucessPanel1/BgBtn",
            "show",
            "click gameUI/exChangePanel/heroView/grid/pubExchangeItem#5/upStarBtn",
            "wait 2",
            "show");
        // the server's answer: the hero's second star, its soul jade spent, the button back to exchange
        screen = After(screen, "nameLb  \"[E8E8E8]Hero 3\"");
        // The exchange button is matched with its label, so item #3's button must read as exchange
        // again after the star-up.
        screen = After(screen, "exChangeBtn  [click gameUI/exChangePanel/heroView/grid/pubExchangeItem#3/exChangeBtn]\n            Label  \"兑换\"");
        screen = After(screen, "UpStarSucessPanel1");
        // The popup's left label holds the values before the star-up and the right one the values
        // after: 1.5 becomes 2 on each of the three lines.
        screen = After(screen, "leftLb  \"[FFCC66]1.5\\n1.5\\n1.5\"");
        screen = After(screen, "rightLb  \"[61EA17]2\\n2\\n2\"");
        // closed; hero 4, summoned from its stones, takes its second star from them: its third costs twenty
        const string hero4 = "levelLb  \"[EAE0B5]魂玉: [FF0000]0[-]/20\"";
        // Keeps the output from the first popup on, so the stretch up to hero 4's cost line can be
        // cut out below.
        string closed = screen;
        screen = After(screen, hero4);
        // The closed output minus what follows hero 4's line is exactly the part before it. The
        // first popup must not show there, or BgBtn did not close it.
        Assert.DoesNotContain("UpStarSucessPanel1", closed.Substring(0, closed.Length - screen.Length));
        screen = After(screen, "UpStarSucessPanel1");
        // The second popup must be hero 4's, shown by its texture, and it must also end on 2.
        screen = After(screen, "headTexture  texture 4");
        After(screen, "rightLb  \"[61EA17]2\\n2\\n2\"");
    }

    [Fact]
    public void KaerEquipmentOneKeyStrengthensToItsRanksEnd()
    {
        string screen = InTown(
            "click townObjs/model/kaer",
            "click gameUI/kaerPanel/3equipBtn",
            "click gameUI/kaerPanel/kaerEquipView/upBtn",
            "click gameUI/kaerEquipStrengthPanel/onekeyStrengthBtn",
            "show",
            "click gameUI/kaerEquipStrengthPanel/closeBtn",
            "click gameUI/kaerPanel/kaerEquipView/upBtn",
            "click gameUI/kaerShengJiePanel/shengJieBtn",
            "show",
            "click gameUI/kaerPanel/kaerEquipView/equipGrid/kaerEquipItem#2",
            "click gameUI/kaerPanel/kaerEquipView/upBtn",
            "show",
            "click gameUI/kaerShengJiePanel/obtain/scrollView/itemGrid/ThingSourceItem#2/frame/fightBtn",
            "show");
        // the server's answer: level 5, the rank's end, so nothing left to one-key
        screen = After(screen, "kaerEquipStrengthPanel");
        screen = After(screen, "nameLb  \"[E8E8E8]5级Kaer Equip 1\"");
        screen = After(screen, "onekeyStrengthLb  \"[FFCC66]0\"");
        // then ranked up: the next rank's colour and base property
        screen = After(screen, "nameLb  \"[ACFD22]Kaer Equip 1\"");
        // Prop 1 reads 20 here. Before any rank-up, KaerEquipmentStrengthensToTheServersLevel
        // shows it at 10.
        screen = After(screen, "[EAE0B5]Prop 1[-]: [FFDE00]20[-]");
        // the second piece's rank-up material drops in the chapter's levels; a level's fight button opens it
        screen = After(screen, "chapterNameLabel  \"[EAE0B5]Level 2\"");
        // The fight button goes through the town scene before the level's name is shown.
        screen = After(screen, "scene town");
        After(screen, "levelNameLbl  \"[FFDE00]Level 2\"");
    }

    [Fact]
    public void BothKaerPiecesRankUpFromTheSecondRanksEndAndStrengthenOn()
    {
        // the player of this state file has both pieces at level 10, the end of their second rank
        string screen = PlayWithState("tests/Game.Tests/states/further.json", ToTown.Concat(new[] {
            "click townObjs/model/kaer",
            "click gameUI/kaerPanel/3equipBtn",
            "click gameUI/kaerPanel/kaerEquipView/upBtn",
            "show",
            "click gameUI/kaerShengJiePanel/shengJieBtn",
            "click gameUI/kaerPanel/kaerEquipView/upBtn",
            "show",
            "click gameUI/kaerEquipStrengthPanel/strengthBtn",
            "show",
            "click gameUI/kaerEquipStrengthPanel/closeBtn",
            "click gameUI/kaerPanel/kaerEquipView/equipGrid/kaerEquipItem#2",
            "click gameUI/kaerPanel/kaerEquipView/upBtn",
            "click gameUI/kaerShengJiePanel/shengJieBtn",
            "click gameUI/kaerPanel/kaerEquipView/upBtn",
            "click gameUI/kaerEquipStrengthPanel/strengthBtn",
            "show" }).ToArray());
        // the third rank's cost, then its colour and base property, a step's and its levels' costs, and a level of it
        screen = After(screen, "kaerShengJiePanel");
        // Five are owned and three are needed for the third rank. The second rank needs two (see
        // KaerEquipmentAtItsRanksEndRanksUp).
        screen = After(screen, "equipNum  \"[61EA17]5[-]/3\"");
        screen = After(screen, "nameLb  \"[2DABFF]Kaer Equip 1\"");
        screen = After(screen, "[EAE0B5]Prop 1[-]: [FFDE00]30[-]");
        screen = After(screen, "nameLb  \"[2DABFF]10级Kaer Equip 1\"");
        // One step costs 100 times the current level: 1000 at level 10, then 1100 at level 11.
        screen = After(screen, "strengthLb  \"[FFCC66]1000\"");
        screen = After(screen, "onekeyStrengthLb  \"[FFCC66]2万\"");
        screen = After(screen, "nameLb  \"[2DABFF]12级Kaer Equip 1\"");
        screen = After(screen, "strengthLb  \"[FFCC66]1100\"");
        // The second piece reaches the same third-rank colour as the first, and after one
        // strengthen it shows at level 11.
        screen = After(screen, "nameLb  \"[2DABFF]Kaer Equip 2\"");
        screen = After(screen, "nameLb  \"[2DABFF]11级Kaer Equip 2\"");
        After(screen, "[EAE0B5]Prop 4[-]: [FFDE00]60[-]");
    }

    [Fact]
    public void KaerElementPutDownLeavesItsSlotEmpty()
    {
        string screen = InTown(
            "click townObjs/model/kaer",
            "click gameUI/kaerPanel/2fillInBtn",
            "click gameUI/kaerPanel/kaerElementView/elementGrid/0element",
            "click gameUI/kaerElementReplacePanel/putDownBtn",
            "show");
        // the first slot is empty and the element is among the unplaced ones
        screen = After(screen, "elementGrid/0element]\n");
        // The slot's own line must be followed directly by its background and unfilled marker,
        // with no element sprite between them.
        Assert.StartsWith("circleBg\n          unFillBg", screen.TrimStart());
        screen = After(screen, "kaerElementReplacePanel");
        // The put-down element comes back as the first entry of the unplaced list.
        After(screen, "0item  [click gameUI/kaerElementReplacePanel/rightScrollView/Grid/0item]");
    }

    [Fact]
    public void KaerOneKeySplitGivesMagicPower()
    {
        string screen = InTown(
            "click townObjs/model/kaer",
            "click gameUI/kaerPanel/2fillInBtn",
            "click gameUI/kaerPanel/kaerElementView/splitBtn",
            "click gameUI/kaerElementSplitPanel/onekeySplitBtn",
            "show");
        // The split's magic power must read 150 on both labels.
        screen = After(screen, "energyLb  \"[FFCC66]魔能 [FFFFFF]150[-]\"");
        After(screen, "enemyLb  \"[FFCC66]魔能 [FFFFFF]150[-]\"");
    }
}
