using System;
using UnityEngine;
using Y4;
using I10NLibrary.Extensions;

/// <summary>
/// Helpers shared by the whole client: server requests, child objects of the UI, red points, shared panels and time texts.
/// </summary>
public static class Common
{
    public const string redPointPath = "MUI/util/redPoint";
    public const string showRewardPath = "MUI/util/ShowReward";
    public const string shadowPath = "battle/yingzi";

    private const string redPointName = "redPoint";

    //<---------------------------------------- net ------------------------------/
    /// <summary>
    /// Sends command commandId with the params to the data server; handler gets the answer.
    /// needLoading shows the loading mark while the request runs.
    /// </summary>
    public static void netRequest(string commandId, Action<ReponseBody> handler = null, bool needLoading = true, params string[] formContent)
    {
        NetHandler net = new GameObject("netHandler").AddComponent<NetHandler>();
        net.isShowLoading = needLoading;
        net.handler = handler;
        if (formContent == null || formContent.Length == 0)
        {
            net.request(commandId);
        }
        else
        {
            net.request(commandId, formContent);
        }
    }

    public static void netRequest<T>(string commandId, Action<T> handler, bool needLoading = true, params string[] formContent) where T : ReponseBody
    {
        netRequest(commandId, handler == null ? null : new Action<ReponseBody>(data => handler(data as T)), needLoading, formContent);
    }

    public static void netRequest_s(string commandId, Action<ReponseBody> handler = null, bool needLoading = true, params string[] formContent)
    {
        netRequest(commandId, handler, needLoading, formContent);
    }

    /// <summary>
    /// Reads the new chat messages of a channel from the chat server.
    /// </summary>
    public static void ChatQuery(ChatType type, Action<ResponseBodyChat> handler)
    {
        new GameObject("chatHandler").AddComponent<ChatNetHandler>().request(type, handler);
    }

    //<---------------------------------------- children ------------------------------/
    /// <summary>
    /// The object of that name under go: a direct child first, else the first found depth-first.
    /// </summary>
    public static GameObject FindChild(GameObject go, string name)
    {
        Transform child = go.transform.Find(name);
        if (child == null)
        {
            child = FindChildAll(go.transform, name);
        }
        return child == null ? null : child.gameObject;
    }

