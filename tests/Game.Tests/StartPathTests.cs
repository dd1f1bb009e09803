/*
 * Plays the whole start from the logo with Play rather than InTown: a login refused for its empty
 * password, a second login, the second server picked and the start into town. The dumps are then
 * checked in order with After.
 */
using Xunit;
using static HostSession;

// The start: logo, login, the server list, and the town hub.
public class StartPathTests
{
    [Fact]
    public void LogoLoginServerChoiceAndStartReachTheTownHub()
    {
        string screen = Play(
            "click noticePanel/bg",
            "type loginUI/login/nameLbl alice",
            "type loginUI/login/pwdLbl",
            "click loginUI/login/loginBtn",
            "show",
            "click gameUI/messageBox/btnok",
            "type loginUI/login/pwdLbl secret",
            "click loginUI/login/loginBtn",
            "click gameUI/systemMsg/btn",
            "click loginUI/loginUI2/serverListGo",
            "click gameUI/serverList/RightScrollView/ServerListGrid/ServerNameitem(Clone)#2",
            "click gameUI/serverList/closeBtn",
            "show",
            "click loginUI/loginUI2/buttomBtnGo/startBtn",
            "show",
            "click gameUI/mainUi/head/headImg",
            "show");
        // The inner After first finds the login scene, so the error must come from the login
        // attempt with the empty password.
        screen = After(After(screen, "scene login"), "contentLbl  \"The account name or password is empty\"");
        screen = After(screen, "serverNameLbl  \"Server 2\"");
        screen = After(screen, "scene town");
        // the hub, from the state file of the server stand-in: level, gold, coin, physical power, then the name
        screen = After(screen, "mainLevelLabel  \"[EAE0B5]30\"");
        screen = After(screen, "goldLabel  \"[EAE0B5]5000\"");
        // 10万 is 100000 written in units of ten thousand.
        screen = After(screen, "coinLabel  \"[EAE0B5]10万\"");
        screen = After(screen, "physicalLabel  \"[EAE0B5]90/90\"");
        After(screen, "nameLbl  \"[FFCC66]Player[-]\"");
    }
}
