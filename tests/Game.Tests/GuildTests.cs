/*
 * Drives the guild screens through HostSession: each test starts in town, taps the guild building
 * into the gonghui scene and then the panels of the guild's buildings, dumps the screen with show
 * and checks the dump. Each After is given what the one before it returned, so the expected lines
 * are looked for in the order the test lists them. The first After mostly skips ahead to the scene
 * or panel under test.
 */
using Xunit;
using static HostSession;

// The guild: from the town's guild building into the guild scene, its buildings' panels, and back to town.
public class GuildTests
{
    [Fact]
    public void TheGuildBuildingOpensTheGuildSceneWithThePlayersGuild()
    {
        // the info building's panel: the guild's name, its leader, 2 of 20 members and its
        // description.
        string screen = After(InTown("click townObjs/model/guild", "click guildObjs/model/info", "show"), "scene gonghui");
        screen = After(screen, "nameLabel  \"Guild 1\"");
        screen = After(screen, "guildOwnerLabel  \"[EAE0B5]公会会长 :  [-]Player\"");
        screen = After(screen, "memberNumLabel  \"[EAE0B5]公会成员: [61EA17]2[-][-]/20\"");
        After(screen, "guildDes  \"Guild 1 welcomes all\"");
    }

    [Fact]
    public void TheMemberListShowsTheMembersByDutyWithWorshipForOthers()
    {
        // the leader comes first with the level1 duty sprite; the other member has the
        // plain-member label and a worship button.
        string screen = After(InTown("click townObjs/model/guild", "click guildObjs/model/members", "show"), "MemberListPanel");
        screen = After(screen, "nameLabel  \"Player\"");
        screen = After(screen, "dutySp  sprite level1");
        screen = After(screen, "nameLabel  \"Member 2\"");
        screen = After(screen, "ptLabel  \"普通成员\"");
        After(screen, "Label  \"膜拜\"");
    }

    [Fact]
    public void TheLogShowsWhoJoined()
    {
        // the log line of the member's joining, with its colour tags.
        string screen = After(InTown("click townObjs/model/guild", "click guildObjs/model/log", "show"), "guildLog");
        After(screen, "[61EA17]Member 2[-]    [EAE0B5] 加入公会[-] \"");
    }

    [Fact]
    public void TheShopBuysWithGuildContribution()
    {
        // the first After lands on the 500 contribution shown before the purchase.
        string screen = After(InTown(
            "click townObjs/model/guild",
            "click guildObjs/model/shop",
            "click gameUI/GuildShop/scrollView/table/shopItem(Clone)/buybtn",
            "show",
            "click gameUI/shopBuyTipsUI/okBtn",
            "show"), "moneyCountLbl  \"500\"");
        screen = After(screen, "shopBuyTipsUI");
        screen = After(screen, "nameLbl  \"[FFCC66]Thing 1\"");
        // after the purchase tip is confirmed the count reads 400: Thing 1 cost 100 contribution.
        After(screen, "moneyCountLbl  \"400\"");
    }

    [Fact]
    public void TheReturnButtonLeavesTheGuildForTheTown()
    {
        // from gonghui the return button leads to town, where the guild building can be tapped
        // again.
        string screen = After(InTown("click townObjs/model/guild", "click gameUI/mainUi/returnBtn", "show"), "scene gonghui");
        screen = After(screen, "scene town");
        After(screen, "guild  [click townObjs/model/guild]");
    }

    [Fact]
    public void AfterQuittingTheGuildListOffersGuildsToJoin()
    {
        // quitting from the info panel and confirming it leaves the create-or-join panel; join
        // lists the guilds with their level limits, and the first of them is joined.
        string screen = After(InTown(
            "click townObjs/model/guild",
            "click guildObjs/model/info",
            "click gameUI/guildInfoPanel/quitBtn",
            "click gameUI/guildQuitPanel/quitBtn",
            "click gameUI/guildCrateJoinPanel/joinBtn",
            "show",
            "click gameUI/findGuildPanel/ScrollView/grid/guildItem/itemBtn",
            "click guildObjs/model/info",
            "show"), "guildCrateJoinPanel");
        screen = After(screen, "nameLabel  \"Guild 2\"");
        screen = After(screen, "levelLimit  \"无限制\"");
        screen = After(screen, "nameLabel  \"Guild 3\"");
        screen = After(screen, "levelLimit  \"等级不低于10\"");
        // the join toast names Guild 2, and the info panel then shows that guild's own leader.
        screen = After(screen, "toast  \"[FFDE00]恭喜加入公会 ： Guild 2[-]\"");
        After(screen, "guildOwnerLabel  \"[EAE0B5]公会会长 :  [-]Owner 2\"");
    }

