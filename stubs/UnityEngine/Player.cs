// Stands in for the Unity engine's player loop: the entry point of the host program (not Unity API).
// Player.LoadScene("logo") builds the first scene, Player.Frames(n) / Player.Seconds(s) run the game,
// Player.Roots and Player.Find("Root/child") show the object tree, Player.Click(path) does what a tap does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace UnityEngine
{
    public static class Player
    {
        internal static readonly List<string> openedUrls = new List<string>();

        // where Debug.Log writes (standard error by default; null for silence)
        public static TextWriter Log { get; set; } = Console.Error;
        public static float FrameTime { get { return Engine.step; } }
        public static bool QuitRequested { get; internal set; }
        public static IList<string> OpenedUrls { get { return openedUrls.AsReadOnly(); } }
        public static string DataRoot { get { return Application.dataRoot; } }
        // the WWW requests over HTTP under way
        public static int Requests { get { return Volatile.Read(ref WWW.pending); } }

        public static void LoadScene(string name) { Scenes.LoadNow(name); }
        // as the device's quit: OnApplicationQuit to the running components, then QuitRequested is set
        public static void Quit() { Engine.Quit(); }
        public static void Frame() { Engine.Frame(); }
        public static void Frames(int count) { for (int i = 0; i < count && !QuitRequested; i++) Engine.Frame(); }
        public static void Seconds(float seconds) { Frames((int)Math.Ceiling(seconds / Engine.step - 1e-4)); }

        // the scene's root objects in order, active or not
        public static GameObject[] Roots { get { return Engine.roots.ToArray(); } }

        // "Root/child/grandchild" among the active objects
        // "Root/child/grandchild"; "name#2" is the second active object of that name among its siblings
        public static GameObject Find(string path)
        {
            GameObject found = null;
            foreach (string part in path.Trim('/').Split('/'))
            {
                int hash = part.LastIndexOf('#'), nth = 1;
                string name = hash > 0 && int.TryParse(part.Substring(hash + 1), out nth) ? part.Substring(0, hash) : part;
                if (name == part) nth = 1;
                GameObject next = null;
                foreach (GameObject g in found == null ? Engine.roots.ToArray() : Children(found))
                    if (g.name == name && g.activeInHierarchy && --nth == 0) { next = g; break; }
                if ((found = next) == null) return null;
            }
            return found;
        }

        static System.Collections.Generic.IEnumerable<GameObject> Children(GameObject g)
        {
            foreach (Transform t in g.transform) yield return t.gameObject;
        }

        // a tap on an object, for the touch plug-in's listeners (the town's buildings, the models)
        public static event System.Action<GameObject> Tapped;
        // a touch on an object, before the tap is sent: NGUI's camera finds the UI object under it
        public static event System.Action<GameObject> Touched;

        // as a tap does: "OnClick" to the object's components, and the tap to the touch listeners
        public static bool Click(string path) { return Click(Find(path)); }
        public static bool Click(GameObject target)
        {
            if (!target || !target.activeInHierarchy) return false;
            Collider collider = target.GetComponent<Collider>();
            if (collider != null && !collider.enabled) return false;    // a tap reaches only an enabled collider
            if (Touched != null) Touched(target);
            // on the UI (the root holding the UICamera), as NGUI's camera did: SystemManager.isUICamderNotify may hold it back
            Type hook = Scenes.FindType("SystemManager"), cam = Scenes.FindType("UICamera");
            if (hook != null && cam != null && target.transform.root.GetComponentInChildren(cam) != null
                && !(bool)hook.GetMethod("isUICamderNotify").Invoke(null, new object[] { target })) return true;
            target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            if (Tapped != null) Tapped(target);
            return true;
        }
    }
}
