using Xunit;
using static HostSession;

// The hub's panels used from the town: heroes, bag, mail, friends, activities, rank and chat.
public class HubTests
{
    [Fact]
    public void AHeroPutsOnItsEquipmentAndLevelsASkill()
    {
        string screen = InTown(
            "click gameUI/townUI/moveGo/grid/fun_3",
            "click gameUI/heroListPanel/scrollView/table/heroItem1",
            "show",
            "click gameUI/herosPanel/equipPanel/upLevel",
            "show",
            "click gameUI/herosPanel/tabs/skillTab",
            "click gameUI/herosPanel/skillPanel/skillGrid/skill1/upLevelBtn",
            "show",
            "click gameUI/herosPanel/heroList/scrollView/grid/herosItem#2",
            "click gameUI/herosPanel/tabs/equipTab",
            "click gameUI/herosPanel/equipPanel/equips/equip1",
            "show",
            "click gameUI/composePanel/equipBtn",
            "show",
            "click gameUI/herosPanel/heroList/scrollView/grid/herosItem#3",
            "click gameUI/herosPanel/info/upStar",
            "wait 2",
            "show");
        // hero 1 at rank 2: its two rank-2 pieces can be put on, the button puts on all at once
        screen = After(screen, "heroName  \"[ACFD22]Hero 1+2[-][FFFFFF]   级  20\"");
        screen = After(screen, "expLabel  \"[FFFFFF]450/1950\"");
        screen = After(screen, "stateLbl  \"[61EA17]可装备\"");
        screen = After(screen, "Label  \"一键装备\"");
        // the server's answer: both worn, and no rank 3 to reach, so the button goes
        screen = After(screen, "equip2  [click gameUI/herosPanel/equipPanel/equips/equip2]");
        string equip = screen.Substring(0, screen.IndexOf("GlobalStaticObject"));
        Assert.Contains("stateLbl  \"\"", equip);
        Assert.DoesNotContain("upLevel", equip);
        // the skill goes from level 1 to 2 and its next cost shows
        screen = After(screen, "nameLabel  \"[EAE0B5]Skill 1\"");
        screen = After(screen, "levelLabel  \"[EAE0B5]Lv.2\"");
        screen = After(screen, "costLabel  \"200\"");
        // hero 2: one piece's panel, put on by itself, then the property it adds
        screen = After(screen, "equipName  \"[E8E8E8]Equip 1\"");
        screen = After(screen, "equipNum  \"[EAE0B5]数量: [-]5\"");
        screen = After(screen, "toast  \"[61EA17]Prop 3+10[-]\"");
        screen = After(screen, "equip1  [click gameUI/herosPanel/equipPanel/equips/equip1]");
        Assert.Contains("stateLbl  \"\"", screen.Substring(0, screen.IndexOf("equip2")));
        // hero 3 has the ten soul stones its second star takes: one star more, the stones spent, the growth shown
        screen = After(screen, "star2");
        screen = After(screen, "hyLabel  \"0/20\"");
        screen = After(screen, "leftLb  \"[FFCC66]1.5\\n1.5\\n1.5\"");
        After(screen, "rightLb  \"[61EA17]2\\n2\\n2\"");
    }

    [Fact]
    public void TheBagUsesAGiftBox()
    {
        string screen = InTown(
            "click gameUI/townUI/moveGo/grid/fun_12",
            "show",
            "click gameUI/bag/rightPanel/usedGo",
            "show",
            "click gameUI/ShowReward/okBtn",
            "click gameUI/bag/tabs/equipBtn",
            "show");
        screen = After(screen, "nameLbl  \"Gift Box\"");
        screen = After(screen, "countLbl  \"数量：1\"");
        screen = After(screen, "usedGo  [click gameUI/bag/rightPanel/usedGo]");
        // what it gave, then the thing it gave counted in the bag
        screen = After(screen, "goodName  \"Thing 1\"");
        screen = After(screen, "goodVal  \"2\"");
        screen = After(screen, "nameLbl  \"Thing 1\"");
        After(screen, "countLbl  \"数量：7\"");
    }

    [Fact]
    public void AMailIsReadAndItsAttachmentTaken()
    {
        string screen = InTown(
            "click townObjs/model/mail",
            "click gameUI/email/fullPanel/left/scrollView/grid/emailItem(Clone)",
            "show",
            "click gameUI/email/fullPanel/rightPanel/rewardBtn",
            "show",
            "click gameUI/ShowReward/okBtn",
            "show");
        screen = After(screen, "sprite  sprite read");
        screen = After(screen, "contentLbl  \"Welcome to the town. Here is a small gift.\"");
        screen = After(screen, "rewardBtnLbl  \"领取\"");
        screen = After(screen, "titleLbl  \"[eadfb4]恭喜你获得以下奖励[-]\"");
        screen = After(screen, "goodName  \"Thing 1\"");
        // the mail taken leaves the box empty
        After(screen, "tipLb  \"[869fa6]您没有邮件可以查看,邮箱空空如也\"");
    }

