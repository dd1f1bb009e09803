using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using Xunit;

// The game as a person plays it: the server stand-in, then the host driven by typed commands.
public static class HostSession
{
    static string Root([CallerFilePath] string here = "")
    {
        // CallerFilePath is this source file's compile-time path. Two levels up from its folder is
        // the repo root, which both programs use for data and states.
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
        // TZ is set only during InTownAt. Otherwise the child inherits the test process's zone.
        if (zone != null) info.Environment["TZ"] = zone;
        return Process.Start(info);
    }

    // what the host prints for the commands typed into it, against a server stand-in of its own
    public static string Play(params string[] commands)
    {
        return PlayWithState(null, commands);
    }

    // the same, the server stand-in holding the state file given (a path from the repo root)
    public static string PlayWithState(string state, params string[] commands)
    {
        // Port 0 makes the OS pick a free port. The listener is stopped so the server can bind
        // that port itself.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        string url = "http://127.0.0.1:" + port + "/";
        using (Process server = Start("GameServer.dll", "--port " + port + (state == null ? "" : " --state " + Path.Combine(Root(), state)), url))
        {
            // Both pipes are drained in the background so the server never blocks on a full
            // buffer.
            server.StandardError.ReadToEndAsync();
            // Waiting for the listening line keeps the host from starting before the server
            // accepts connections.
            Assert.StartsWith("listening on " + url, server.StandardOutput.ReadLine());
            server.StandardOutput.ReadToEndAsync();
            try
            {
                return TypeInto(Start("Host.dll", "", url), commands, out Log);
            }
            finally { server.Kill(); }
        }
    }

    // the host's log of the last PlayWithState
    [ThreadStatic] public static string Log;

    // what the screen shows after the mark; the mark must be there
    public static string After(string screen, string mark)
    {
        // Ordinal comparison matches the marks character for character, whatever the culture.
        int at = screen.IndexOf(mark, StringComparison.Ordinal);
        Assert.True(at >= 0, "no '" + mark + "' in:\n" + screen);
        return screen.Substring(at + mark.Length);
    }

    // the commands that take a new player's account from logo into the town
    public static readonly string[] ToTown =
    {
        "click noticePanel/bg",
        "type loginUI/login/nameLbl alice",
        "type loginUI/login/pwdLbl secret",
        "click loginUI/login/loginBtn",
        "click gameUI/systemMsg/btn",
        "click loginUI/loginUI2/buttomBtnGo/startBtn",
    };

    /// <summary>
    /// Read by Start on the same thread; null leaves TZ unset.
    /// </summary>
    [ThreadStatic] static string zone;

    // InTown with the programs' clock in a time zone where the hour is the one given
    public static string InTownAt(int hour, params string[] commands)
    {
        // C#'s % keeps the sign, so +36 makes it non-negative. E.g. hour 3 at 20 UTC: (−17 + 36) %
        // 24 − 12 = 7. The range is −12..11.
        int offset = ((hour - DateTime.UtcNow.Hour) % 24 + 36) % 24 - 12;
        // Etc/GMT zones invert the sign: offset 7 gives "Etc/GMT-7", which is UTC+7, so 20 UTC
        // reads 3.
        zone = "Etc/GMT" + (offset > 0 ? "-" : "+") + Math.Abs(offset);
        try { return InTown(commands); }
        finally { zone = null; }
    }

    // what the host prints for these commands typed in the town
    public static string InTown(params string[] commands)
    {
        string[] all = new string[ToTown.Length + commands.Length];
        ToTown.CopyTo(all, 0);
        commands.CopyTo(all, ToTown.Length);
        // Everything before the first town scene, logo and login included, is cut off, so marks
        // cannot match there.
        return After(Play(all), "scene town");
    }

    // what the host prints for these commands, started at the scene given with no server (the skill viewer); its log holds no exception
    public static string PlayScene(string scene, params string[] commands)
    {
        string log;
        string screen = TypeInto(Start("Host.dll", "--scene " + scene, "http://127.0.0.1:9/"), commands, out log);
        Assert.DoesNotContain("Exception", log);
        return screen;
    }

    // the commands typed into the host, then quit: what it printed, and its log
    static string TypeInto(Process started, string[] commands, out string log)
    {
        using (Process host = started)
        {
            // Stderr is read while stdin is written and stdout is read, so neither pipe can fill
            // and stall the host.
            System.Threading.Tasks.Task<string> err = host.StandardError.ReadToEndAsync();
            host.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
            // Closing stdin gives the host end of input after "quit".
            host.StandardInput.Close();
            string screen = host.StandardOutput.ReadToEnd();
            // The host must exit within two minutes (120000 ms); stderr's result is taken only
            // after that.
            Assert.True(host.WaitForExit(120000));
            log = err.Result;
            return screen;
        }
    }
}
