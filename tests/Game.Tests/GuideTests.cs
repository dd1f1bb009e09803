using System.Linq;
using Xunit;
using static HostSession;

// The new player's guide: it starts after the naming and goes on only by a tap on its target.
public class GuideTests
{
    [Fact]
    public void AfterTheNamingTheGuideGoesOnByATapOnItsTarget()
    {
        string screen = PlayWithState("tests/Game.Tests/states/prologue.json", ToTown.Concat(new[] {
            "wait 5",
            "click gameUI/BattleUI/StoryText(Clone)",
            "type gameUI/changeName/nameLbl Rowan",
            "click gameUI/changeName/okBtn",
            "click gameUI/townUI/moveGo/grid/fun_3",
            "show",
            "click gameUI/guideTalkPanel/talkBg",
            "show" }).ToArray());
        // guide 1's talk; the tap on the heroes' button was held back
        screen = After(screen, "talkLbl  \"[EAE0B5]我的勇士");
        Assert.DoesNotContain("heroListPanel", screen);
        // the tap on the talk: the talk is gone, the guide waits for its next target
        screen = After(screen, "gameUI\n");
        Assert.DoesNotContain("guideTalkPanel", screen);
        Assert.Contains("  Guide\n", screen);
    }
}
