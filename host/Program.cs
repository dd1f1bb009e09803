// The engine's part and no more: loads scene logo (or the one --scene names), runs frames, and takes typed commands from standard input.
using System;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;

static class Program
{
    const string Help = "commands: show | click <path> | type <path> <text> | frames <n> | wait <seconds> | quit\n"
        + "show prints the active objects by depth; [click <path>] and [type <path> ...] give the paths, e.g. gameUI/mainUi/returnBtn";
    const float Quiet = 3f;                // after each command, frames run until no request was under way for so many game seconds
    const int FrameSleepMs = 3;            // a frame's share of real time, so that requests and sockets get answered

    static int Main(string[] args)
    {
        string first = "logo";    // --scene: the scene to start from, e.g. the skill viewer's "skill"
        for (int i = 0; i < args.Length; i += 2)
        {
            if (args[i] == "--scene" && i + 1 < args.Length) { first = args[i + 1]; continue; }
            string setting = args[i] == "--data" ? "GAME_DATA" : args[i] == "--home" ? "GAME_HOME" : null;
            if (setting == null || i + 1 == args.Length) { Console.Error.WriteLine("usage: Host [--data <folder>] [--home <folder>] [--scene <name>]"); return 2; }
            Environment.SetEnvironmentVariable(setting, args[i + 1]);
        }
        Console.OutputEncoding = Encoding.UTF8;
        Assembly.Load("Game");    // scene descriptions name the game's component types
        ShipTables();
        Player.LoadScene(first);
        string scene = Application.loadedLevelName;
        Console.WriteLine("scene " + scene + " (type 'help' for the commands)");
        Settle();
        bool prompt = !Console.IsInputRedirected;
        while (!Player.QuitRequested)
        {
            if (scene != Application.loadedLevelName) Console.WriteLine("scene " + (scene = Application.loadedLevelName));
            if (prompt) Console.Write("> ");
            string line = Console.ReadLine();
            if (line == null) break;
            line = line.Trim();
            if (line.Length == 0) continue;
            try { if (!Command(line)) break; }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
        Player.Quit();
        return 0;
    }

    // the config tables the app ships in its assets, as DictManager.ReadDb copies them: dictd.b, and dict.db of the battle test path
    static void ShipTables()
    {
        string sql = System.IO.Path.Combine(Player.DataRoot, "config", "dict.sql");
        foreach (string name in new[] { "dictd.b", "dict.db" })
        {
            string db = System.IO.Path.Combine(Application.dataPath, name);
            if (System.IO.File.GetLastWriteTimeUtc(db) >= System.IO.File.GetLastWriteTimeUtc(sql)) continue;
            string made = db + "." + Environment.ProcessId;    // other hosts may be starting too: each makes its own, then puts it in place
            SQLite4Unity3d.Factory.BuildFromSql(sql, made);
            System.IO.File.Move(made, db, true);
        }
    }

    // one command; false ends the program
    static bool Command(string line)
    {
        int space = line.IndexOf(' ');
        string verb = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
        float number;
        switch (verb)
        {
            case "quit":
                return false;
            case "show":
                Show(Player.Roots, 0, "");
                return true;
            case "click":
                if (!Player.Click(rest)) Console.WriteLine("no tap reaches " + rest);    // no active object, or its collider is off
                Settle();
                return true;
            case "type":
                TypeInto(rest);
                Settle();
                return true;
            case "frames":
                int count;
                if (int.TryParse(rest, out count) && count >= 0) { Frames(count); return true; }
                break;
            case "wait":
                if (float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number) && number >= 0) { Run(number); return true; }
                break;
        }
        Console.WriteLine(Help);
        return true;
    }

    // "type <path> <text>": the path is the longest leading part that names an active input (names may hold spaces)
    static void TypeInto(string rest)
    {
        for (int end = rest.Length; end > 0; end = rest.LastIndexOf(' ', end - 1))
        {
            GameObject g = Player.Find(rest.Substring(0, end));
            UIInput input = g == null ? null : g.GetComponent<UIInput>();
            if (input == null) continue;
            input.value = end < rest.Length ? rest.Substring(end + 1) : "";
            return;
        }
        Console.WriteLine("no active input at the start of: " + rest);
    }

