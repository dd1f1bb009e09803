/*
 * Drives the town through clicks and screen dumps with HostSession's InTown, then checks the dumps
 * with After. Each After call searches on from the previous match, so the expected texts must
 * appear in this order. The four tests cover a stone shop purchase, a daily task claim, buying
 * coins with diamonds and a refused recharge.
 */
using Xunit;
using static HostSession;

// Shops, tasks and the main bar's money panels, from the town.
public class ShopTaskTests
{
    [Fact]
    public void TheTiamathShopSellsForStonesAndMarksTheGoodSoldOut()
    {
        string screen = InTown(
            "click townObjs/model/temple",
            "click gameUI/Tiamath/exchangeBtn",
            "click gameUI/tiamathShop/scrollView/grid/shopItem(Clone)/buyBtnGo",
            "show",
            "click gameUI/shopBuyTipsUI/okBtn",
            "show");
        screen = After(screen, "shopBuyTipsUI");
        screen = After(screen, "nameLbl  \"[FFCC66]Beast soul gem\"");
        screen = After(screen, "priceLbl  \"200\"");
        // the hall and the shop both show the stones left
        screen = After(screen, "moneyCountLbl  \"300\"");
        screen = After(screen, "stoneCountLbl  \"300\"");
        screen = After(screen, "nameLbl  \"Beast soul gem\"");
        // Cuts the text at the next good's name, so the sold-out and buy-button checks look only
        // at the Beast soul gem's row.
        string good = screen.Substring(0, screen.IndexOf("nameLbl  \"Ancient scroll\""));
        Assert.Contains("sellOutGo", good);
        Assert.DoesNotContain("buyBtnGo", good);
    }

    [Fact]
    public void ADailyTaskRewardIsClaimedAndTheCoinsArrive()
    {
        string screen = InTown(
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_16",
            "show",
            "click gameUI/task/panel/ScrollView/Grid/0item/btns/btn",
            "show");
        screen = After(screen, "nameLbl  \"Win battles\"");
        screen = After(screen, "countLbl  \"[61ea17]3/3[-]\"");
        screen = After(screen, "nameLbl  \"Buy coins\"");
        // the claim answered: the coins on the main bar, the row claimed, the reward panel
        screen = After(screen, "coinLabel  \"[EAE0B5]15万\"");
        screen = After(screen, "nameLbl  \"Win battles\"");
        screen = After(screen, "gotOverGo");
        screen = After(screen, "tipsUI");
        screen = After(screen, "goodName  \"Coin\"");
        screen = After(screen, "goodVal  \"50000\"");
        After(screen, "goodName  \"Thing 1\"");
    }

    [Fact]
    public void ThePlusOfTheCoinsBuysCoinsWithDiamonds()
    {
        string screen = InTown(
            "click gameUI/mainUi/coin/addCoinBtn",
            "show",
            "click gameUI/messageBox/btnok",
            "show");
        screen = After(screen, "contentLbl  \"[EAE0B5]确定花费[61EA17]10[-]钻石\\n购买[61EA17]40000[-]金币\\n[-]\"");
        // the answer's team: fewer diamonds, more coins; then the offer of the next buy
        screen = After(screen, "goldLabel  \"[EAE0B5]4990\"");
        screen = After(screen, "coinLabel  \"[EAE0B5]14万\"");
        // The repeated offer keeps 40000 coins, but its price rises from 10 to 20 diamonds.
        After(screen, "contentLbl  \"[EAE0B5]确定花费[61EA17]20[-]钻石\\n购买[61EA17]40000[-]金币\\n[-]\"");
    }

    [Fact]
    public void ARechargeThePaymentRefusesGrantsNothing()
    {
        string screen = InTown(
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_33",
            "show",
            "click gameUI/rechargePanel/scrollView/grid/rechargeItem(Clone)#2",
            "click gameUI/rechargePanel/SelectPayChannelPage/GooglePayButton",
            "show");
        screen = After(screen, "nameLbl  \"300 Diamonds\"");
        screen = After(screen, "priceLbl  \"30元\"");
        // Diamonds stay at 5000 and the progress stays at 0/90 after the refusal, so nothing was
        // credited.
        screen = After(screen, "goldLabel  \"[EAE0B5]5000\"");
        screen = After(screen, "progressLbl  \"0/90\"");
        // This is the English text of 支付失败, the entry LanguageTests reads through the extension
        // form of _().
        After(screen, "contentLbl  \"Payment failed\"");
    }
}
