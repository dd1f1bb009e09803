// Stands in for the NGUI kit: layout and scrolling (UIGrid, UITable, UIScrollView, UIDragScrollView, SpringPanel, UIAnchor).
using System.Collections.Generic;
using UnityEngine;

// Lays its children out in cells of cellWidth x cellHeight, maxPerLine to a line (0: one line).
public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }
    public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool hideInactive = true;

    void Start() { Reposition(); }

    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        }
        if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        else if (sorting == Sorting.Horizontal) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
        else if (sorting == Sorting.Vertical) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
        else if (sorting == Sorting.Custom) Sort(list);
        return list;
    }

    protected virtual void Sort(List<Transform> list) { }

    public Transform GetChild(int index)
    {
        List<Transform> list = GetChildList();
        return index >= 0 && index < list.Count ? list[index] : null;
    }

    public void Reposition() { Place(GetChildList()); }

    // Takes the child out of the layout (it stays a child) and lays out the others again.
    public bool RemoveChild(Transform t)
    {
        List<Transform> list = GetChildList();
        if (!list.Remove(t)) return false;
        Place(list);
        return true;
    }

    void Place(List<Transform> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            int along = maxPerLine > 0 ? i % maxPerLine : i;
            int across = maxPerLine > 0 ? i / maxPerLine : 0;
            Vector3 p = list[i].localPosition;
            if (arrangement == Arrangement.Horizontal) { p.x = cellWidth * along; p.y = -cellHeight * across; }
            else { p.x = cellWidth * across; p.y = -cellHeight * along; }
            list[i].localPosition = p;
        }
    }
}

// Lays its active children out in rows of `columns` (0: one row); each column and row is as wide / high as its largest child's widget.
public class UITable : MonoBehaviour
{
    public int columns;

    void Start() { Reposition(); }

    public List<Transform> GetChildList()
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (t.gameObject.activeSelf) list.Add(t);
        }
        return list;
    }

    public void Reposition()
    {
        List<Transform> list = GetChildList();
        int cols = columns > 0 ? columns : System.Math.Max(1, list.Count);
        int rows = (list.Count + cols - 1) / cols;
        float[] w = new float[cols], h = new float[rows];
        for (int i = 0; i < list.Count; i++)
        {
            // Column widths and row heights come only from each widget's width and height, not
            // from where the widget sits. NGUI's UITable measures each child's bounds and adds its
            // padding.
            foreach (UIWidget wd in list[i].GetComponentsInChildren<UIWidget>())
            {
                w[i % cols] = System.Math.Max(w[i % cols], wd.width);
                h[i / cols] = System.Math.Max(h[i / cols], wd.height);
            }
        }
        for (int i = 0; i < list.Count; i++)
        {
            Vector3 p = list[i].localPosition;
            p.x = 0; p.y = 0;
            for (int c = 0; c < i % cols; c++) p.x += w[c];
            for (int r = 0; r < i / cols; r++) p.y -= h[r];
            list[i].localPosition = p;
        }
    }
}

// A scrolled area: its panel moves; ResetPosition scrolls back to where it started.
public class UIScrollView : MonoBehaviour
{
    bool mHome;
    Vector3 mHomePos;
    Vector2 mHomeClip;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }

    void Start() { Remember(); }

    void Remember()
    {
        if (mHome) return;
        mHome = true;
        mHomePos = transform.localPosition;
        UIPanel p = panel;
        if (p != null) mHomeClip = p.clipOffset;
    }

    /// <summary>
    /// Returns the panel to the position and clip offset saved at its first Start or ResetPosition.
    /// NGUI's ResetPosition instead measures the content's bounds and scrolls to the content's
    /// top-left edge.
    /// </summary>
    public void ResetPosition()
    {
        Remember();
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
        transform.localPosition = mHomePos;
        UIPanel p = panel;
        if (p != null) p.clipOffset = mHomeClip;
    }
}

public class UIDragScrollView : MonoBehaviour
{
    [HideInInspector] public UIScrollView scrollView;

    void Start() { if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject); }
}

// Moves a panel towards target frame by frame (faster with more strength), keeping its clipped area in place.
public class SpringPanel : MonoBehaviour
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;

    void Update()
    {
        Vector3 before = transform.localPosition;
        Vector3 after = Vector3.Lerp(before, target, 1f - (float)System.Math.Exp(-strength * Time.deltaTime));
        if ((after - target).sqrMagnitude < 0.01f) { after = target; enabled = false; }
        transform.localPosition = after;
        UIPanel p = GetComponent<UIPanel>();
        if (p != null) p.clipOffset -= (Vector2)(after - before);
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }
}

/// <summary>
/// Only holds a camera and never moves its object. NGUI's UIAnchor places its object against a side
/// or corner of the screen or of a container.
/// </summary>
public class UIAnchor : MonoBehaviour
{
    [HideInInspector] public Camera uiCamera;
}
