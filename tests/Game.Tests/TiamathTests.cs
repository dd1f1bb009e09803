/*
 * Plays Tiamath's monster hunt from the town. It checks three monster cards in order, each with
 * its star sprite and rewards, wins two hunts and reads each reward panel. It then replays from a
 * saved state file whose player has no tries left. Checks chain After calls, so each expected
 * string must appear after the previous one.
 */
using System.Linq;
using Xunit;
using static HostSession;

// Tiamath's monster hunt: three monsters with their stars and rewards, two hunted and won, and a player with no tries left.
public class TiamathTests
{
    [Fact]
    public void TwoMonstersAreHuntedAndAHuntWithNoTriesLeftIsRefused()
    {
        string screen = InTown(
            "click townObjs/model/temple",
            "show",
            "click gameUI/Tiamath/item1",
            "click gameUI/DeployPanel/tableView/heroTable/item0",
            "click gameUI/DeployPanel/enterBattleBtn",
            "wait 60",
            "show",
            "click gameUI/fightWinThing/uiBg",
            "click townObjs/model/temple",
            "click gameUI/Tiamath/item2",
            "click gameUI/DeployPanel/enterBattleBtn",
            "wait 60",
            "show");
        screen = After(screen, "nameLbl  \"Young Wyrm\"");
        // The first card is the text up to the first item2. If item2 is missing, IndexOf returns
        // -1 and Substring throws.
        string card = screen.Substring(0, screen.IndexOf("item2"));
        // The first monster has one star: xing1 but no xing2.
        Assert.Contains("xing1", card);
        Assert.DoesNotContain("xing2", card);
        screen = After(screen, "goodName  \"Thing 1\"");
        screen = After(screen, "goodName  \"Beast soul gem\"");
        screen = After(screen, "nameLbl  \"Fierce Golem\"");
        screen = After(screen, "xing2");
        screen = After(screen, "nameLbl  \"Elder Titan\"");
        screen = After(screen, "xing3");
        // each hunt won with the gem and its star's reward
        screen = After(screen, "scene battle_huodong0");
        screen = After(screen, "fightWinThing");
        screen = After(screen, "nameLb  \"[2DABFF]Beast soul gem\"");
        screen = After(screen, "nameLb  \"[E8E8E8]Thing 1\"");
        screen = After(screen, "scene battle_huodong0");
        screen = After(screen, "fightWinThing");
        After(screen, "nameLb  \"[E8E8E8]Thing 2\"");

        // This second session starts from the saved JSON state. It runs ToTown's commands and then
        // opens the temple's first monster.
        screen = PlayWithState("tests/Game.Tests/states/tiamathNoTries.json",
            ToTown.Concat(new[] { "click townObjs/model/temple", "click gameUI/Tiamath/item1", "show" }).ToArray());
        // With 0 tries left, selecting a monster shows the "剩余次数不足" (not enough tries left)
        // message.
        screen = After(screen, "remainNumLbl  \"0\"");
        After(screen, "contentLbl  \"剩余次数不足\"");
    }
}
