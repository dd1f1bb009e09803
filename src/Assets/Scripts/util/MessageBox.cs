using System;
using UnityEngine;

/// <summary>
/// Opens the message box: Show asks with ok and cancel, ShowSingle tells with one ok button.
/// An empty label keeps the button's default text; the handlers run after the box closes.
/// </summary>
public static class MessageBox
{
    public const string prefabPath = "MUI/util/messageBox";

    //isShowTop 把最后弹出的框放到此深度，高于其它界面
    private const int topDepth = 100;

    public static void Show(Action okHandler, string text, string okLabel = "")
    {
        Open(okHandler, null, text, okLabel, string.Empty, false);
    }

    public static void Show(Action okHandler, Action cancelHandler, string text, string okLabel = "", string cancelLabel = "")
    {
        Open(okHandler, cancelHandler, text, okLabel, cancelLabel, false);
    }

    public static void ShowSingle(string text)
    {
        Open(null, null, text, string.Empty, string.Empty, true);
    }

    public static void ShowSingle(Action okHandler, string text, string okLabel = "")
    {
        Open(okHandler, null, text, okLabel, string.Empty, true);
    }

    public static void isShowTop()
    {
        if (MessagePanel.Instance == null)
        {
            return;
        }
        UIPanel panel = MessagePanel.Instance.GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.depth = topDepth;
        }
    }

    private static void Open(Action okHandler, Action cancelHandler, string text, string okLabel, string cancelLabel, bool single)
    {
        GameObject box = GameUiHandler.instance.AddToGameUi(ResManager.getRes(prefabPath) as GameObject);
        box.name = "messageBox";
        Common.GetComponent<MessagePanel>(box).SetInfo(okHandler, cancelHandler, text, okLabel, cancelLabel, single);
    }
}
