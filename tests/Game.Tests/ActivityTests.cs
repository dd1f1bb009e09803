using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static HostSession;

// The events hub, first recharge, the notice's activities, the lucky bottle, VIP, the meal row and the Tiamath shop's timer.
public class ActivityTests
{
    [Fact]
    public void AnEventIsBoughtAnotherClaimedAndTheMonthCardAsksForARecharge()
    {
        string screen = InTown(
            "click gameUI/townUI/moveGo/grid/fun_67",
            "click gameUI/wonderfulActivePanel/buyBtn",
            "show",
            "click gameUI/wonderfulActivePanel/tabs/bookTab",
            "click gameUI/wonderfulActivePanel/getBtn",
            "show",
            "click gameUI/ShowReward/okBtn",
            "click gameUI/wonderfulActivePanel/tabs/cardTab",
            "click gameUI/wonderfulActivePanel/buyBtn",
            "show");
        // the golden hand bought: no refusal
        screen = After(screen, "titleLbl  \"[FFDE00]Golden hand\"");
        Assert.DoesNotContain("messageBox", screen.Substring(0, screen.IndexOf("descLbl  \"[EAE0B5]A book")));
        // the magic book's claim and its rewards
        screen = After(screen, "priceLbl  \"500\"");
        screen = After(screen, "getBtn");
        screen = After(screen, "goodName  \"Coin\"");
        screen = After(screen, "goodVal  \"20000\"");
        screen = After(screen, "goodName  \"Gift Box\"");
        // the month card's buy refused: the way to the recharge
        screen = After(screen, "titleLbl  \"[FFDE00]Month card\"");
        screen = After(screen, "contentLbl  \"[ff0000]The month card is bought with a recharge\\n是否前往充值[-]\"");
        After(screen, "okBtnLbl  \"充值\"");
    }
}
