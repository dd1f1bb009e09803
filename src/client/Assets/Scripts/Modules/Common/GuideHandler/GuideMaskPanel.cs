/*
 * A full-screen click blocker for guide step changes. instance creates it under the game UI root
 * on first use, and Awake gives it a 4000 by 4000 box collider that starts off. Show switches the
 * collider, and Update switches it off once a guide is shown but has no target button.
 */
using UnityEngine;

/// <summary>
/// 新手引导切换步骤时挡住全屏点击的遮罩, 放在 UI 根下, 没有时自动创建
/// </summary>
public class GuideMaskPanel : MonoBehaviour
{
    private static GuideMaskPanel _instance;

    private BoxCollider box;

    public static GuideMaskPanel instance
    {
        get
        {
            // Returns null while there is no game UI root to hang the mask on.
            if (_instance == null && GameUiHandler.instance != null)
            {
                GameObject go = new GameObject("guideMask");
                go.transform.parent = GameUiHandler.instance.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                go.layer = GameUiHandler.instance.gameObject.layer;
                _instance = go.AddComponent<GuideMaskPanel>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        // AddComponent runs Awake at once, so _instance and the collider are already set before
        // the getter returns.
        _instance = this;
        box = GetComponent<BoxCollider>();
        if (box == null)
        {
            // A collider already on the object keeps its own size.
            box = gameObject.AddComponent<BoxCollider>();
            box.size = new Vector3(4000, 4000, 0);
        }
        box.enabled = false;
    }

    /// <summary>
    /// 显示或隐藏遮罩
    /// </summary>
    public void Show(bool show)
    {
        box.enabled = show;
    }

    /// <summary>
    /// 引导的目标已不在且还没找到下一个 (下一个在要从主城打开的界面里) 时, 遮罩不再挡住点击
    /// </summary>
    void Update()
    {
        if (box.enabled && GuideHandler.guideObj != null && GuideHandler.targetBtn == null)
        {
            box.enabled = false;
        }
    }

    void OnDestroy()
    {
        if (_instance == this)
            _instance = null;
    }
}
