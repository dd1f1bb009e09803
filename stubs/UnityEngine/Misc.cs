// Stands in for the Unity engine: log, settings store, device, input, physics and the blank art and media components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Mouse0 = 323, Mouse1, Mouse2
    }

    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message); }
        /// <summary>
        /// The context object is ignored, while in Unity it links the console entry to that object.
        /// </summary>
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace); }
        public static void LogException(Exception exception, Object context) { LogException(exception); }

        static int depth;
        static void Write(LogType type, object message, string stack = "")
        {
            string text = message == null ? "Null" : message.ToString();
            TextWriter w = Player.Log;
            if (w != null) lock (w) w.WriteLine((type == LogType.Log ? "" : type + ": ") + text + (type == LogType.Exception ? "\n" + stack : ""));
            if (depth > 0) return;
            depth++;
            try { foreach (Application.LogCallback cb in Application.logCallbacks.ToArray()) cb(text, stack ?? "", type); }
            catch (Exception e) { if (w != null) w.WriteLine("log callback failed: " + e.Message); }
            finally { depth--; }
        }
    }

    // kept in <persistentDataPath>/PlayerPrefs.txt, one "kind<TAB>key<TAB>value" line per key
    public static class PlayerPrefs
    {
        static Dictionary<string, KeyValuePair<char, string>> prefs;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
        static Dictionary<string, KeyValuePair<char, string>> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, KeyValuePair<char, string>>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] p = line.Split(new[] { '\t' }, 3);
                        if (p.Length == 3 && p[0].Length == 1) prefs[Unescape(p[1])] = new KeyValuePair<char, string>(p[0][0], Unescape(p[2]));
                    }
                return prefs;
            }
        }
        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            System.Text.StringBuilder b = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }
        /// <summary>
        /// Each set rewrites the whole file at once, whereas Unity keeps changes in memory until
        /// Save is called or the player quits.
        /// </summary>
        static void Set(string key, char kind, string value) { lock (FilePath) { Prefs[key] = new KeyValuePair<char, string>(kind, value); Save(); } }
        static string Get(string key, char kind)
        {
            KeyValuePair<char, string> v;
            return Prefs.TryGetValue(key, out v) && v.Key == kind ? v.Value : null;
        }
        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, KeyValuePair<char, string>> p in Prefs) lines.Add(p.Value.Key + "\t" + Escape(p.Key) + "\t" + Escape(p.Value.Value));
            File.WriteAllLines(FilePath, lines);
        }
        public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static float GetFloat(string key) { return GetFloat(key, 0); }
        public static float GetFloat(string key, float defaultValue) { string v = Get(key, 'f'); return v == null ? defaultValue : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
        public static void SetString(string key, string value) { Set(key, 's', value ?? ""); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is a fixed 1280 by 720, where Unity reports the real window size. The Camera
        /// mappings below rest on these two numbers.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class SystemInfo
    {
        static string id;
        // one identifier per home folder, kept beside the player's settings
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (id != null) return id;
                string file = Path.Combine(Application.persistentDataPath, "device-id.txt");
                id = File.Exists(file) ? File.ReadAllText(file).Trim() : Guid.NewGuid().ToString("N");
                File.WriteAllText(file, id);
                return id;
            }
        }
        public static string deviceModel { get { return "stand-in"; } }
        public static string operatingSystem { get { return "Android OS"; } }
    }

    public static class Input
    {
        /// <summary>
        /// There is no input device: every key and mouse button reads as up and every axis as zero,
        /// where Unity reports the player's actual input.
        /// </summary>
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static float GetAxis(string axisName) { return 0; }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public static class Physics
    {
        // nothing is hit: the stand-in has no physics scene
        public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask) { return new RaycastHit[0]; }
        public static RaycastHit[] RaycastAll(Ray ray) { return new RaycastHit[0]; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 1;
        public bool orthographic = true;
        public float depth;
        public float fieldOfView = 60;
        public int cullingMask = -1;
        /// <summary>
        /// An enabled camera tagged MainCamera comes first, else the first enabled camera found.
        /// Unity gives null when no enabled camera has that tag.
        /// </summary>
        public static Camera main
        {
            get
            {
                Camera any = null;
                foreach (GameObject root in Engine.roots.ToArray())
                    foreach (Camera c in root.GetComponentsInChildren<Camera>())
                    {
                        if (!c.enabled) continue;
                        if (c.CompareTag("MainCamera")) return c;
                        if (any == null) any = c;
                    }
                return any;
            }
        }
        // orthographic mapping: the screen's height spans 2 * orthographicSize world units
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float k = 2 * orthographicSize / Screen.height;
            return transform.TransformPoint(new Vector3((p.x - Screen.width / 2f) * k, (p.y - Screen.height / 2f) * k, p.z));
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 l = transform.InverseTransformPoint(p);
            float k = Screen.height / (2 * orthographicSize);
            return new Vector3(l.x * k + Screen.width / 2f, l.y * k + Screen.height / 2f, l.z);
        }
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(p), transform.forward); }
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>
        /// Any non-null data counts as a loaded image and the size is left as it was. Unity decodes
        /// PNG or JPG data, resizes the texture and returns false on data it cannot read.
        /// </summary>
        public bool LoadImage(byte[] data) { return data != null; }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Every name yields a new shader, while Unity returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Material(Shader shader) { this.shader = shader; }
        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
        public Color color { get; set; } = Color.white;
        public int renderQueue { get; set; }
    }

    public class Renderer : Component
    {
        Material mat;
        public bool enabled { get; set; } = true;
        public Material material { get { return mat ?? (mat = new Material(Shader.Find("Diffuse"))); } set { mat = value; } }
        public Material sharedMaterial { get { return material; } set { material = value; } }
        /// <summary>
        /// Only the first material is kept, so setting several reads back as one, while Unity keeps
        /// each material of the array.
        /// </summary>
        public Material[] materials { get { return new[] { material }; } set { mat = value != null && value.Length > 0 ? value[0] : null; } }
        public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public sealed class LightmapData { }

    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
        public WrapMode wrapMode { get; set; }
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];
    }

    // a call a clip makes at its time to the scripts on the animated object
    public sealed class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; }
        public int intParameter { get; set; }
    }

    public sealed class AnimationState
    {
        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
        public float speed { get; set; } = 1;
        public float time { get; set; }
        public float length { get { return clip.length; } }
        public WrapMode wrapMode { get; set; }
    }

    // keeps its clips by name (an unknown name gets a blank clip of no length); a playing clip runs over the frames
    // and sends its events; the clips are given in the description ("clips": [{"name", "length", "wrapMode", "events"}])
    public class Animation : Behaviour, IEnumerable
    {
        internal static readonly List<Animation> running = new List<Animation>();
        readonly List<AnimationState> states = new List<AnimationState>();
        [SerializeField] AnimationClip[] clips = new AnimationClip[0];
        string playing;
        float elapsed;
        public AnimationClip clip;
        public WrapMode wrapMode;
        public AnimationState this[string name] { get { return State(name); } }
        AnimationState State(string name)
        {
            foreach (AnimationState s in states) if (s.name == name) return s;
            AnimationClip c = Array.Find(clips, k => k != null && k.name == name);
            AnimationState n = new AnimationState { name = name, clip = c ?? new AnimationClip { name = name } };
            states.Add(n);
            return n;
        }
        public AnimationClip GetClip(string name) { return State(name).clip; }
        public void AddClip(AnimationClip c, string name) { State(name).clip = c; }
        public bool Play() { return clip != null && Play(clip.name); }
        /// <summary>
        /// Any name plays and gives true, with a blank clip standing in for an unknown one, while
        /// Unity returns false when there is no clip to play. CrossFade below switches at once,
        /// without blending.
        /// </summary>
        public bool Play(string name)
        {
            State(name);
            playing = name;
            elapsed = 0;
            if (!running.Contains(this)) running.Add(this);
            return true;
        }
        public void CrossFade(string name) { Play(name); }
        public void Stop() { playing = null; }
        bool Loops(AnimationClip c) { return c.wrapMode == WrapMode.Loop || (c.wrapMode == WrapMode.Default && wrapMode == WrapMode.Loop); }
        public bool isPlaying { get { return playing != null && IsPlaying(playing); } }
        public bool IsPlaying(string name)
        {
            if (name != playing) return false;
            AnimationClip c = State(name).clip;
            return c.length > 0 && (Loops(c) || elapsed < c.length);
        }
        public IEnumerator GetEnumerator()
        {
            foreach (AnimationClip c in clips) if (c != null) State(c.name);    // a state for each clip, as in Unity
            return states.ToArray().GetEnumerator();
        }

        // each frame: the playing clips advance and send the events they pass
        internal static void Tick()
        {
            foreach (Animation a in running.ToArray())
            {
                if (Dead(a) || a.playing == null || a.State(a.playing).clip.length <= 0) { running.Remove(a); continue; }
                if (!a.gameObject.activeInHierarchy) continue;
                string name = a.playing;
                AnimationClip c = a.State(name).clip;
                float from = a.elapsed;
                a.elapsed += Time.deltaTime;
                foreach (AnimationEvent e in c.events)
                    if (e.time > from && e.time <= a.elapsed || from == 0 && e.time == 0)
                    {
                        a.gameObject.SendMessage(e.functionName, e.intParameter, SendMessageOptions.DontRequireReceiver);
                        if (a.playing != name || a.elapsed == 0) break;
                    }
                if (a.playing != name) continue;
                if (a.Loops(c)) { if (a.elapsed >= c.length) a.elapsed -= c.length; }
                else if (a.elapsed >= c.length) running.Remove(a);
            }
        }
    }

    public class Animator : Behaviour
    {
        public AnimatorCullingMode cullingMode { get; set; }
        public float speed { get; set; } = 1;
        /// <summary>
        /// These calls do nothing here, so no state machine runs, while in Unity they drive the
        /// animator's states and parameters.
        /// </summary>
        public void Play(string stateName) { }
        public void SetTrigger(string name) { }
        public void SetBool(string name, bool value) { }
        public void SetInteger(string name, int value) { }
        public void SetFloat(string name, float value) { }
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Only a looping clip reads as playing, so a clip that plays once counts as finished at
        /// once, unlike Unity, where it plays for its length. PlayOneShot plays nothing.
        /// </summary>
        public void Play() { isPlaying = clip != null && loop; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class ParticleSystem : Component
    {
        public bool loop { get; set; } = true;
        public float startLifetime { get; set; } = 5;
        public float startSize { get; set; } = 1;
        public float duration { get; set; } = 5;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Play(bool withChildren) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Clear() { }
    }

    // no navigation mesh: the agent arrives at once
    public class NavMeshAgent : Behaviour
    {
        Vector3 target;
        public float speed { get; set; } = 3.5f;
        public Vector3 destination { get { return target; } set { SetDestination(value); } }
        public bool SetDestination(Vector3 p) { target = p; if (enabled && transform != null) transform.position = p; return true; }
        public float remainingDistance { get { return 0; } }
        public void Stop() { }
        public void Resume() { }
    }
}