    [Fact]
    public void AfterQuittingAGuildIsCreatedUnderTheTypedName()
    {
        // the 500 coins are checked first, then the confirmation of the founding, then the new
        // guild under the typed name.
        string screen = After(InTown(
            "click townObjs/model/guild",
            "click guildObjs/model/info",
            "click gameUI/guildInfoPanel/quitBtn",
            "click gameUI/guildQuitPanel/quitBtn",
            "click gameUI/guildCrateJoinPanel/crateBtn",
            "type gameUI/guildCratePanel/NameInput Lions",
            "click gameUI/guildCratePanel/createBtnLabel",
            "show",
            "click gameUI/messageBox/btnok",
            "click guildObjs/model/info",
            "show"), "CoinLabel  \"500\"");
        screen = After(screen, "contentLbl  \"确定建立公会？\"");
        After(screen, "nameLabel  \"Lions\"");
    }

    [Fact]
    public void WorshippingAMemberCountsTheWorshipOfTheDay()
    {
        // the tap on mobai1Btn for a member brings the toast of 10 stamina gained.
        string screen = After(InTown(
            "click townObjs/model/guild",
            "click guildObjs/model/members",
            "click gameUI/MemberListPanel/ScrollView/grid/memberItem#2/itemBtn",
            "click gameUI/mobai/mobai1Btn",
            "show"), "toast  \"[FFDE00]膜拜获得10点体力[-]\"");
        // one of the day's two worships is used, and the free worship award reads 10 stamina.
        screen = After(screen, "mobaiCount  \"[EAE0B5]膜拜次数:[61EA17]1[-]/2\"");
        After(screen, "FreeWorshipAward  \"[EAE0B5]获得[61ea17]10[-]点体力[-]\"");
    }

    [Fact]
    public void TheManagementApprovesAJoinRequestAndEditsTheNotice()
    {
        // the request list shows Applicant 7, who applied three hours ago; approving raises the
        // members from 2 to 3 of 20.
        string screen = After(InTown(
            "click townObjs/model/guild",
            "click guildObjs/model/manager",
            "click gameUI/guildManager/btn_rhsq",
            "show",
            "click gameUI/ReqJoinListPanel/ScrollView/grid/reqItem/AgreeBtn",
            "click gameUI/ReqJoinListPanel/closeBtn",
            "click gameUI/guildManager/btn_xggg",
            "type gameUI/changeDes/NoticeInput Welcome to Guild 1",
            "click gameUI/changeDes/changeBtn",
            "click gameUI/guildManager/closeBtn",
            "click guildObjs/model/info",
            "show"), "nameLabel  \"Applicant 7\"");
        screen = After(screen, "DotimeLabel  \"[DA9659]3小时前[-]\"");
        screen = After(screen, "memberNumLabel  \"[EAE0B5]公会成员: [61EA17]3[-][-]/20\"");
        // the notice typed in changeDes becomes the description on the info panel.
        After(screen, "guildDes  \"Welcome to Guild 1\"");
    }

    [Fact]
    public void TheRaffleDrawsTheServersRewardForContribution()
    {
        // the raffle is given 8 seconds to run; it leaves 490 contribution and shows Thing 2 with
        // a claim button.
        string screen = After(InTown(
            "click townObjs/model/guild",
            "click guildObjs/model/raffle",
            "click gameUI/guildRaffle/panel1/raffleBtn",
            "wait 8",
            "show"), "guildRaffle");
        screen = After(screen, "syGongxian  \"[FFDE00]剩余贡献: 490\"");
        screen = After(screen, "goodName  \"Thing 2\"");
        After(screen, "Label  \"领取奖励\"");
    }

    [Fact]
    public void TheKingShieldShowsItsLevelAndPaysATaskReward()
    {
        // the base info reads King shield 1 at 40/100 experience and 1 of 3 sacrifices; the first
        // task's reward, confirmed, brings it to 60/100.
        string screen = After(InTown(
            "click townObjs/model/guild",
            "click guildObjs/model/kingShield",
            "show",
            "click gameUI/kingShieldPanel/tabs/kingTask",
            "click gameUI/kingShieldPanel/panel3/ScrollView/table/taskItem/TaskBtn",
            "click gameUI/messageBox/btnok",
            "click gameUI/kingShieldPanel/tabs/baseInfo",
            "show"), "levelLabel  \"King shield 1\"");
        screen = After(screen, "expLabel  \"[EAE0B5]40/100\"");
        screen = After(screen, "Label  \"献祭荣誉 1/3\"");
        After(screen, "expLabel  \"[EAE0B5]60/100\"");
    }

