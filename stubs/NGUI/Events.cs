// Stands in for the NGUI kit: events and input widgets (EventDelegate, UIEventListener, UICamera, UIButton, UIToggle, UIToggledObjects, UIInput, UIProgressBar, UISlider, UITooltip).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    public MonoBehaviour target;
    public string methodName;
    readonly Callback mCallback;

    public EventDelegate(Callback call) { mCallback = call; }
    public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

    // Runs the callback, or the named method of the target; a parameter of the sender's type gets the sender.
    public bool Execute() { return Execute((Component)null); }
    internal bool Execute(Component sender)
    {
        if (mCallback != null) { mCallback(); return true; }
        if (target == null || string.IsNullOrEmpty(methodName)) return false;
        for (System.Type t = target.GetType(); t != null; t = t.BaseType)
            foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (m.Name != methodName) continue;
                ParameterInfo[] ps = m.GetParameters();
                object[] args = new object[ps.Length];
                for (int i = 0; i < ps.Length; i++)
                {
                    System.Type pt = ps[i].ParameterType;
                    if (sender != null && pt.IsInstanceOfType(sender)) args[i] = sender;
                    else if (sender != null && pt == typeof(GameObject)) args[i] = sender.gameObject;
                    else if (pt.IsValueType) args[i] = System.Activator.CreateInstance(pt);
                }
                try { m.Invoke(target, args); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
                return true;
            }
        Debug.LogError("EventDelegate: " + target.GetType().Name + "." + methodName + " not found");
        return false;
    }

    public static void Execute(List<EventDelegate> list) { Execute(list, null); }
    internal static void Execute(List<EventDelegate> list, Component sender)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray()) if (d != null) d.Execute(sender);
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        foreach (EventDelegate d in list) if (d.mCallback == callback) return d;
        EventDelegate added = new EventDelegate(callback);
        list.Add(added);
        return added;
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        return Add(list, callback);
    }
}

// Holds one object's event callbacks; the engine's OnClick / OnPress messages call them.
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick;
    public BoolDelegate onPress;

    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}

public class UICamera : MonoBehaviour
{
    public enum ClickNotification { None, Always, BasedOnDelta }

    public class MouseOrTouch
    {
        public ClickNotification clickNotification = ClickNotification.Always;
    }

    public static List<UICamera> list = new List<UICamera>();
    public static MouseOrTouch currentTouch = new MouseOrTouch();
    // the UI object under the last touch (null: none), as the camera's raycast sets it
    public static GameObject hoveredObject;

    static UICamera() { Player.Touched += touched => hoveredObject = Raycast(touched); }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }

    // A touch on a UI object (under a root holding a UICamera) is on that object. A touch on anything else (the town's
    // buildings, models) lies under the UI where the UI's enabled box colliders leave no part of the screen open (a
    // full-screen mask, a frame around a target with the target); the screen is centred on the UI root in its units, as
    // a pixel-perfect UIRoot lays it out. The stand-in lays out no 3D scene, so the topmost of those colliders (the last
    // in the tree) stands for the one at the touch; else none.
    static GameObject Raycast(GameObject touched)
    {
        float w = Screen.width / 2f, h = Screen.height / 2f;
        List<float[]> rects = new List<float[]>();    // xMin, yMin, xMax, yMax on the screen
        List<GameObject> hits = new List<GameObject>();
        foreach (UICamera ui in list.ToArray())
        {
            Transform root = ui.transform.root;
            if (touched.transform.root == root) return touched;
            foreach (BoxCollider box in root.GetComponentsInChildren<BoxCollider>())
            {
                if (!box.enabled) continue;
                Vector3 a = root.InverseTransformPoint(box.transform.TransformPoint(box.center - box.size / 2));
                Vector3 b = root.InverseTransformPoint(box.transform.TransformPoint(box.center + box.size / 2));
                float[] r = { Mathf.Max(-w, Mathf.Min(a.x, b.x)), Mathf.Max(-h, Mathf.Min(a.y, b.y)),
                    Mathf.Min(w, Mathf.Max(a.x, b.x)), Mathf.Min(h, Mathf.Max(a.y, b.y)) };
                if (r[2] > r[0] && r[3] > r[1]) { rects.Add(r); hits.Add(box.gameObject); }
            }
        }
        // the screen cut at every box edge: each cell wider and taller than a pixel must lie in a box
        List<float> xs = new List<float> { -w, w }, ys = new List<float> { -h, h };
        foreach (float[] r in rects) { xs.Add(r[0]); xs.Add(r[2]); ys.Add(r[1]); ys.Add(r[3]); }
        xs.Sort(); ys.Sort();
        for (int i = 1; i < xs.Count; i++)
            for (int j = 1; j < ys.Count; j++)
            {
                if (xs[i] - xs[i - 1] < 1 || ys[j] - ys[j - 1] < 1) continue;
                float x = (xs[i] + xs[i - 1]) / 2, y = (ys[j] + ys[j - 1]) / 2;
                if (!rects.Exists(r => r[0] <= x && x <= r[2] && r[1] <= y && y <= r[3])) return null;
            }
        return hits.Count == 0 ? null : hits[hits.Count - 1];
    }
}

