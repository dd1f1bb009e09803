using System.Linq;
using Xunit;
using static HostSession;

// The hub's panels used from the town: heroes, bag, mail, friends, activities, rank and chat.
public class HubTests
{
    [Fact]
    public void AHeroPutsOnItsEquipmentAndLevelsASkill()
    {
        // Each show prints the screen, and each check below searches only past the previous match.
        // The checks must therefore keep the order of the clicks and shows above.
        string screen = InTown(
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_3",
            "click gameUI/heroListPanel/heroList/Table/heroItem1",
            "show",
            "click gameUI/herosPanel/2tabBtnSkill",
            "click gameUI/herosPanel/skillPanel/skillGird/1skillItem/upSkillLevelBtn",
            "show",
            "click gameUI/messageBox/btnok",
            "click gameUI/herosPanel/skillPanel/addBtn",
            "show",
            "click gameUI/messageBox/btnok",
            "click gameUI/herosPanel/skillPanel/skillGird/1skillItem/upSkillLevelBtn",
            "click gameUI/herosPanel/skillPanel/skillGird/0skillItem",
            "show",
            "click gameUI/skillIntroduce/closeBtn",
            "click gameUI/herosPanel/skillPanel/skillGird/2skillItem",
            "show",
            "click gameUI/skillIntroduce/closeBtn",
            "click gameUI/herosPanel/tabs/equipTab",
            "click gameUI/herosPanel/equipPanel/UpBtn",
            "show",
            "click gameUI/herosPanel/equipPanel/UpBtn",
            "wait 2",
            "show",
            "click gameUI/UpEquipLevelSuccessPanel/BG",
            "click gameUI/herosPanel/equipPanel/equipTable/0equipItem",
            "click gameUI/composePanel/putOnBtn",
            "show",
            "click gameUI/messageBox/btnok",
            "click gameUI/composePanel/closeBtn",
            "click gameUI/herosPanel/equipPanel/equipTable/1equipItem",
            "click gameUI/composePanel/compose/composeBtn",
            "show",
            "click gameUI/composePanel/closeBtn",
            "click gameUI/herosPanel/heroList/scrollView/grid/herosItem#2",
            "click gameUI/herosPanel/tabs/equipTab",
            "click gameUI/herosPanel/equipPanel/equipTable/0equipItem",
            "show",
            "click gameUI/composePanel/putOnBtn",
            "show",
            "click gameUI/herosPanel/equipPanel/equipTable/0equipItem",
            "click gameUI/composePanel/fumoBtn",
            "click gameUI/fumo/scrollView/thingTable/thingItem#3",
            "click gameUI/fumo/scrollView/thingTable/thingItem#3",
            "show",
            "click gameUI/fumo/fmBtn",
            "wait 2",
            "show",
            "click gameUI/fumo/closeBtn",
            "click gameUI/herosPanel/heroList/scrollView/grid/herosItem#3",
            "click gameUI/herosPanel/upStarBtn",
            "wait 2",
            "show");
        // hero 1 at rank 2: its two rank-2 pieces can be put on, the button puts on all at once
        screen = After(screen, "heroName  \"[ACFD22]Hero 1[-][FFFFFF]   级  20\"");
        // Experience shown as current/needed for the next level, here 450 of 1950.
        screen = After(screen, "expLabel  \"[FFFFFF]450/1950\"");
        screen = After(screen, "stateLbl  \"[61EA17]可装备\"");
        screen = After(screen, "Label  \"一键装备\"");
        // no skill point left: refused; fifty diamonds buy them back, then the skill its green rank gives goes from level 1 to 2
        screen = After(screen, "skillValue  \"[FFDE00]0 (");
        screen = After(screen, "contentLbl  \"[ff0000]技能点不足[-]\"");
        // Asks 50 diamonds with zero refills bought so far today.
        screen = After(screen, "contentLbl  \"确定花费[FFFF00]50[-]钻石回满技能点，已经购买[FFFF00]0[-]次\"");
        screen = After(screen, "nameLabel  \"[EAE0B5]Skill 201\"");
        screen = After(screen, "levelLabel  \"[EAE0B5]Lv.2\"");
        // The cost to take the skill from level 2 on.
        screen = After(screen, "costLabel  \"200\"");
        screen = After(screen, "introduceLb  \"[EAE0B5]Skill 1\"");
        // a skill of a rank not yet had: locked, its intro its description
        screen = After(screen, "levelLabel  \"[2DABFF]蓝色品质解锁[-]\"");
        // The intro of a locked skill still names it.
        screen = After(screen, "introduceLb  \"[EAE0B5]Skill 301\"");
        // the server's answer: both worn, so the button ranks the hero up
        screen = After(screen, "1equipItem  [click gameUI/herosPanel/equipPanel/equipTable/1equipItem]");
        screen = After(screen, "stateLbl  \"\"");
        screen = After(screen, "Label  \"进阶\"");
        // rank 3: the rank's growth before and after, then its pieces: one needs level 25, one can be composed
        screen = After(screen, "heroName  \"[2DABFF]Hero 1[-]");
        screen = After(screen, "stateLbl  \"[FF0000]需求英雄等级: 25\"");
        screen = After(screen, "stateLbl  \"[FFDE00]可合成\"");
        // Five growth lines before the rank up: three at 20, then 100 and 780.
        screen = After(screen, "leftLb  \"[FFCC66]20\\n20\\n20\\n100\\n780\"");
        // After the rank up: 20 to 30 on the first three lines, 100 unchanged, 780 to 790.
        screen = After(screen, "rightLb  \"[61EA17]30\\n30\\n30\\n100\\n790\"");
        screen = After(screen, "equipName  \"[2DABFF]Equip 5\"");
        screen = After(screen, "contentLbl  \"等级不足无法装备\"");
        // two shards make the piece
        screen = After(screen, "equipName  \"[2DABFF]Equip 6\"");
        screen = After(screen, "equipNum  \"[EAE0B5]数量: [-]1\"");
        // Red 0 of 2: the shards are counted against the two the piece needs.
        screen = After(screen, "num  \"[FF3830]0[-][EAE0B5]/2[-]\"");
        // hero 2: one piece's panel, put on by itself, then the property it adds
        screen = After(screen, "equipName  \"[E8E8E8]Equip 1\"");
        // Five of this piece are held before one is put on.
        screen = After(screen, "equipNum  \"[EAE0B5]数量: [-]5\"");
        screen = After(screen, "toast  \"[61EA17]Prop 3+10[-]\"");
        screen = After(screen, "0equipItem  [click gameUI/herosPanel/equipPanel/equipTable/0equipItem]");
        // The empty state must lie in the first piece's row, before the second row begins. If
        // "1equipItem" were absent, IndexOf would return -1 and Substring would throw.
        Assert.Contains("stateLbl  \"\"", screen.Substring(0, screen.IndexOf("1equipItem")));
        // the worn piece enchanted with two of the dust: level +1 and its property's share
        screen = After(screen, "num  \"2/4\"");
        screen = After(screen, "levelLbl  \"[61EA17]+1\"");
        // The base 10 of Prop 3 plus the +1 the enchant level adds.
        screen = After(screen, "equipProp  \"[EAE0B5]Prop 3: [-][FFDE00]10[-][61EA17] +1[-]\\n\"");
        // hero 3 has the ten soul stones its second star takes: one star more, the stones spent, the growth shown
        screen = After(screen, "star2");
        // The stone count starts again at 0 against the next star's 20.
        screen = After(screen, "hyLabel  \"0/20\"");
        // The growth per line goes from 1.5 to 2 with the new star.
        screen = After(screen, "leftLb  \"[FFCC66]1.5\\n1.5\\n1.5\"");
        After(screen, "rightLb  \"[61EA17]2\\n2\\n2\"");
    }

