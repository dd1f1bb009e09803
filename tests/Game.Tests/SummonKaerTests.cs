using Xunit;
using static HostSession;

// The pub's summon and the kaer, from the town's buildings and back.
public class SummonKaerTests
{
    [Fact]
    public void FreeSummonShowsTheHeroThenThePubAgainThenTheTown()
    {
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
        screen = After(After(screen, "scene zhaohuan"), "pubPanel");
        screen = After(screen, "againLb  \"[FFFFFF]再召[61EA17]10[-]次后");
        // the summon's answer: the hero, its name and one star per star
        screen = After(screen, "getHeroInfo");
        screen = After(screen, "nameLabel  \"[E8E8E8]Hero 3\"");
        screen = After(screen, "star_45_45");
        // back at the pub, the summoned card under the buttons
        screen = After(screen, "skipSprite  [click gameUI/pubPanel/skipSprite]");
        screen = After(screen, "heroType  sprite headType3");
        After(screen, "scene town");
    }

    [Fact]
    public void KaerLevelUpShowsTheNextLevelAndItsEquipment()
    {
        string screen = InTown(
            "click townObjs/model/kaer",
            "show",
            "click gameUI/kaerPanel/kaerLevelUpView/upLevelBtn",
            "show",
            "click gameUI/kaerPanel/3equipBtn",
            "show",
            "click gameUI/mainUi/returnBtn",
            "show");
        screen = After(screen, "scene zhaohuanshi");
        screen = After(screen, "[FFDE00]级 1[-][-]\"");
        screen = After(screen, "energyLb  \"[EAE0B5][61EA17]10[-]/5\"");
        screen = After(screen, "rateLb  \"成功率100%\"");
        // the server's level-up answer: level 2 and its cost
        screen = After(screen, "[FFDE00]级 2[-][-]\"");
        screen = After(screen, "energyLb  \"[EAE0B5][61EA17]10[-]/8\"");
        // the equipment: both pieces, the first one's name and properties
        screen = After(screen, "kaerEquipItem  [click gameUI/kaerPanel/kaerEquipView/equipGrid/kaerEquipItem#2]");
        screen = After(screen, "nameLb  \"[E8E8E8]Kaer Equip 1\"");
        screen = After(screen, "introduce  \"[FFFFFF]对己方Scope 1[-]\\n[EAE0B5]Prop 1[-]: [FFDE00]10[-]");
        After(screen, "scene town");
    }
}