public class UIButtonColor : MonoBehaviour
{
    public enum State { Normal, Hover, Pressed, Disabled }

    [HideInInspector] public GameObject tweenTarget;
    protected State mState = State.Normal;

    public State state { get { return mState; } }
    public virtual void SetState(State state, bool instant) { mState = state; }

    protected UISprite TargetSprite()
    {
        GameObject go = tweenTarget != null ? tweenTarget : gameObject;
        return go.GetComponent<UISprite>();
    }
}

public class UIButton : UIButtonColor
{
    public static UIButton current;
    public List<EventDelegate> onClick = new List<EventDelegate>();
    [SerializeField] string mNormalSprite;

    // Off when the component or its collider is off.
    public bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider c = GetComponent<Collider>();
            return c == null || c.enabled;
        }
        set
        {
            if (isEnabled == value) return;
            Collider c = GetComponent<Collider>();
            if (c != null) c.enabled = value; else enabled = value;
            SetState(value ? State.Normal : State.Disabled, false);
        }
    }

    public string normalSprite
    {
        get { return mNormalSprite; }
        set
        {
            mNormalSprite = value;
            UISprite sp = TargetSprite();
            if (sp != null && mState == State.Normal) sp.spriteName = value;
        }
    }

    public override void SetState(State state, bool instant)
    {
        base.SetState(state, instant);
        UISprite sp = TargetSprite();
        if (sp != null && state == State.Normal && !string.IsNullOrEmpty(mNormalSprite)) sp.spriteName = mNormalSprite;
    }

    void OnClick()
    {
        if (current != null || !isEnabled) return;
        current = this;
        try { EventDelegate.Execute(onClick, this); }
        finally { current = null; }
    }
}

// A check box; toggles of the same non-zero group are exclusive.
public class UIToggle : MonoBehaviour
{
    public static List<UIToggle> list = new List<UIToggle>();
    public static UIToggle current;

    public int group;
    public bool startsActive;
    public UIWidget activeSprite;
    public Animation activeAnimation;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    bool mIsActive, mStarted;

    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted) startsActive = value;
            else if (group == 0 || value) Set(value);
        }
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }

    void Start()
    {
        if (mStarted) return;
        mIsActive = !startsActive;
        mStarted = true;
        Set(startsActive);
    }

    void OnClick() { if (enabled) value = !value; }

    void Set(bool state)
    {
        if (state && group != 0)
            foreach (UIToggle t in list.ToArray())
                if (t != this && t.group == group && t.mIsActive) t.Set(false);
        if (mIsActive == state) return;
        mIsActive = state;
        if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
        UIToggle before = current;
        current = this;
        EventDelegate.Execute(onChange, this);
        current = before;
    }
}

// Shows the objects of "activate" while the toggle on its object is on, those of "deactivate" while it is off (a tab's page).
public class UIToggledObjects : MonoBehaviour
{
    public List<GameObject> activate = new List<GameObject>();
    public List<GameObject> deactivate = new List<GameObject>();

    void Awake() { GetComponent<UIToggle>().onChange.Add(new EventDelegate(Toggle)); }

    void Toggle()
    {
        bool on = UIToggle.current.value;
        foreach (GameObject g in activate) g.SetActive(on);
        foreach (GameObject g in deactivate) g.SetActive(!on);
    }
}

// A text field; the label shows the value, or the default text when it is empty.
public class UIInput : MonoBehaviour
{
    public static UIInput current;

    public UILabel label;
    public int characterLimit;
    public Color activeTextColor = Color.white;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] string mValue = "", mDefaultText = "";

    public string defaultText { get { return mDefaultText; } set { mDefaultText = value ?? ""; UpdateLabel(); } }

    public string value
    {
        get { return mValue; }
        set
        {
            string v = value ?? "";
            if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
            if (v == mValue) return;
            mValue = v;
            UpdateLabel();
            current = this;
            EventDelegate.Execute(onChange, this);
            current = null;
        }
    }

    void Start()
    {
        if (label != null && mValue.Length == 0 && mDefaultText.Length == 0) mDefaultText = label.text;
        UpdateLabel();
    }

    public void Submit()
    {
        current = this;
        EventDelegate.Execute(onSubmit, this);
        current = null;
    }

    void UpdateLabel() { if (label != null) label.text = mValue.Length > 0 ? mValue : mDefaultText; }
}

public class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    [SerializeField] float mValue = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == mValue) return;
            mValue = v;
            current = this;
            EventDelegate.Execute(onChange, this);
            current = null;
        }
    }
}

public class UISlider : UIProgressBar { }

// Shows one line of help text in the tooltip's label; empty text hides it.
public class UITooltip : MonoBehaviour
{
    static UITooltip mInstance;
    public UILabel text;

    void Awake() { mInstance = this; }
    void OnDestroy() { if (mInstance == this) mInstance = null; }

    public static void ShowText(string tooltipText)
    {
        if (mInstance == null || mInstance.text == null) return;
        mInstance.text.text = tooltipText ?? "";
        mInstance.text.enabled = !string.IsNullOrEmpty(tooltipText);
    }
}