    [Fact]
    public void TheBagUsesAGiftBox()
    {
        string screen = InTown(
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_12",
            "show",
            "click gameUI/bag/rightPanel/bg/usebtn",
            "show",
            "click gameUI/tipsUI/btnok",
            "click gameUI/bag/scrollView/Table/206",
            "click gameUI/bag/rightPanel/bg/usebtn",
            "click gameUI/bagBulkUse/addBtn",
            "click gameUI/bagBulkUse/addBtn",
            "show",
            "click gameUI/bagBulkUse/rightPanel/usebtn",
            "click gameUI/tipsUI/btnok",
            "click gameUI/bag/tabs/equipBtn",
            "show");
        screen = After(screen, "usebtn  [click gameUI/bag/rightPanel/bg/usebtn]");
        screen = After(screen, "nameLbl  \"Gift Box\"");
        // One Gift Box is held before it is used.
        screen = After(screen, "countLbl  \"数量：1\"");
        // what it gave
        screen = After(screen, "goodName  \"Thing 1\"");
        // Two of Thing 1 come from the box.
        screen = After(screen, "goodVal  \"2\"");
        // three pouches: how many to use, all three chosen
        screen = After(screen, "goodName  \"Coin pouch\"");
        // The chooser starts at one; the two presses of add reach all three pouches.
        screen = After(screen, "persentLbl  \"3/3\"");
        // the thing they gave counted in the bag
        screen = After(screen, "nameLbl  \"Thing 1\"");
        // The count of Thing 1 after both uses.
        After(screen, "countLbl  \"数量：7\"");
    }