    static void Settle()
    {
        int quietFrames = FramesOf(Quiet), quiet = 0;
        Stopwatch clock = Stopwatch.StartNew();
        while (quiet < quietFrames && clock.Elapsed.TotalSeconds < 60 && !Player.QuitRequested)
        {
            Frames(1);
            quiet = Player.Requests > 0 ? 0 : quiet + 1;
        }
    }

    static int FramesOf(float seconds) { return (int)Math.Ceiling(seconds / Player.FrameTime - 1e-4); }

    static void Run(float seconds) { Frames(FramesOf(seconds)); }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Player.QuitRequested; i++)
        {
            Player.Frame();
            ShowToasts();
            Thread.Sleep(FrameSleepMs);
        }
    }

    // a toast (SystemManager.showInfo) ends after 2 s, mostly before a show: each is printed as it comes up
    static readonly System.Collections.Generic.HashSet<GameObject> toasts = new System.Collections.Generic.HashSet<GameObject>();
    static void ShowToasts()
    {
        toasts.RemoveWhere(t => !t);
        foreach (GameObject t in SystemManager.infoList)
            if (t && toasts.Add(t)) Console.WriteLine("toast  \"" + t.GetComponentInChildren<UILabel>().text.Replace("\n", "\\n") + "\"");
    }

    static bool HasOnClick(Type type)
    {
        for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            if (type.GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null) return true;
        return false;
    }

    // an active object, indented by depth: its name, its widgets' values, and the path to give for a click or a typed text
    // a second object of the same name among its siblings is given as name#2, and so on
    static void Show(System.Collections.Generic.IEnumerable<GameObject> objects, int depth, string parent)
    {
        System.Collections.Generic.Dictionary<string, int> seen = new System.Collections.Generic.Dictionary<string, int>();
        foreach (GameObject g in objects)
        {
            if (!g.activeInHierarchy) continue;
            int n;
            seen[g.name] = n = seen.TryGetValue(g.name, out n) ? n + 1 : 1;
            Show(g, depth, (parent.Length == 0 ? "" : parent + "/") + g.name + (n > 1 ? "#" + n : ""));
        }
    }

    static void Show(GameObject g, int depth, string path)
    {
        StringBuilder s = new StringBuilder(new string(' ', depth * 2)).Append(g.name);
        bool clickable = false;
        foreach (Component c in g.GetComponents<Component>())
        {
            if (c is UILabel) s.Append("  \"").Append(((UILabel)c).text.Replace("\n", "\\n")).Append('"');
            else if (c is UISprite && !string.IsNullOrEmpty(((UISprite)c).spriteName)) s.Append("  sprite ").Append(((UISprite)c).spriteName);
            else if (c is UIToggle) s.Append("  toggle ").Append(((UIToggle)c).value ? "on" : "off");
            else if (c is UIInput) s.Append("  input \"").Append(((UIInput)c).value).Append("\"  [type ").Append(path).Append(" ...]");
            if (c is UIEventListener) clickable |= ((UIEventListener)c).onClick != null;
            else if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && HasOnClick(c.GetType())) clickable = true;
            else if (c is Collider && ((Collider)c).enabled) clickable = true;    // a tap lands on it (the town's buildings)
        }
        Collider collider = g.GetComponent<Collider>();
        if (collider != null && !collider.enabled) clickable = false;    // a tap does not reach it
        if (clickable) s.Append("  [click ").Append(path).Append(']');
        UITexture texture = g.GetComponent<UITexture>();
        if (texture != null && texture.mainTexture != null) s.Append("  texture ").Append(texture.mainTexture.name);
        Console.WriteLine(s);
        System.Collections.Generic.List<GameObject> children = new System.Collections.Generic.List<GameObject>();
        foreach (Transform t in g.transform) children.Add(t.gameObject);
        Show(children, depth + 1, path);
    }
}