    [Fact]
    public void TheLeaderPromotesAMemberToViceLeader()
    {
        // the member management panel opens the change panel for a member; the change gives the
        // level3 sprite, and the button then offers to demote.
        string screen = After(InTown(
            "click townObjs/model/guild",
            "click guildObjs/model/manager",
            "click gameUI/guildManager/btn_cygl",
            "click gameUI/memberManagerPanel/ScrollView/grid/memberItem#2",
            "click gameUI/changeMember/changeBtn",
            "show"), "changeMember");
        screen = After(screen, "nameLabel  \"[FFDE00]Member 2\"");
        screen = After(screen, "LevelBg  sprite level3");
        After(screen, "Label  \"降为普通\"");
    }

    [Fact]
    public void TheLeaderRenamesTheGuild()
    {
        // renaming asks to confirm spending 2000 diamonds, then reports success, and the info
        // panel shows the typed name.
        string screen = After(InTown(
            "click townObjs/model/guild",
            "click guildObjs/model/manager",
            "click gameUI/guildManager/btn_ggmc",
            "type gameUI/chandGuildName/nameLabel Lions",
            "click gameUI/chandGuildName/changeBtn",
            "show",
            "click gameUI/messageBox/btnok",
            "show",
            "click gameUI/messageBox/btnok",
            "click gameUI/chandGuildName/closeBtn",
            "click gameUI/guildManager/closeBtn",
            "click guildObjs/model/info",
            "show"), "contentLbl  \"确定花费2000钻石更换公会名字吗？\"");
        screen = After(screen, "contentLbl  \"修改成功！\"");
        After(screen, "nameLabel  \"Lions\"");
    }

    [Fact]
    public void DissolvingTheGuildLeadsToCreateOrJoin()
    {
        // dissolving, once confirmed, stays in gonghui, with the create-or-join panel in place of
        // the management panel.
        string screen = After(InTown(
            "click townObjs/model/guild",
            "click guildObjs/model/manager",
            "click gameUI/guildManager/btn_jsgh",
            "click gameUI/freeGuild/freeGuildBtn",
            "click gameUI/messageBox/btnok",
            "show"), "scene gonghui");
        screen = After(screen, "guildCrateJoinPanel");
        // the management panel must not appear anywhere after the create-or-join panel.
        Assert.DoesNotContain("guildManager", screen);
        After(screen, "joinBtn  [click gameUI/guildCrateJoinPanel/joinBtn]");
    }

    [Fact]
    public void ASacrificeRaisesTheKingShield()
    {
        // one sacrifice from the shield's alert: 70/100 experience and 2 of 3 sacrifices, against
        // the 40/100 and 1/3 that the test above reads first, and a message with the experience
        // and coins received.
        string screen = After(InTown(
            "click townObjs/model/guild",
            "click guildObjs/model/kingShield",
            "click gameUI/kingShieldPanel/panel1/levelUpBtn",
            "click gameUI/shieldBuyalert/grid/buyItem",
            "show"), "expLabel  \"[EAE0B5]70/100\"");
        screen = After(screen, "Label  \"献祭荣誉 2/3\"");
        After(screen, "contentLbl  \"恭喜您获得\\nExperience100  Coin50\"");
    }

    [Fact]
    public void ASacrificeTaskTakesAChosenThing()
    {
        // the second task's button with no thing chosen asks for a thing to sacrifice; once a
        // thing is chosen from its reward slot, the same button goes through and the task offers
        // its reward.
        string screen = After(InTown(
            "click townObjs/model/guild",
            "click guildObjs/model/kingShield",
            "click gameUI/kingShieldPanel/tabs/kingTask",
            "click gameUI/kingShieldPanel/panel3/ScrollView/table/taskItem#2/TaskBtn",
            "show",
            "click gameUI/messageBox/btnok",
            "click gameUI/kingShieldPanel/panel3/ScrollView/table/taskItem#2/RewardItem",
            "click gameUI/kingShieldChooseThing/table/rewardItem#2",
            "click gameUI/kingShieldPanel/panel3/ScrollView/table/taskItem#2/TaskBtn",
            "show"), "contentLbl  \"请添加一个要祭献物品！\"");
        screen = After(screen, "TaskTitle  \"[FFDE00]Shield task 2[-]\"");
        After(screen, "Label  \"领取奖励\"");
    }
}