    // newMail.json: the reward mail has no record of the player's yet
    [Theory]
    [InlineData(null)]
    [InlineData("tests/Game.Tests/states/newMail.json")]
    public void AMailIsReadAndItsAttachmentTaken(string state)
    {
        // Null and the state file both start in town, so the same clicks and checks must hold for
        // each.
        string screen = PlayWithState(state, ToTown.Concat(new[] {
            "click townObjs/model/mail",
            "click gameUI/email/fullPanel/left/scrollView/grid/emailItem(Clone)",
            "show",
            "click gameUI/email/fullPanel/rightPanel/rewardBtn",
            "show",
            "click gameUI/tipsUI/btnok",
            "show" }).ToArray());
        // Any exception logged fails the test, even when the screens look right.
        Assert.DoesNotContain("Exception", Log);
        // Opening the mail switches its icon to the read sprite.
        screen = After(screen, "sprite  sprite read");
        screen = After(screen, "contentLbl  \"Welcome to the town. Here is a small gift.\"");
        screen = After(screen, "rewardBtnLbl  \"领取\"");
        screen = After(screen, "titleLbl  \"[eadfb4]恭喜你获得以下奖励[-]\"");
        screen = After(screen, "goodName  \"Thing 1\"");
        // the mail taken leaves the box empty
        After(screen, "tipLb  \"[869fa6]您没有邮件可以查看,邮箱空空如也\"");
    }

    [Fact]
    public void AFriendIsGivenAGiftAndFoughtAnotherFoundAndADiceRewardClaimed()
    {
        string screen = InTown(
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_38",
            "show",
            "click gameUI/friendPanel/listView/scrollView/grid/friendItem/zsBtn",
            "show",
            "click gameUI/friendPanel/tabs/recommendBtn",
            "type gameUI/friendPanel/recommendView/findInput Borin",
            "click gameUI/friendPanel/recommendView/findBtn",
            "show",
            "click gameUI/friendPanel/tabs/sizeBtn",
            "click gameUI/friendPanel/sizeView/getBtn",
            "show",
            "click gameUI/tipsUI/btnok",
            "click gameUI/friendPanel/tabs/listBtn",
            "click gameUI/friendPanel/listView/scrollView/grid/friendItem/jlBtn",
            "click gameUI/friendInterflowPanel/infoBtn",
            "show",
            "click gameUI/friendInfoPanel/closeBtn",
            "click gameUI/friendInterflowPanel/fightBtn",
            "click gameUI/DeployPanel/enterBattleBtn",
            "wait 3",
            "show",
            "wait 60",
            "show");
        // Ayla's row shows the gift button before it is used.
        screen = After(screen, "nameLb  \"[FFCC66]Ayla[-]\"");
        screen = After(screen, "zsLb  \"赠送\"");
        // once given, the gift button is gone from Ayla's row
        screen = After(screen, "nameLb  \"[FFCC66]Ayla[-]\"");
        // The row is cut where the apply view begins, so the checks below see only Ayla's row.
        string row = screen.Substring(0, screen.IndexOf("applyView"));
        Assert.DoesNotContain("zsBtn", row);
        Assert.Contains("jlBtn", row);
        // the search finds Borin
        screen = After(screen, "recommendItem");
        screen = After(screen, "nameLb  \"[FFCC66]Borin[-]\"");
        // the dice achievements: the reachable one claimed, its coins
        screen = After(screen, "[FFCC66]Win 5 rounds[-]  [EAE0B5]5/5[-]  [61EA17]可领取[-]");
        screen = After(screen, "goodName  \"Coin\"");
        screen = After(screen, "goodVal  \"2000\"");
        // Ayla's line-up, then the fight against it: her heroes on the field, no result yet after 3 seconds
        screen = After(screen, "nameLb  \"[FFDE00]Ayla[-]\"");
        // Levels 18 and 16 are the heroes of Ayla's line-up, in that order.
        screen = After(screen, "levelLabel  \"[FFFFFF]18\"");
        screen = After(screen, "levelLabel  \"[FFFFFF]16\"");
        screen = After(screen, "scene PVP01");
        // Nothing before the 60-second wait's marker may hold a result. A result showing at 3
        // seconds would mean the fight ended too early.
        Assert.DoesNotContain("arenaFightResult", screen.Substring(0, screen.IndexOf("1_2_0")));
        screen = After(screen, "1_2_0");
        After(screen, "arenaFightResult");
    }

