// Stands in for the NGUI kit: tweens (UITweener, TweenAlpha, TweenPosition, TweenScale).
using System.Collections.Generic;
using UnityEngine;

// Moves its factor from 0 to 1 (or back) over duration seconds of frames, then runs onFinished.
public abstract class UITweener : MonoBehaviour
{
    public static UITweener current;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    float mFactor, mDir = 1f;

    void Update()
    {
        // Time.deltaTime follows Time.timeScale here, and the factor moves in a straight line with
        // no delay or looping style. NGUI's UITweener ignores the time scale by default and also
        // has a delay, an animation curve and looping styles.
        mFactor = Mathf.Clamp01(mFactor + mDir * (duration > 0f ? Time.deltaTime / duration : 1f));
        Sample(mFactor);
        if (mDir > 0f ? mFactor < 1f : mFactor > 0f) return;
        enabled = false;
        UITweener before = current;
        current = this;
        EventDelegate.Execute(onFinished, this);
        current = before;
    }

    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }
    public void Play(bool forward) { mDir = forward ? 1f : -1f; enabled = true; }
    public void ResetToBeginning() { mFactor = mDir < 0f ? 1f : 0f; Sample(mFactor); }
    public void Sample(float factor) { OnUpdate(factor); }
    protected abstract void OnUpdate(float factor);

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T t = go.GetComponent<T>();
        if (t == null) t = go.AddComponent<T>();
        t.duration = duration;
        t.mFactor = 0f;
        t.mDir = 1f;
        return t;
    }

    // A zero duration lands on the end value at once.
    protected void Launch()
    {
        if (duration > 0f) { enabled = true; return; }
        Sample(1f);
        enabled = false;
    }
}

// Fades the widget or panel on its object (or, without one, those below it).
public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;

    UIRect[] Rects()
    {
        UIRect r = GetComponent<UIRect>();
        return r != null ? new[] { r } : GetComponentsInChildren<UIRect>();
    }

    protected override void OnUpdate(float factor)
    {
        float a = Mathf.Lerp(from, to, factor);
        foreach (UIRect r in Rects()) r.alpha = a;
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha t = Begin<TweenAlpha>(go, duration);
        UIRect[] rs = t.Rects();
        t.from = rs.Length > 0 ? rs[0].alpha : 1f;
        t.to = alpha;
        t.Launch();
        return t;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void OnUpdate(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition t = Begin<TweenPosition>(go, duration);
        t.from = go.transform.localPosition;
        t.to = pos;
        t.Launch();
        return t;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;

    protected override void OnUpdate(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale t = Begin<TweenScale>(go, duration);
        t.from = go.transform.localScale;
        t.to = scale;
        t.Launch();
        return t;
    }
}
