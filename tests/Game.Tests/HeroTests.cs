using System.Linq;
using Xunit;
using static HostSession;

// The hero detail's tabs that stars open, the level-up with exp potions, and heroes summoned from their soul stones, starred up and shown with their pieces.
public class HeroTests
{
    [Fact]
    public void TheFiveStarHeroUsesItsExclusiveAndYellowPointTabs()
    {
        // The first exclusive-tab show precedes the upgrade. The wash is tried before any point is
        // spent, then again after one point goes to power.
        string screen = InTown(
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_3",
            "click gameUI/heroListPanel/heroList/Table/heroItem2",
            "click gameUI/herosPanel/tabs/exclusiveTab",
            "show",
            "click gameUI/herosPanel/exclusivePanel/upBtn",
            "show",
            "click gameUI/herosPanel/tabs/yellowPointTab",
            "click gameUI/herosPanel/yellowPointPanel/washPoint",
            "show",
            "click gameUI/messageBox/btnok",
            "click gameUI/herosPanel/yellowPointPanel/powerBtn",
            "show",
            "click gameUI/herosPanel/yellowPointPanel/washPoint",
            "show",
            "click gameUI/herosPanel/heroList/scrollView/grid/herosItem#3",
            "click gameUI/herosPanel/tabs/exclusiveTab",
            "show");
        // the exclusive piece at level 1, one soul stone of ten to level it; then level 2 costs two
        screen = After(screen, "zsName  \"[E8E8E8]ZhuanShu 2[-][FFFFFF]级  1[-]\"");
        screen = After(screen, "costValue  \"[61EA17]10[-]/1\"");
        screen = After(screen, "zsName  \"[E8E8E8]ZhuanShu 2[-][FFFFFF]级  2[-]\"");
        screen = After(screen, "costValue  \"[61EA17]9[-]/2\"");
        // nothing to wash yet; a point on power, then washed back into one point to spend
        screen = After(screen, "contentLbl  \"没有可洗的黄点\"");
        // +1 is the pending point on power; +0 after the wash shows it returned.
        screen = After(screen, "powerValue  \"[FFDE00]62[-][61EA17] +1[-]\"");
        screen = After(screen, "powerValue  \"[FFDE00]62[-][61EA17] +0[-]\"");
        screen = After(screen, "needLabel  \"剩余点数:1\"");
        // hero 3 has one star: the tab stays shut
        After(screen, "toast  \"[FFDE00]英雄达到4星开放[-]\"");
    }

    [Fact]
    public void ExpPotionsLevelAHero()
    {
        // The second potion button belongs to the great potion, which the player has none of,
        // hence the message box.
        string screen = InTown(
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_3",
            "click gameUI/heroListPanel/heroList/Table/heroItem1",
            "click gameUI/herosPanel/upLevelBtn",
            "show",
            "click gameUI/upLevelPanel/Grid/1item/useBtn",
            "click gameUI/upLevelPanel/Grid/2item/useBtn",
            "show",
            "click gameUI/messageBox/btnok",
            "click gameUI/upLevelPanel/BG",
            "wait 2",
            "show",
            "click gameUI/herosPanel/2tabBtnSkill",
            "click gameUI/herosPanel/skillPanel/skillGird/1skillItem",
            "show",
            "click gameUI/skillIntroduce/closeBtn",
            "click gameUI/herosPanel/tabs/equipTab",
            "click gameUI/herosPanel/equipPanel/UpBtn",
            "click gameUI/herosPanel/equipPanel/UpBtn",
            "wait 2",
            "show");
        // 450 of 1950 before the potion. Adding 2000 gives 2450, which passes 1950 with 500 left
        // over toward the next level's 2050.
        screen = After(screen, "sliderLabel  \"[FFFFFF]450/1950\"");
        screen = After(screen, "numLabel  \"2\"");
        screen = After(screen, "nameLabel  \"[ACFD22]Exp potion\"");
        // one potion of 2000: level 21 at once; there is no great potion to use
        screen = After(screen, "levelLabel  \"[61EA17]级  21\"");
        screen = After(screen, "sliderLabel  \"[FFFFFF]500/2050\"");
        // The potion count drops from 2 to 1.
        screen = After(screen, "numLabel  \"1\"");
        screen = After(screen, "contentLbl  \"经验书数量不足\"");
        // closed: the potion used on the server, the hero at level 21
        screen = After(screen, "heroName  \"[ACFD22]Hero 1[-][FFFFFF]   级  21\"");
        screen = After(screen, "expLabel  \"[FFFFFF]500/2050\"");
        // the skill its green rank opened has its intro; the rank-up to blue names the skill it opens
        screen = After(screen, "introduceLb  \"[EAE0B5]Skill 201\"");
        After(screen, "skillNameLb  \"[EAE0B5]开启[FFCC66]Skill 301[-]技能[-]\"");
    }