    [Fact]
    public void AFriendGetsTwoGiftsADiceRoundAndTheRemoval()
    {
        string screen = InTown(
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_38",
            "click gameUI/friendPanel/listView/scrollView/grid/friendItem/jlBtn",
            "click gameUI/friendInterflowPanel/giftBtn",
            "click gameUI/friendGiftPanel/giveGrid/giveItem/btn",
            "click gameUI/friendGiftPanel/giveGrid/giveItem#2/btn",
            "show",
            "click gameUI/friendGiftPanel/getBtn",
            "show",
            "click gameUI/friendGiftPanel/closeBtn",
            "click gameUI/friendInterflowPanel/throwBtn",
            "click gameUI/friendThrowPanel/throwBtn",
            "show",
            "click gameUI/tipsUI/btnok",
            "click gameUI/friendThrowPanel/closeBtn",
            "click gameUI/friendInterflowPanel/jjBtn",
            "show",
            "click gameUI/friendJjPanel/okBtn",
            "show");
        // each gift given leaves one less of its thing
        screen = After(screen, "numLbl  \"4\"");
        screen = After(screen, "nameLb  \"[FFCC66]Thing 1[-]\"");
        screen = After(screen, "numLbl  \"2\"");
        screen = After(screen, "nameLb  \"[FFCC66]Thing 2[-]\"");
        // the gifts received: a thing, then stamina
        screen = After(screen, "effectLb  \"[EAE0B5]好友度增加了 [-][61EA17]10[-]\"");
        // The stamina gift is the second received, so it must follow the friendship line.
        screen = After(screen, "detailLb  \"[EAE0B5]向你赠送了[-][FFCC66]2体力[-]\"");
        // the dice: 5 against 3 won, the day's count and the reward
        screen = After(screen, "myPointLbl  \"[FFDE00]5[-]\"");
        screen = After(screen, "resultLbl  \"[61EA17]胜利[-]\"");
        // Two throws are left today after this one.
        screen = After(screen, "timesLbl  \"[EAE0B5]今日可掷[-]2\"");
        screen = After(screen, "goodVal  \"1000\"");
        // confirmed, the removal closes the friend's panels
        screen = After(screen, "infoLb  \"[EAE0B5]你确定和[-][61EA17]Ayla[-][EAE0B5] 绝交吗?[-]");
        // The checks after this run on the screen past GlobalStaticObject, which is the last show.
        screen = After(screen, "GlobalStaticObject");
        Assert.DoesNotContain("friendInterflowPanel", screen);
        Assert.DoesNotContain("friendJjPanel", screen);
    }