    /// <summary>
    /// The first transform of that name in the whole subtree of parent, depth-first.
    /// </summary>
    public static Transform FindChildAll(Transform parent, string name)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.name == name)
            {
                return child;
            }
            Transform found = FindChildAll(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Puts child under parent at the parent's origin; changeLayer gives the child's tree the parent's layer.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject child, bool changeLayer = true)
    {
        Transform t = child.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        if (changeLayer)
        {
            ChangeLayer(child, parent.layer);
        }
        return child;
    }

    public static GameObject Instantiate(GameObject parent, UnityEngine.Object prefab, bool changeLayer = true)
    {
        return AddChild(parent, UnityEngine.Object.Instantiate(prefab) as GameObject, changeLayer);
    }

    public static T Instantiate<T>(GameObject parent, UnityEngine.Object prefab, bool changeLayer = true) where T : Component
    {
        return GetComponent<T>(Instantiate(parent, prefab, changeLayer));
    }

    /// <summary>
    /// The component T of go, added when go has none.
    /// </summary>
    public static T GetComponent<T>(GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        if (component == null)
        {
            component = go.AddComponent<T>();
        }
        return component;
    }

    /// <summary>
    /// Takes the children of go away (all but those named in except) and destroys them.
    /// </summary>
    public static void ClearChildren(GameObject go, params string[] except)
    {
        Transform t = go.transform;
        for (int i = t.childCount - 1; i >= 0; i--)
        {
            Transform child = t.GetChild(i);
            if (except != null && Array.IndexOf(except, child.name) != -1)
            {
                continue;
            }
            child.parent = null;
            UnityEngine.Object.Destroy(child.gameObject);
        }
    }

    public static void ChangeLayer(GameObject go, int layer)
    {
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++)
        {
            ChangeLayer(t.GetChild(i).gameObject, layer);
        }
    }

    /// <summary>
    /// Destroys the object found by that name.
    /// </summary>
    public static void Destroy(string name)
    {
        ResManager.destroyObj(name);
    }

    public static void FadeIn(GameObject go, float time)
    {
        TweenAlpha.Begin(go, time, 1f);
    }

    public static void FadeOut(GameObject go, float time)
    {
        TweenAlpha.Begin(go, time, 0f);
    }

    /// <summary>
    /// Puts the shadow under a model.
    /// </summary>
    public static GameObject AddShadow(GameObject go)
    {
        return ResManager.getRes(shadowPath, go);
    }

    //<---------------------------------------- red point ------------------------------/
    /// <summary>
    /// Shows the red point on go with num (or without a number); num 0 or less takes it away.
    /// </summary>
    public static UILabel AddRedPoint(GameObject go, int num, bool isShowNum = true)
    {
        Transform point = go.transform.Find(redPointName);
        if (num <= 0)
        {
            if (point != null)
            {
                point.parent = null;
                UnityEngine.Object.Destroy(point.gameObject);
            }
            return null;
        }
        if (point == null)
        {
            point = Instantiate(go, ResManager.getRes(redPointPath)).transform;
            point.name = redPointName;
            UISprite bg = go.GetComponent<UISprite>();
            if (bg != null)
            {
                point.localPosition = new Vector3(bg.width / 2f, bg.height / 2f, 0);
            }
        }
        UILabel label = point.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.text = isShowNum ? num.ToString() : string.Empty;
        }
        return label;
    }

    /// <summary>
    /// One less on the red point of go; it goes away at 0 or when it shows no number.
    /// </summary>
    public static void ReduceRedPoint(GameObject go)
    {
        Transform point = go.transform.Find(redPointName);
        if (point == null)
        {
            return;
        }
        UILabel label = point.GetComponentInChildren<UILabel>();
        int num;
        if (label == null || !int.TryParse(label.text, out num))
        {
            num = 1;
        }
        AddRedPoint(go, num - 1, true);
    }

    //<---------------------------------------- panels ------------------------------/
    /// <summary>
    /// Opens the reward panel; the caller fills it with SetInfo.
    /// </summary>
    public static ShowReward ShowReward()
    {
        return GameUiHandler.instance.AddToGameUi<ShowReward>(ResManager.getRes(showRewardPath) as GameObject);
    }

    /// <summary>
    /// Takes the town's hub buttons (townUI) away from the UI root before another scene.
    /// </summary>
    public static void RemoveTownUI()
    {
        if (GameUiHandler.instance == null)
        {
            return;
        }
        GameObject townUI = GameUiHandler.instance.GetClidByName("townUI");
        while (townUI != null)
        {
            townUI.transform.parent = null;
            UnityEngine.Object.Destroy(townUI);
            townUI = GameUiHandler.instance.GetClidByName("townUI");
        }
    }

    //<---------------------------------------- time ------------------------------/
    /// <summary>
    /// Milliseconds left as hh:mm:ss (hours not cut at a day).
    /// </summary>
    public static string MsecToRemainTime(int msec)
    {
        TimeSpan span = TimeSpan.FromMilliseconds(Math.Max(msec, 0));
        return string.Format("{0:00}:{1:00}:{2:00}", (int)span.TotalHours, span.Minutes, span.Seconds);
    }

    /// <summary>
    /// Seconds left as the "剩余 x天y小时" text of the activities.
    /// </summary>
    public static string ProcessRemainTime(string seconds)
    {
        TimeSpan span = new TimeSpan(0, 0, int.Parse(seconds));
        string dayHour;
        if (span.Days > 0)
        {
            dayHour = string.Format(ExtendedMonoBehaviour._("{0}天{1}小时"), span.Days, span.Hours);
        }
        else
        {
            dayHour = string.Format(ExtendedMonoBehaviour._("{0}小时"), span.Hours);
        }
        return string.Format(ExtendedMonoBehaviour._("剩余[1ae515]{0}[-]"), dayHour);
    }

    /// <summary>
    /// How long ago a server time (Unix seconds) was: "x天前", "x小时前", "x分钟前" or "刚刚".
    /// </summary>
    public static string TimeParseBySeco(long seconds)
    {
        TimeSpan span = DateTime.Now - UnixTime.UnixTimeToDateTime(seconds);
        if (span.TotalDays >= 1)
        {
            return string.Format(ExtendedMonoBehaviour._("{0}天前"), (int)span.TotalDays);
        }
        if (span.TotalHours >= 1)
        {
            return string.Format(ExtendedMonoBehaviour._("{0}小时前"), (int)span.TotalHours);
        }
        if (span.TotalMinutes >= 1)
        {
            return string.Format(ExtendedMonoBehaviour._("{0}分钟前"), (int)span.TotalMinutes);
        }
        return ExtendedMonoBehaviour._("刚刚");
    }
}
