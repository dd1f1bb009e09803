// Stands in for the iTween plug-in: tweens of position, scale and rotation driven in Update, with an oncomplete message at the end.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInCubic, easeInOutQuad, easeOutBack, easeOutBounce, easeOutElastic, easeOutSine }
    public enum LoopType { none, pingPong }

    enum Kind { Move, Scale, Rotate, Shake }

    Kind kind;
    Vector3[] points;
    float[] lengths;
    Vector3 shakeAmount;
    float time, delay, elapsed;
    EaseType ease;
    LoopType loop;
    bool isLocal, orientToPath, stopped;
    Transform lookTarget;
    string onComplete;
    GameObject onCompleteTarget;
    object onCompleteParams;
    static readonly System.Random shakeRandom = new System.Random(1);

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        // With an odd number of arguments, the last one is dropped and a table is still returned.
        // iTween's Hash logs an error and returns null.
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args, false); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args, false); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
    public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args, true); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, args, false); }

    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        var t = Launch(target, Kind.Shake, Hash("time", time), false);
        if (t != null) t.shakeAmount = amount;
    }

    public static void Stop(GameObject target)
    {
        if (target == null) return;
        foreach (var t in target.GetComponents<iTween>()) t.Finish(false);
    }

    static object Arg(Hashtable args, string key)
    {
        foreach (DictionaryEntry e in args)
            if (string.Equals(e.Key as string, key, StringComparison.OrdinalIgnoreCase)) return e.Value;
        return null;
    }

    static float Number(object value, float fallback) { return value == null ? fallback : Convert.ToSingle(value); }

    static Vector3 ToVector(object value, Func<Transform, Vector3> fallback)
    {
        if (value is Transform) return fallback((Transform)value);
        if (value is GameObject) return fallback(((GameObject)value).transform);
        return (Vector3)value;
    }

    Vector3 Current()
    {
        switch (kind)
        {
            case Kind.Scale: return transform.localScale;
            case Kind.Rotate: return isLocal ? transform.localEulerAngles : transform.eulerAngles;
            default: return isLocal ? transform.localPosition : transform.position;
        }
    }

    void Apply(Vector3 v)
    {
        switch (kind)
        {
            case Kind.Scale: transform.localScale = v; break;
            case Kind.Rotate: if (isLocal) transform.localEulerAngles = v; else transform.eulerAngles = v; break;
            default: if (isLocal) transform.localPosition = v; else transform.position = v; break;
        }
    }

    static iTween Launch(GameObject target, Kind kind, Hashtable args, bool from)
    {
        if (target == null) return null;
        foreach (var old in target.GetComponents<iTween>()) if (old.kind == kind && !old.stopped) old.Finish(false);
        var t = target.AddComponent<iTween>();
        t.kind = kind;
        t.isLocal = Convert.ToBoolean(Arg(args, "islocal") ?? false);
        // Only the arguments read in this method take effect. Others that iTween accepts, such as
        // speed, are ignored.
        t.time = Math.Max(0f, Number(Arg(args, "time"), 1f));
        t.delay = Number(Arg(args, "delay"), 0f);
        // Only an EaseType value is taken, and anything else gives linear. iTween also parses an
        // ease name given as a string, and without an easetype it defaults to easeOutExpo rather
        // than linear.
        t.ease = Arg(args, "easetype") is EaseType ? (EaseType)Arg(args, "easetype") : EaseType.linear;
        t.loop = Arg(args, "looptype") is LoopType ? (LoopType)Arg(args, "looptype") : LoopType.none;
        t.orientToPath = Convert.ToBoolean(Arg(args, "orienttopath") ?? false);
        object look = Arg(args, "looktarget");
        t.lookTarget = look is GameObject ? ((GameObject)look).transform : look as Transform;
        t.onComplete = Arg(args, "oncomplete") as string;
        t.onCompleteTarget = Arg(args, "oncompletetarget") as GameObject ?? target;
        t.onCompleteParams = Arg(args, "oncompleteparams");

        bool local = t.isLocal;
        Vector3 start = t.Current();
        var path = new List<Vector3> { start };
        if (kind == Kind.Shake) path.Add(start);
        else if (kind == Kind.Scale) path.Add(ToVector(Arg(args, "scale"), x => x.localScale));
        else if (kind == Kind.Rotate)
        {
            Vector3 to = ToVector(Arg(args, "rotation"), x => local ? x.localEulerAngles : x.eulerAngles);
            path.Add(new Vector3(start.x + Turn(start.x, to.x), start.y + Turn(start.y, to.y), start.z + Turn(start.z, to.z)));
        }
        else if (Arg(args, "path") is IEnumerable)
            foreach (object p in (IEnumerable)Arg(args, "path")) path.Add(ToVector(p, x => local ? x.localPosition : x.position));
        else path.Add(ToVector(Arg(args, "position"), x => local ? x.localPosition : x.position));
        if (from) { path.Reverse(); t.Apply(path[0]); }
        t.points = path.ToArray();
        t.lengths = new float[t.points.Length];
        for (int i = 1; i < t.points.Length; i++) t.lengths[i] = t.lengths[i - 1] + (t.points[i] - t.points[i - 1]).magnitude;
        return t;
    }

    // the shortest turn from one angle to another, in degrees
    static float Turn(float from, float to)
    {
        float d = (to - from) % 360f;
        if (d > 180f) d -= 360f;
        if (d < -180f) d += 360f;
        return d;
    }

    /// <summary>
    /// Follows straight segments between the points, by distance along them. iTween moves along a
    /// path as a curved spline through the points.
    /// </summary>
    Vector3 PointAt(float t)
    {
        float total = lengths[lengths.Length - 1];
        if (total <= 0f) return points[points.Length - 1];
        float at = t * total;
        int i = 1;
        while (i < points.Length - 1 && lengths[i] < at) i++;
        float seg = lengths[i] - lengths[i - 1];
        float f = seg > 0f ? (at - lengths[i - 1]) / seg : 1f;
        return points[i - 1] + (points[i] - points[i - 1]) * f;
    }

    void Update()
    {
        if (stopped) return;
        if (delay > 0f) { delay -= Time.deltaTime; return; }
        elapsed += Time.deltaTime;
        float t = time > 0f ? elapsed / time : 1f;
        if (loop == LoopType.pingPong)
        {
            t %= 2f;
            if (t > 1f) t = 2f - t;
        }
        else if (t >= 1f) { Finish(true); return; }
        Step(t);
    }

    void Step(float t)
    {
        if (kind == Kind.Shake)
        {
            float left = 1f - t;
            Vector3 r = new Vector3(Jitter() * shakeAmount.x, Jitter() * shakeAmount.y, Jitter() * shakeAmount.z);
            Apply(points[0] + r * left);
            return;
        }
        Vector3 p = PointAt(Ease(ease, t));
        if (kind == Kind.Move)
        {
            if (lookTarget != null) transform.LookAt(lookTarget);
            else if (orientToPath) { Vector3 ahead = PointAt(Math.Min(1f, Ease(ease, t) + 0.01f)); if ((ahead - p).sqrMagnitude > 0f) LookTowards(ahead); }
        }
        Apply(p);
    }

    void LookTowards(Vector3 point)
    {
        transform.LookAt(isLocal && transform.parent != null ? transform.parent.TransformPoint(point) : point);
    }

    static float Jitter() { return (float)(shakeRandom.NextDouble() * 2.0 - 1.0); }

    void Finish(bool complete)
    {
        if (stopped) return;
        stopped = true;
        if (complete) Apply(kind == Kind.Shake ? points[0] : points[points.Length - 1]);
        Destroy(this);
        if (complete && !string.IsNullOrEmpty(onComplete) && onCompleteTarget != null)
        {
            // a target without the method is left alone (callers name callbacks their targets lack)
            if (onCompleteParams != null) onCompleteTarget.SendMessage(onComplete, onCompleteParams, SendMessageOptions.DontRequireReceiver);
            else onCompleteTarget.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
        }
    }

    static float Ease(EaseType type, float t)
    {
        switch (type)
        {
            case EaseType.easeInCubic: return t * t * t;
            case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : 1f - (2f - 2f * t) * (2f - 2f * t) / 2f;
            case EaseType.easeOutBack: { const float s = 1.70158f; float u = t - 1f; return 1f + (s + 1f) * u * u * u + s * u * u; }
            case EaseType.easeOutBounce:
                if (t < 1f / 2.75f) return 7.5625f * t * t;
                if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
            case EaseType.easeOutElastic:
                if (t <= 0f || t >= 1f) return t;
                return (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1);
            case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
            default: return t;
        }
    }
}