    [Fact]
    public void AFriendIsGivenAGift()
    {
        string screen = InTown(
            "click gameUI/townUI/moveGo/grid/fun_38",
            "show",
            "click gameUI/friendPanel/listView/scrollView/grid/friendItem/zsBtn",
            "show");
        screen = After(screen, "nameLb  \"[FFCC66]Ayla[-]\"");
        screen = After(screen, "zsLb  \"赠送\"");
        // once given, the gift button is gone from Ayla's row
        screen = After(screen, "nameLb  \"[FFCC66]Ayla[-]\"");
        string row = screen.Substring(0, screen.IndexOf("applyView"));
        Assert.DoesNotContain("zsBtn", row);
        Assert.Contains("jlBtn", row);
    }

    [Fact]
    public void ActivityRewardsAreClaimed()
    {
        string screen = InTown(
            "click gameUI/townUI/dailyActivityBtn",
            "click gameUI/dailyActivity/nextDay/btnGo",
            "show",
            "click gameUI/ShowReward/okBtn",
            "click gameUI/dailyActivity/closeBtn",
            "click gameUI/townUI/cbActivityBtn",
            "click gameUI/CBActivity/rewardPanel/scrollView/grid/rankItem(Clone)/btnGo",
            "click gameUI/ShowReward/okBtn",
            "show",
            "click gameUI/CBActivity/closeBtn",
            "click gameUI/townUI/activityBtn",
            "click gameUI/activity/commonPanel/sevenDayPanel/scrollView/sevenGrid/sevenItem(Clone)#2/btnGo",
            "click gameUI/ShowReward/okBtn",
            "show",
            "click gameUI/activity/closeBtn",
            "click gameUI/townUI/moveGo/grid/fun_70",
            "click gameUI/FCactivity/scrollView/grid/item/getBtn",
            "show",
            "click gameUI/FCactivity/closeBtn",
            "click gameUI/townUI/moveGo/grid/fun_74",
            "click gameUI/thoseYear/scrollView/grid/yearItem/leftBg",
            "show");
        // next-day login: its coins
        screen = After(screen, "countLbl  \"金币[61ea18]5000[-]\"");
        screen = After(screen, "goodName  \"Coin\"");
        screen = After(screen, "goodVal  \"5000\"");
        // the limited event's first task claimed, the second not reached
        screen = After(screen, "nameLbl  \"Log in today\"");
        screen = After(screen, "tipLbl  \"[19e315]已领取[-]\"");
        screen = After(screen, "numLbl  \"[ec0b0b]4[-][ffde00]/10[-]\"");
        // seven-day login: days 1 and 2 taken, day 3 to come
        screen = After(screen, "goodVal  \"2000\"");
        screen = After(screen, "tipLbl  \"[1ae516]已领取[-]\"");
        screen = After(screen, "tipLbl  \"[fdecbe]第3天领取[-]\"");
        // welfare: the reached level's diamonds taken
        screen = After(screen, "stateLb  \"[61EA17]已领取\"");
        screen = After(screen, "stateLb  \"[DA9659]不满足\"");
        // those years: the first year's left gift taken
        screen = After(screen, "leftBg  sprite thoseYear3");
        After(screen, "leftNameLb  \"[EAE0B5]Gift Boxx1\"");
    }

    [Fact]
    public void TheRankListsShowEachBoard()
    {
        string screen = InTown(
            "click gameUI/townUI/moveGo/grid/fun_94",
            "show",
            "click gameUI/rankPanel/tabs/tab1",
            "show",
            "click gameUI/rankPanel/tabs/tab3",
            "show");
        // fight power: the player first, with the self mark
        screen = After(screen, "self");
        screen = After(screen, "info2Lb  \"[FFFFFF]Player[-]\"");
        screen = After(screen, "info4Lb  \"[61EA17]3000[-]\"");
        // checkpoints: levels cleared and stars
        screen = After(screen, "infoLb5  \"[DA9659]总星数[-]\"");
        screen = After(screen, "info2Lb  \"[FFFFFF]Ayla[-]\"");
        screen = After(screen, "info5Lb  \"[FFDE00]112[-]\"");
        // heroes: the owner, the hero's head with its three stars, its power
        screen = After(screen, "infoLb2  \"[DA9659]所属玩家[-]\"");
        screen = After(screen, "info4Lb  \"[61EA17]665[-]\"");
        After(screen, "heroType  sprite headType1");
    }

    [Fact]
    public void AChatMessageIsSent()
    {
        string screen = InTown(
            "click gameUI/townUI/chatBtn",
            "type gameUI/chatPanel/input Hello town",
            "click gameUI/chatPanel/sendBtn",
            "show");
        screen = After(screen, "nameLbl  \"(自己)[ffde00]Player  30级[-]\"");
        screen = After(screen, "contentLbl  \"Hello town\"");
        // the input emptied and the wait before the next message counting down
        screen = After(screen, "input  input \"\"");
        Assert.Matches("^  \\[type gameUI/chatPanel/input \\.\\.\\.\\]\\s+label  \"\"\\s+sendBtn  \\[click gameUI/chatPanel/sendBtn\\]\\s+Label  \"\\d+s\"", screen);
    }
}
