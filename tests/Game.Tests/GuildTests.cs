using Xunit;
using static HostSession;

// The guild: from the town's guild building into the guild scene, its buildings' panels, and back to town.
public class GuildTests
{
    [Fact]
    public void TheGuildBuildingOpensTheGuildSceneWithThePlayersGuild()
    {
        string screen = After(InTown("click townObjs/model/guild", "click guildObjs/model/info", "show"), "scene gonghui");
        screen = After(screen, "nameLabel  \"Guild 1\"");
        screen = After(screen, "guildOwnerLabel  \"[EAE0B5]公会会长 :  [-]Player\"");
        screen = After(screen, "memberNumLabel  \"[EAE0B5]公会成员: [61EA17]2[-][-]/20\"");
        After(screen, "guildDes  \"Guild 1 welcomes all\"");
    }

    [Fact]
    public void TheMemberListShowsTheMembersByDutyWithWorshipForOthers()
    {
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
        string screen = After(InTown("click townObjs/model/guild", "click guildObjs/model/log", "show"), "guildLog");
        After(screen, "[61EA17]Member 2[-]    [EAE0B5] 加入公会[-] \"");
    }

    [Fact]
    public void TheShopBuysWithGuildContribution()
    {
        string screen = After(InTown(
            "click townObjs/model/guild",
            "click guildObjs/model/shop",
            "click gameUI/GuildShop/scrollView/table/shopItem(Clone)/buybtn",
            "show",
            "click gameUI/shopBuyTipsUI/okBtn",
            "show"), "moneyCountLbl  \"500\"");
        screen = After(screen, "shopBuyTipsUI");
        screen = After(screen, "nameLbl  \"[FFCC66]Thing 1\"");
        After(screen, "moneyCountLbl  \"400\"");
    }

    [Fact]
    public void TheReturnButtonLeavesTheGuildForTheTown()
    {
        string screen = After(InTown("click townObjs/model/guild", "click gameUI/mainUi/returnBtn", "show"), "scene gonghui");
        screen = After(screen, "scene town");
        After(screen, "guild  [click townObjs/model/guild]");
    }
}
