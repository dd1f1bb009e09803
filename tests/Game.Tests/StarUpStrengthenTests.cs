using Xunit;
using static HostSession;

// The pub's star-up through the exchange; the kaer's one-key strengthen and an element put down.
public class StarUpStrengthenTests
{
    [Fact]
    public void PubExchangeStarUpEndsOnItsSuccessPopup()
    {
        string screen = InTown(
            "click townObjs/model/pub",
            "click gameUI/pubPanel/exchangeBtn",
            "click gameUI/exChangePanel/thingView/table/pubThingItem",
            "wait 1",
            "click gameUI/exChangePanel/heroView/grid/pubExchangeItem#3/upStarBtn",
            "wait 2",
            "show",
            "click gameUI/UpStarSucessPanel1/BgBtn",
            "show");
        // the server's answer: the hero's second star, its soul jade spent, the button back to exchange
        screen = After(screen, "nameLb  \"[E8E8E8]Hero 3\"");
        screen = After(screen, "exChangeBtn  [click gameUI/exChangePanel/heroView/grid/pubExchangeItem#3/exChangeBtn]\n            Label  \"兑换\"");
        screen = After(screen, "UpStarSucessPanel1");
        screen = After(screen, "leftLb  \"[FFCC66]1.5\\n1.5\\n1.5\"");
        screen = After(screen, "rightLb  \"[61EA17]2\\n2\\n2\"");
        Assert.DoesNotContain("UpStarSucessPanel1", screen);
    }
}