    [Fact]
    public void ActivityRewardsAreClaimed()
    {
        string screen = InTown(
            "click gameUI/townUI/dailyActivityBtn",
            "click gameUI/dailyActivity/nextDay/btnGo",
            "show",
            "click gameUI/tipsUI/btnok",
            "click gameUI/dailyActivity/closeBtn",
            "click gameUI/townUI/cbActivityBtn",
            "click gameUI/CBActivity/rewardPanel/scrollView/grid/rankItem(Clone)/btnGo",
            "click gameUI/tipsUI/btnok",
            "show",
            "click gameUI/CBActivity/closeBtn",
            "click gameUI/townUI/activityBtn",
            "click gameUI/activity/commonPanel/scrollView/sevenGrid/sevenItem(Clone)#2/btnGo",
            "click gameUI/tipsUI/btnok",
            "show",
            "click gameUI/activity/closeBtn",
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_70",
            "click gameUI/FCactivity/scrollView/grid/item/getBtn",
            "show",
            "click gameUI/FCactivity/closeBtn",
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_74",
            "click gameUI/thoseYear/scrollView/grid/yearItem#2/leftBg",
            "show",
            "click gameUI/messageBox/btnok",
            "click gameUI/thoseYear/scrollView/grid/yearItem/leftBg",
            "show");
        // next-day login: its coins
        screen = After(screen, "countLbl  \"金币[61ea18]5000[-]\"");
        screen = After(screen, "goodName  \"Coin\"");
        screen = After(screen, "goodVal  \"5000\"");
        // the limited event's first task claimed, the second not reached
        screen = After(screen, "nameLbl  \"Log in today\"");
        screen = After(screen, "tipLbl  \"[19e315]已领取[-]\"");
        // Red 4 of 10: the second task's progress is below its target, so it stays unclaimed.
        screen = After(screen, "numLbl  \"[ec0b0b]4[-][ffde00]/10[-]\"");
        // seven-day login: days 1 and 2 taken, day 3 to come
        screen = After(screen, "goodVal  \"2000\"");
        screen = After(screen, "tipLbl  \"[1ae516]已领取[-]\"");
        // The day-3 row must still wait for its day after days 1 and 2.
        screen = After(screen, "tipLbl  \"[fdecbe]第3天领取[-]\"");
        // welfare: the reached level's diamonds taken
        screen = After(screen, "stateLb  \"[61EA17]已领取\"");
        // Only the reached level is taken; the next stays unmet.
        screen = After(screen, "stateLb  \"[DA9659]不满足\"");
        // those years: the second year's gift refused, it has not started
        screen = After(screen, "contentLbl  \"[EAE0B5]This year has not started yet[-]\"");
        // the first year's left gift taken
        screen = After(screen, "leftBg  sprite thoseYear3");
        After(screen, "leftNameLb  \"[EAE0B5]Gift Boxx1\"");
    }

    [Fact]
    public void TheRankListsShowEachBoard()
    {
        string screen = InTown(
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_94",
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
        // The own mark and the player's level prefix its own messages.
        screen = After(screen, "nameLbl  \"(自己)[ffde00]Player  30级[-]\"");
        screen = After(screen, "contentLbl  \"Hello town\"");
        // the input emptied and the wait before the next message counting down
        screen = After(screen, "input  input \"\"");
        // Anchored to the start: the label, the send button and the countdown must follow the
        // emptied input directly. Any number of seconds matches, since the count depends on the
        // time passed.
        Assert.Matches("^  \\[type gameUI/chatPanel/input \\.\\.\\.\\]\\s+label  \"\"\\s+sendBtn  \\[click gameUI/chatPanel/sendBtn\\]\\s+Label  \"\\d+s\"", screen);
    }

    [Fact]
    public void OtherPlayersMessagesShowInTheirChannels()
    {
        string screen = InTown(
            "click gameUI/townUI/chatBtn",
            "click gameUI/chatPanel/sendBtn",
            "show",
            "click gameUI/chatPanel/guildBtn",
            "show",
            "click gameUI/chatPanel/privateBtn",
            "type gameUI/chatPanel/input Hi",
            "click gameUI/chatPanel/sendBtn",
            "show");
        // Checked over every show: messages for another guild or another player never appear.
        Assert.DoesNotContain("Another guild's word", screen);
        Assert.DoesNotContain("A word for Borin", screen);
        // the world's, and nothing sent for an empty message
        string world = screen.Substring(0, screen.IndexOf("GlobalStaticObject"));
        After(world, "contentLbl  \"Anyone for the tower?\"");
        After(world, "Label  \"发送\"");
        // The empty send posted nothing of the player's own.
        Assert.DoesNotContain("自己", world);
        // the guild's, then the private one to the player; a private message needs its addressee
        screen = After(screen, "contentLbl  \"The guild meets at nine\"");
        screen = After(screen, "nameLbl  \"[ffde00]Ayla  28级[-]\"");
        screen = After(screen, "contentLbl  \"Thanks for the gift\"");
        // Sending "Hi" with no player chosen only gives this notice.
        After(screen, "contentLbl  \"请先选择私聊的玩家\"");
    }
}
