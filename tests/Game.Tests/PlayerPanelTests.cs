using Xunit;
using static HostSession;

// The player panel opened from the head: avatar, rename, redeem code, log out and the next login; the team level-up popup.
public class PlayerPanelTests
{
    [Fact]
    public void TheAccountButtonsChangeAvatarAndNameRedeemACodeAndLogOut()
    {
        string screen = InTown(
            "click gameUI/mainUi/head/headImg",
            "click gameUI/userInfo/headBtn",
            "click gameUI/headImage/grid/row(Clone)/item(Clone)#3",
            "show",
            "click gameUI/userInfo/headBtn",
            "click gameUI/headImage/grid/row(Clone)/item(Clone)#9",
            "show",
            "click gameUI/userInfo/nameBtn",
            "type gameUI/changeName/nameLbl",
            "click gameUI/changeName/okBtn",
            "show",
            "type gameUI/changeName/nameLbl Rowan",
            "click gameUI/changeName/okBtn",
            "show",
            "click gameUI/userInfo/nameBtn",
            "type gameUI/changeName/nameLbl Ash",
            "click gameUI/changeName/okBtn",
            "show",
            "click gameUI/messageBox/btnok",
            "show",
            "click gameUI/userInfo/codeBtn",
            "click gameUI/redeemCode/okBtn",
            "show",
            "click gameUI/messageBox/btnok",
            "type gameUI/redeemCode/input GIFT2026",
            "click gameUI/redeemCode/okBtn",
            "show",
            "click gameUI/AwardShowView/okBtn",
            "click gameUI/userInfo/logoutBtn",
            "show",
            "click loginUI/login/loginBtn",
            "click gameUI/systemMsg/btn",
            "click loginUI/loginUI2/buttomBtnGo/startBtn",
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_3",
            "show");
        // the avatars 4, then 19, on the head and on the panel
        screen = After(screen, "headImg  [click gameUI/mainUi/head/headImg]  texture 4");
        // The panel's own head image follows the main bar's head.
        screen = After(screen, "headImg  texture 4");
        screen = After(screen, "headImg  [click gameUI/mainUi/head/headImg]  texture 19");
        // an empty name is not sent: the panel stays
        screen = After(screen, "nameLbl  input \"\"");
        // the first rename is free, the second asks for diamonds
        screen = After(screen, "nameLbl  \"[FFCC66]Rowan[-]\"");
        // The second rename asks 100 diamonds; the first asked nothing.
        screen = After(screen, "contentLbl  \"确定花费100钻石更改昵称？\"");
        screen = After(screen, "nameLbl  \"[FFCC66]Ash[-]\"");
        // an empty code is refused by the server; a code's reward
        screen = After(screen, "contentLbl  \"[EAE0B5]The code is not valid[-]\"");
        screen = After(screen, "AwardShowView");
        screen = After(screen, "nameLb  \"[E8E8E8]Diamonds\"");
        screen = After(screen, "scene login");
        // the next login's town has its UI under the one gameUI, and the heroes open in it
        screen = After(screen, "scene town");
        // After logging in again, the town's UI must hang under this gameUI.
        screen = After(screen, "\ngameUI\n  UICamera\n  mainUi\n");
        After(screen, "\n  heroListPanel\n");
        // No second gameUI may follow the first one.
        Assert.DoesNotContain("\ngameUI\n", screen);
    }

    [Fact]
    public void ASweepThatRaisesTheTeamLevelShowsTheLevelUpPopup()
    {
        string screen = InTown(
            "click gameUI/townUI/rightbuttomwidget/GameObject/btns/fun_1",
            "click gameUI/selectLevel/rightPanel/mopUpBtn",
            "click gameUI/mopUp2/singleGo",
            "show");
        // The main bar already shows the new level, 31.
        screen = After(screen, "mainLevelLabel  \"[EAE0B5]31\"");
        screen = After(screen, "teamLevelSuccessPanel");
        // The popup shows the old level, 30, beside the new values.
        screen = After(screen, "levelLb  \"30\"");
        After(screen, "rightLb  \"[61EA17]级  31\\n90\\n130\\n级  93\"");
    }
}
