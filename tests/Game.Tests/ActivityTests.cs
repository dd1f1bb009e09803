/*
 * Drives the game through HostSession's script commands (click a UI path, show, wait) and then
 * walks the text of the shown screens with After. Each After call's result is passed to the next
 * one, so the expected lines are looked for in the order written. A few steps instead cut the
 * screen with Substring up to a marker and check only that slice with Assert.Contains,
 * DoesNotContain or a regex. Both the command lists and the assertions depend on the exact path
 * strings and label formats, including the doubled space between a label's name and its value.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static HostSession;

// The events hub, the wealth rank's rewards, first recharge, the notice's activities, the lucky bottle, VIP and the golden hand, the meal row and the Tiamath and swamp shops' timers.
public class ActivityTests
{
    [Fact]
    public void AnEventIsBoughtAnotherClaimedAndTheMonthCardAsksForARecharge()
    {
        string screen = InTown(
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_67",
            "click gameUI/wonderfulActivePanel/buyBtn",
            "show",
            "click gameUI/wonderfulActivePanel/tabs/bookTab",
            "click gameUI/wonderfulActivePanel/getBtn",
            "show",
            "click gameUI/tipsUI/btnok",
            "click gameUI/wonderfulActivePanel/tabs/cardTab",
            "click gameUI/wonderfulActivePanel/buyBtn",
            "show");
        // the golden hand bought: no refusal
        screen = After(screen, "titleLbl  \"[FFDE00]Golden hand\"");
        // The slice runs from the golden hand's title to the book's description, so a messageBox
        // counts only if it shows right after the buy; if the description is absent, IndexOf gives
        // -1 and Substring throws.
        Assert.DoesNotContain("messageBox", screen.Substring(0, screen.IndexOf("descLbl  \"[EAE0B5]A book")));
        // the magic book's claim and its rewards
        screen = After(screen, "priceLbl  \"500\"");
        screen = After(screen, "getBtn");
        screen = After(screen, "goodName  \"Coin\"");
        screen = After(screen, "goodVal  \"20000\"");
        screen = After(screen, "goodName  \"Gift Box\"");
        // the month card's buy refused: the way to the recharge
        screen = After(screen, "titleLbl  \"[FFDE00]Month card\"");
        // In C# the "\\n" is a backslash followed by n, so the dump is expected to show the escape
        // rather than a real line break.
        screen = After(screen, "contentLbl  \"[ff0000]The month card is bought with a recharge\\n是否前往充值[-]\"");
        After(screen, "okBtnLbl  \"充值\"");
    }

    [Fact]
    public void TheWealthRankShowsTheRewardOfEachRank()
    {
        string screen = InTown(
            "click gameUI/townUI/activityBtn",
            "click gameUI/activity/left/scrollView/grid/fun_50",
            "click gameUI/activity/commonPanel/ViewRewardBtn",
            "show");
        // the players ranked, and no label of another tab on the panel
        screen = After(screen, "nameLbl  \"战队名称\"");
        screen = After(screen, "seqLbl  \"第1名\"");
        screen = After(screen, "nameLbl  \"Rowan\"");
        screen = After(screen, "countlbl  \"152000\"");
        screen = After(screen, "seqLbl  \"第2名\"");
        screen = After(screen, "nameLbl  \"Mira\"");
        // Only the ranked players' part, up to the first "RewardRank", is searched, and any one of
        // the three alternatives matching fails the test.
        Assert.DoesNotMatch("领取|竞技场|sevenRec", screen.Substring(0, screen.IndexOf("RewardRank")));
        screen = After(screen, "rankreward  \"排行奖励\"");
        screen = After(screen, "seqLbl  \"第1名\"");
        screen = After(screen, "descLbl  \"Beast soul gem*3.\"");
        screen = After(screen, "seqLbl  \"第2名\"");
        After(screen, "descLbl  \"Ancient scroll*2.\"");
    }

    [Fact]
    public void TheNoticeShowsAnActivityAndFirstRechargeItsRewardsUnpaid()
    {
        // The notice command comes before ToTown, so its activity is shown before the town scene,
        // which is why its detail is checked ahead of "scene town".
        string screen = Play(new[] { "click noticePanel/activeBtn", "show" }.Concat(ToTown).Concat(new[]
        {
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_52",
            "show",
            "click gameUI/firstRecharge/getBtn",
            "click gameUI/rechargePanel/scrollView/grid/rechargeItem(Clone)#2",
            "click gameUI/rechargePanel/SelectPayChannelPage/GooglePayButton",
            "show",
        }).ToArray());
        screen = After(screen, "detailLb  \"[EAE0B5]Battles give double coins this week.\"");
        screen = After(screen, "scene town");
        screen = After(screen, "nameLb  \"[E8E8E8]Diamonds\"");
        screen = After(screen, "num  \"[FFFFFF]200\"");
        screen = After(screen, "nameLb  \"[ACFD22]Gift Box\"");
        screen = After(screen, "num  \"[FFFFFF]2\"");
        // not paid: the button still leads to a recharge, the payment fails
        screen = After(screen, "Label  \"充值\"");
        screen = After(screen, "Label  \"充值\"");
        After(screen, "contentLbl  \"Payment failed\"");
    }

    [Fact]
    public void TwoBottlesShowTheirRewardTips()
    {
        string screen = InTown(
            "click gameUI/townUI/bottleBtn",
            "click gameUI/bottle/bottles/bottle1/tipsBtn",
            "show",
            "click gameUI/BottleTips/backBtn",
            "click gameUI/bottle/bottles/bottle2/tipsBtn",
            "show");
        screen = After(screen, "titleLbl  \"Rare bottle有可能获得的高级物品\"");
        // the top rewards only: the coins are not among them
        string tips = screen.Substring(0, screen.IndexOf("backBtn"));
        Assert.Contains("goodName  \"Beast soul gem\"", tips);
        Assert.Contains("goodVal  \"100\"", tips);
        Assert.DoesNotContain("Coin", tips);
        screen = After(screen, "titleLbl  \"Craftsman bottle有可能获得的高级物品\"");
        screen = After(screen, "goodName  \"Ancient scroll\"");
        After(screen, "goodVal  \"200\"");
    }

    [Fact]
    public void ABottleTheServerRefusesIsTappedAgain()
    {
        // The tap list is concatenated twice, so the same refused bottle is tapped again after its
        // message is dismissed, and the refusal text must appear twice.
        string[] tap = { "click gameUI/bottle/bottles/bottle1/oneBtn", "show", "click gameUI/messageBox/btnok" };
        string screen = PlayWithState("tests/Game.Tests/states/bottlesClosed.json",
            ToTown.Concat(new[] { "click gameUI/townUI/bottleBtn" }).Concat(tap).Concat(tap).ToArray());
        screen = After(screen, "contentLbl  \"[EAE0B5]The bottles are closed today[-]\"");
        After(screen, "contentLbl  \"[EAE0B5]The bottles are closed today[-]\"");
    }

    [Fact]
    public void TheVipPagesGoToTheLast()
    {
        // Thirteen right clicks are shared by both show points: the first two move from VIP1 to
        // VIP3, and with the other thirteen that makes fifteen clicks in all, while VIP1 to VIP15
        // needs only fourteen.
        string[] right = Enumerable.Repeat("click gameUI/vipPanel/page/rightBtn", 13).ToArray();
        string screen = InTown(new[] { "click gameUI/mainUi/head/vipSp" }
            .Concat(right.Take(2)).Concat(new[] { "show" }).Concat(right).Concat(new[] { "show" }).ToArray());
        // two pages on, VIP3's rewards
        screen = After(screen, "vipTitleLbl  \"VIP3特权\"");
        screen = After(screen, "goodName  \"Diamonds\"");
        screen = After(screen, "goodVal  \"200\"");
        // fourteen pages on, the fifteenth click past the end stays
        screen = After(screen, "vipTitleLbl  \"VIP15特权\"");
        screen = After(screen, "descLbl  \"累计充值300000钻石获得以下特权\\n\"");
        screen = After(screen, "goodName  \"Beast soul gem\"");
        screen = After(screen, "goodVal  \"30\"");
        After(screen, "getRewardTipLbl  \"[eadfb4]达到VIP15可以领取[-]\"");
    }

    [Fact]
    public void AtTheTopVipLevelVipAndRechargeShowItFull()
    {
        // One gift buy consists of the button, the confirmation and a show, then dismissing the
        // tips; the list is used once on VIP15 and again after leftBtn on VIP14.
        string[] buy = { "click gameUI/vipPanel/rewards/getRewardBtnGo", "click gameUI/messageBox/btnok", "show", "click gameUI/tipsUI/btnok" };
        string screen = PlayWithState("tests/Game.Tests/states/topVip.json", ToTown.Concat(new[]
        {
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_67",
            "click gameUI/wonderfulActivePanel/getBtn",
            "show",
            "click gameUI/tipsUI/btnok",
            "click gameUI/wonderfulActivePanel/closeBtn",
            "click gameUI/mainUi/head/vipSp",
            "show",
        }).Concat(buy).Concat(new[] { "click gameUI/vipPanel/page/leftBtn" }).Concat(buy).Concat(new[]
        {
            "click gameUI/vipPanel/page/rightBtn",
            "show",
            "click gameUI/vipPanel/page/leftBtn",
            "show",
            "click gameUI/vipPanel/top/rechargeBtn",
            "show",
        }).ToArray());
        // the golden hand bought: its day's coins claimed
        screen = After(screen, "getBtn  [click gameUI/wonderfulActivePanel/getBtn]");
        screen = After(screen, "goodName  \"Coin\"");
        screen = After(screen, "goodVal  \"50000\"");
        screen = After(screen, "maxVipGo  \"[e61612]VIP等级已满[-]\"");
        // the VIP15 gift, then the VIP14 gift bought, each with its page's rewards; then both stay bought
        screen = After(screen, "tipsUI");
        // The "\n *" requires goodVal on the line right after goodName at any indent, and the
        // search stops at the next "townCamera".
        Assert.Matches("goodName  \"Diamonds\"\n *goodVal  \"2000\"", screen.Substring(0, screen.IndexOf("townCamera")));
        screen = After(After(screen, "vipTitleLbl  \"VIP14特权\""), "tipsUI");
        // "(.|\n)*" lets any lines, newlines included, lie between the coin reward and the enchant
        // dust.
        Assert.Matches("goodName  \"Coin\"\n *goodVal  \"1000000\"(.|\n)*goodName  \"Enchant dust\"", screen.Substring(0, screen.IndexOf("townCamera")));
        // The check runs for each title in turn, and each one looks for the bought tip only before
        // the next "townCamera".
        foreach (string vip in new[] { "VIP15", "VIP14" })
        {
            screen = After(screen, "vipTitleLbl  \"" + vip + "特权\"");
            Assert.Contains("getRewardTipLbl  \"[61ea18]已购买[-]\"", screen.Substring(0, screen.IndexOf("townCamera")));
        }
        screen = After(screen, "rechargePanel");
        // A full bar shows the same number on both sides of the slash.
        screen = After(screen, "progressLbl  \"150000/150000\"");
        After(screen, "maxVipTipGo  \"[e61612]VIP等级已满[-]\"");
    }

    [Fact]
    public void TheMealRowIsClaimedInItsHoursOnly()
    {
        // The same three commands run in two sessions, at hour 12 and at hour 9, so one list tests
        // both sides of the hour window.
        string[] claim = { "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_16", "click gameUI/task/panel/ScrollView/Grid/3item/btns/btn", "show" };
        string screen = After(InTownAt(12, claim), "nameLbl  \"Meal-午餐\"");
        screen = After(screen, "getreve  \"已领取\"");
        screen = After(screen, "tipsUI");
        screen = After(screen, "goodName  \"Physical power\"");
        After(screen, "goodVal  \"60\"");
        // at nine the button is greyed and the tap does nothing
        screen = After(InTownAt(9, claim), "explainLbl  \"每天12点-14点领取体力\"");
        screen = After(screen, "Sprite  sprite mainBlackBtn1");
        // Nothing after the greyed button may mention tipsUI, so the tap produced no reward panel.
        Assert.DoesNotContain("tipsUI", screen);
    }

    /// <summary>
    /// Each row gives the town building to open, the button path under gameUI, and the shop panel
    /// whose refreshBtn is clicked.
    /// </summary>
    [Theory]
    [InlineData("temple", "Tiamath/exchangeBtn", "tiamathShop")]
    [InlineData("tavern", "swamp/shopBtn", "swampShop")]
    public void TheShopTimerCountsOnceASecondAfterARefresh(string building, string shopBtn, string shop)
    {
        string screen = InTown(
            "click townObjs/model/" + building,
            "click gameUI/" + shopBtn,
            "click gameUI/" + shop + "/refreshBtn",
            "click gameUI/messageBox/btnok",
            "show",
            "wait 5",
            "show");
        // The pattern escapes the colour tag's brackets and captures hours, minutes and seconds,
        // which TimeSpan turns into whole seconds; for example, 01:59:55 gives 3600+3540+55 =
        // 7195.
        int[] seconds = Regex.Matches(screen, "refreshTimeLbl  \"刷新时间：\\[ffd800\\](\\d+):(\\d+):(\\d+)")
            .Cast<Match>().Select(m => (int)new TimeSpan(int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value)).TotalSeconds).ToArray();
        // There is one timer match per show, before and after the wait.
        Assert.Equal(2, seconds.Length);
        // Five seconds waited should take exactly five off the timer, as in 7195 then 7190.
        Assert.Equal(5, seconds[0] - seconds[1]);
    }
}
