using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using Xunit;

// The start as a person plays it: the server stand-in, then the host driven by typed commands.
public class StartPathTests
{
    static string Root([CallerFilePath] string here = "")
    {
        return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "..", ".."));
    }

    static Process Start(string dll, string args, string url)
    {
        ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, dll) + " " + args)
        {
            WorkingDirectory = Root(),
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        info.Environment["GAME_DATA"] = Path.Combine(Root(), "data");
        info.Environment["GAME_CONFIG_URL"] = url + "Y4160219/url.cfg";
        info.Environment["GAME_TEST_HOST"] = new Uri(url).Authority;
        return Process.Start(info);
    }

    // what the host prints for the commands typed into it, against a server stand-in of its own
    static string Play(params string[] commands)
    {
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        string url = "http://127.0.0.1:" + port + "/";
        using (Process server = Start("GameServer.dll", "--port " + port, url))
        {
            server.StandardError.ReadToEndAsync();
            Assert.StartsWith("listening on " + url, server.StandardOutput.ReadLine());
            server.StandardOutput.ReadToEndAsync();
            try
            {
                using (Process host = Start("Host.dll", "", url))
                {
                    host.StandardError.ReadToEndAsync();
                    host.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
                    host.StandardInput.Close();
                    string screen = host.StandardOutput.ReadToEnd();
                    Assert.True(host.WaitForExit(120000));
                    return screen;
                }
            }
            finally { server.Kill(); }
        }
    }

    static string After(string screen, string mark)
    {
        int at = screen.IndexOf(mark, StringComparison.Ordinal);
        Assert.True(at >= 0, "no '" + mark + "' in:\n" + screen);
        return screen.Substring(at + mark.Length);
    }

    [Fact]
    public void LogoLoginServerChoiceAndStartReachTheTownHub()
    {
        string screen = Play(
            "click noticePanel/bg",
            "type loginUI/login/nameLbl alice",
            "type loginUI/login/pwdLbl",
            "click loginUI/login/loginBtn",
            "show",
            "click gameUI/messageBox/okBtn",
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
        screen = After(After(screen, "scene login"), "contentLbl  \"The account name or password is empty\"");
        screen = After(screen, "serverNameLbl  \"Server 2\"");
        screen = After(screen, "scene town");
        // the hub, from the state file of the server stand-in: level, gold, coin, physical power, then the name
        screen = After(screen, "mainLevelLabel  \"[EAE0B5]30\"");
        screen = After(screen, "goldLabel  \"[EAE0B5]5000\"");
        screen = After(screen, "coinLabel  \"[EAE0B5]10万\"");
        screen = After(screen, "physicalLabel  \"[EAE0B5]90/90\"");
        After(screen, "nameLbl  \"[FFCC66]Player[-]\"");
    }
}
