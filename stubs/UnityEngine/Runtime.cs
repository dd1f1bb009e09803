// Stands in for the Unity engine: the frame loop, life-cycle calls, coroutines, Invoke, SendMessage and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        /// <summary>
        /// The default here is 1/30 of a second, where Unity's is 0.02. Setting it changes no
        /// timing in this stub, because FixedUpdate runs once per frame whatever its value.
        /// </summary>
        public static float fixedDeltaTime { get; set; } = Engine.step;
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeSinceLevelLoad { get { return time - Engine.levelTime; } }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Func<bool> ready;
        internal bool atEndOfFrame, done;
        internal int frame;
        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            this.owner = owner; this.method = method; stack.Push(routine);
        }
        internal bool Runs(IEnumerator e) { foreach (IEnumerator s in stack) if (s == e) return true; return false; }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    internal static class Engine
    {
        internal const float step = 1f / 30f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static int building;
        internal static float levelTime;
        internal static bool endOfFramePhase;
        static double clock;
        static long frames;
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();

        sealed class Invocation { internal MonoBehaviour owner; internal string method; internal float at, repeat; }

        // ---- one frame ----
        internal static void Frame()
        {
            Time.frameCount++;
            // Each frame advances by the fixed step of 1/30 of a second, not by measured real time
            // as in Unity. deltaTime is that step times timeScale, so a timeScale of 0.5 gives
            // 1/60 per frame.
            Time.unscaledDeltaTime = step;
            Time.deltaTime = step * Time.timeScale;
            clock += Time.deltaTime;
            frames++;
            Time.time = (float)clock;
            // This counts frames times the step instead of reading a wall clock as Unity does. It
            // does not change with timeScale, and it never runs ahead of or behind the simulated
            // frames.
            Time.realtimeSinceStartup = (float)(frames * (double)step);
            List<MonoBehaviour> live = Live();
            foreach (MonoBehaviour b in live)
                if (b.live && !b.started && !b.destroyed)
                {
                    b.started = true;
                    MethodInfo m = FindMethod(b.GetType(), "Start", 0);
                    if (m != null) { IEnumerator e = Call(b, m, null) as IEnumerator; if (e != null) StartRoutine(b, e, "Start"); }
                }
            // FixedUpdate is called exactly once per frame here. Unity calls it zero or more times
            // per frame to keep pace with fixedDeltaTime.
            Each(live, "FixedUpdate");
            Each(live, "Update");
            RunInvokes();
            RunRoutines(false);
            Animation.Tick();
            Each(live, "LateUpdate");
            endOfFramePhase = true;
            RunRoutines(true);
            endOfFramePhase = false;
            for (int i = 0; i < doomed.Count; i++)
                if (doomed[i].Value <= Time.time + 1e-4f) { Object o = doomed[i].Key; doomed.RemoveAt(i--); DestroyNow(o); }
            Scenes.Tick();
        }

        internal static void Quit()
        {
            if (Player.QuitRequested) return;
            Player.QuitRequested = true;
            foreach (MonoBehaviour b in Live()) CallNamed(b, "OnApplicationQuit");
        }

        static void Each(List<MonoBehaviour> live, string name)
        {
            foreach (MonoBehaviour b in live)
                if (b.live && b.started && !b.destroyed)
                {
                    MethodInfo m = FindMethod(b.GetType(), name, 0);
                    if (m != null) Call(b, m, null);
                }
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            foreach (GameObject root in roots.ToArray()) Gather(root, all);
            return all;
        }
        static void Gather(GameObject g, List<MonoBehaviour> all)
        {
            if (!g.selfActive || g.destroyed) return;
            foreach (Component c in g.components) if (c is MonoBehaviour && ((MonoBehaviour)c).live) all.Add((MonoBehaviour)c);
            foreach (Transform t in g.transform.children) Gather(t.go, all);
        }

        // ---- life cycle ----
        internal static void Refresh(GameObject g)
        {
            if (!g.inScene || g.destroyed) return;
            foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour) Refresh((MonoBehaviour)c);
            foreach (Transform t in g.transform.ToArray()) Refresh(t.go);
        }
        internal static void Refresh(MonoBehaviour b)
        {
            if (b.destroyed || !b.go.inScene) return;
            bool act = b.go.activeInHierarchy;
            if (act && !b.awoken) { b.awoken = true; CallNamed(b, "Awake"); }
            bool on = !b.destroyed && b.go.activeInHierarchy && b.enabled;
            if (on && !b.live) { b.live = true; CallNamed(b, "OnEnable"); }
            else if (!on && b.live) { b.live = false; CallNamed(b, "OnDisable"); }
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var key = (type, name, argCount);
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == argCount && !m.ContainsGenericParameters) { found = m; break; }
            methods[key] = found;
            return found;
        }
        // as Unity among overloads: the one-argument method whose parameter takes the value
        static MethodInfo Overload(Type type, string name, object value)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value)) return m;
            return null;
        }
        static void CallNamed(MonoBehaviour b, string name)
        {
            MethodInfo m = FindMethod(b.GetType(), name, 0);
            if (m != null) Call(b, m, null);
        }
        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return null;
        }

        // ---- messages ----
        // direction: 0 this object, -1 this object and its parents, 1 this object and its children
        internal static void Send(GameObject g, string name, bool hasValue, object value, SendMessageOptions options, int direction)
        {
            if (Object.Dead(g)) return;
            List<GameObject> targets = new List<GameObject>();
            if (direction < 0) for (Transform t = g.transform; t != null; t = t.parentT) targets.Add(t.go);
            else if (direction > 0) foreach (Transform t in g.GetComponentsInChildren<Transform>()) targets.Add(t.go);
            else targets.Add(g);
            bool received = false;
            foreach (GameObject target in targets)
            {
                if (!target.activeInHierarchy && direction != 0) continue;
                foreach (Component c in target.components.ToArray())
                {
                    if (!(c is MonoBehaviour) || c.destroyed) continue;
                    MethodInfo m = null;
                    if (hasValue)
                    {
                        m = FindMethod(c.GetType(), name, 1);
                        Type pt = m == null ? null : m.GetParameters()[0].ParameterType;
                        if (pt != null && !(value == null ? !pt.IsValueType : pt.IsInstanceOfType(value))) m = Overload(c.GetType(), name, value);
                    }
                    object[] args = m != null ? new object[] { value } : null;
                    if (m == null) m = FindMethod(c.GetType(), name, 0);
                    if (m == null) continue;
                    received = true;
                    object r = Call(c, m, args);
                    if (r is IEnumerator) StartRoutine((MonoBehaviour)c, (IEnumerator)r, name);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // ---- coroutines ----
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            Coroutine co = new Coroutine(owner, routine, method);
            if (routine == null) { co.done = true; return co; }
            if (owner.destroyed || !owner.go.inScene || !owner.go.activeInHierarchy)
            {
                Debug.LogWarning("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                co.done = true;
                return co;
            }
            routines.Add(co);
            Advance(co);
            return co;
        }
        static void Advance(Coroutine co)
        {
            while (co.stack.Count > 0 && !co.done)
            {
                IEnumerator e = co.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); break; }
                if (!more) { co.stack.Pop(); continue; }
                object y = e.Current;
                if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
                Wait(co, y);
                return;
            }
            co.done = true;
            routines.Remove(co);
        }
        static void Wait(Coroutine co, object y)
        {
            co.atEndOfFrame = false;
            co.frame = Time.frameCount + 1;
            co.ready = null;
            if (y is WaitForSeconds) { float at = Time.time + ((WaitForSeconds)y).seconds; co.ready = () => Time.time + 1e-4f >= at; }
            else if (y is WaitForEndOfFrame) { co.atEndOfFrame = true; co.frame = endOfFramePhase ? Time.frameCount + 1 : Time.frameCount; }
            else if (y is WWW) { WWW w = (WWW)y; co.ready = () => w.isDone; co.frame = Time.frameCount; }
            else if (y is AsyncOperation) { AsyncOperation op = (AsyncOperation)y; co.ready = () => op.isDone; co.frame = Time.frameCount; }
            else if (y is Coroutine) { Coroutine other = (Coroutine)y; co.ready = () => other.done; co.frame = Time.frameCount; }
        }
        static void RunRoutines(bool endPhase)
        {
            foreach (Coroutine co in routines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.go.inScene || !co.owner.go.activeInHierarchy) { co.done = true; routines.Remove(co); continue; }
                if (co.atEndOfFrame != endPhase || Time.frameCount < co.frame || (co.ready != null && !co.ready())) continue;
                Advance(co);
            }
        }
        internal static void StopRoutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine co in routines.ToArray())
                if (co.owner == (object)owner && which(co)) { co.done = true; routines.Remove(co); }
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + time, repeat = repeat });
        }
        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invokes.Exists(i => i.owner == (object)owner && (method == null || i.method == method));
        }
        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (!invokes.Contains(i)) continue;
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (Time.time + 1e-4f < i.at) continue;
                if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
                MethodInfo m = FindMethod(i.owner.GetType(), i.method, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                else Call(i.owner, m, null);
            }
        }

        // ---- tree and destruction ----
        internal static void Reparent(Transform t, Transform p, bool worldStays)
        {
            if (t.parentT == p) return;
            if (p != null && p.IsChildOf(t)) return;
            Vector3 pos = t.position, scale = t.lossyScale;
            Quaternion rot = t.rotation;
            GameObject g = t.go;
            if (t.parentT != null) t.parentT.children.Remove(t); else roots.Remove(g);
            t.parentT = p;
            if (p != null) p.children.Add(t);
            if (worldStays)
            {
                t.position = pos; t.rotation = rot;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                t.localScale = new Vector3(ps.x == 0 ? 0 : scale.x / ps.x, ps.y == 0 ? 0 : scale.y / ps.y, ps.z == 0 ? 0 : scale.z / ps.z);
            }
            bool inScene = p != null ? p.go.inScene : g.inScene;
            if (p == null && inScene) roots.Add(g);
            if (inScene != g.inScene) MarkScene(g, inScene);
            Refresh(g);
        }
        internal static void MarkScene(GameObject g, bool inScene)
        {
            g.inScene = inScene;
            foreach (Transform c in g.transform.children) MarkScene(c.go, inScene);
        }

        internal static void Destroy(Object o, float t)
        {
            if (Object.Dead(o)) return;
            doomed.Add(new KeyValuePair<Object, float>(o, Time.time + t));
        }
        internal static void DestroyNow(Object o)
        {
            if (Object.Dead(o)) return;
            if (o is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
            if (o is GameObject)
            {
                GameObject g = (GameObject)o;
                List<MonoBehaviour> all = new List<MonoBehaviour>(g.GetComponentsInChildren<MonoBehaviour>(true));
                foreach (MonoBehaviour b in all) if (b.live) { b.live = false; CallNamed(b, "OnDisable"); }
                foreach (MonoBehaviour b in all) if (b.awoken && !b.destroyed) CallNamed(b, "OnDestroy");
                if (g.destroyed) return;
                Transform t = g.transform;
                if (t.parentT != null) t.parentT.children.Remove(t); else roots.Remove(g);
                Kill(g);
                return;
            }
            if (o is MonoBehaviour)
            {
                MonoBehaviour b = (MonoBehaviour)o;
                if (b.live) { b.live = false; CallNamed(b, "OnDisable"); }
                if (b.awoken) CallNamed(b, "OnDestroy");
            }
            if (o is Component && ((Component)o).go != null) ((Component)o).go.components.Remove((Component)o);
            o.destroyed = true;
        }
        static void Kill(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            foreach (Transform t in g.transform.children) Kill(t.go);
        }
    }
}