    [Fact]
    public void AHeroIsSummonedFromItsSoulStones()
    {
        // Heroes 5 and 18 are not yet owned, so their items open the star-up panel, which is
        // closed before the next click. Hero 4 has enough stones and is summoned.
        string screen = InTown(
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_3",
            "click gameUI/heroListPanel/heroList/Table/heroItem5",
            "show",
            "click gameUI/upStar/closeBtn",
            "click gameUI/heroListPanel/heroList/Table/heroItem18",
            "show",
            "click gameUI/upStar/closeBtn",
            "click gameUI/heroListPanel/heroList/Table/heroItem4",
            "wait 3",
            "show",
            "click gameUI/getHeroInfo/viewbg",
            "wait 3",
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_3",
            "click gameUI/heroListPanel/heroList/Table/heroItem4",
            "show");
        // ten stones of ten for hero 4, three of ten for hero 5, whose stones' sources open instead
        screen = After(screen, "heroItem4  [click gameUI/heroListPanel/heroList/Table/heroItem4]");
        screen = After(screen, "progressValue  \"可召唤\"");
        // These matches are in output order: hero 4 ready to summon, then hero 5 at 3 of 10.
        screen = After(screen, "progressValue  \"3/10\"");
        screen = After(screen, "upStar");
        // hero 18's own stones' sources
        screen = After(screen, "equipName  \"[ACFD22]Hero 18 soul stone\"");
        // summoned: the summon scene shows the new hero
        screen = After(screen, "scene zhaohuan");
        screen = After(screen, "getHeroInfo");
        screen = After(screen, "nameLabel  \"[E8E8E8]Hero 4\"");
        // its detail: the first rank's two pieces, to put on
        screen = After(screen, "heroName  \"[E8E8E8]Hero 4[-]");
        screen = After(screen, "0equipItem  [click gameUI/herosPanel/equipPanel/equipTable/0equipItem]");
        After(screen, "stateLbl  \"[61EA17]可装备\"");
    }

    [Fact]
    public void HeroFiveIsSummonedAndStarredUpAndHeroEighteenWearsItsEquipment()
    {
        // the player of this state file owns hero 18 and has twenty of hero 5's soul stones; the pub opens first
        string screen = PlayWithState("tests/Game.Tests/states/further.json", ToTown.Concat(new[] {
            "click townObjs/model/pub",
            "show",
            "click gameUI/mainUi/returnBtn",
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_3",
            "click gameUI/heroListPanel/heroList/Table/heroItem18",
            "show",
            "click gameUI/herosPanel/closeBtn",
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_3",
            "click gameUI/heroListPanel/heroList/Table/heroItem5",
            "wait 3",
            "show",
            "click gameUI/getHeroInfo/viewbg",
            "wait 3",
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_3",
            "click gameUI/heroListPanel/heroList/Table/heroItem5",
            "click gameUI/herosPanel/upStarBtn",
            "wait 2",
            "show" }).ToArray());
        // the pub first, its costs read
        Assert.DoesNotContain("Exception", Log);
        screen = After(screen, "freeCostLb  \"[FFDE00]x1[-][EAE0B5](剩余1个)[-]\"");
        // hero 18: its model and its pieces
        screen = After(screen, "heroName  \"[E8E8E8]Hero 18[-]");
        // This mark spans a newline and the host's indentation, so it depends on how the host lays
        // out child objects. Unity names an instantiated copy with "(Clone)".
        screen = After(screen, "posObj\n        18(Clone)");
        screen = After(screen, "stateLbl  \"[61EA17]可装备\"");
        // hero 5 summoned from ten of its stones
        screen = After(screen, "scene zhaohuan");
        screen = After(screen, "nameLabel  \"[E8E8E8]Hero 5\"");
        // its second star from ten more, its model and its pieces in the detail
        screen = After(screen, "heroName  \"[E8E8E8]Hero 5[-]");
        // None of the twenty stones remain: ten went to the summon and ten to the star.
        screen = After(screen, "hyLabel  \"0/20\"");
        screen = After(screen, "posObj\n        5(Clone)");
        screen = After(screen, "stateLbl  \"[61EA17]可装备\"");
        screen = After(screen, "UpStarSuccessPanel");
        // Matched only after the success panel, so these values belong to it.
        After(screen, "rightLb  \"[61EA17]2\\n2\\n2\"");
    }
}
