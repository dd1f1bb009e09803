/*
 * A modal message box. SetInfo fills the text and the two button labels, can hide the cancel
 * button, and wires both buttons to Close. Close plays the click sound, destroys the box and then
 * runs the handler of the button that was pressed. Instance points at the box whose Awake ran
 * last.
 */
using System;
using UnityEngine;
using I10NLibrary.Extensions;

/// <summary>
/// The component on the root of the message box prefab (MUI/util/messageBox): the text, the ok and cancel buttons and their labels.
/// Instance is the box shown last.
/// </summary>
public class MessagePanel : MonoBehaviour
{
    public static MessagePanel Instance;

    public UILabel contentLbl;
    public GameObject okBtn;
    public UILabel okBtnLbl;
    public GameObject cancelBtn;
    public UILabel cancelBtnLbl;

    private Action okHandler;
    private Action cancelHandler;

    void Awake()
    {
        Instance = this;
    }

    public void SetInfo(Action okHandler, Action cancelHandler, string text, string okLabel, string cancelLabel, bool single)
    {
        this.okHandler = okHandler;
        this.cancelHandler = cancelHandler;
        contentLbl.text = text;
        okBtnLbl.text = string.IsNullOrEmpty(okLabel) ? ExtendedMonoBehaviour._("确定") : okLabel;
        cancelBtnLbl.text = string.IsNullOrEmpty(cancelLabel) ? ExtendedMonoBehaviour._("取消") : cancelLabel;
        cancelBtn.SetActive(!single);
        if (single)
        {
            Vector3 pos = okBtn.transform.localPosition;
            // With the cancel button hidden, the ok button moves to x = 0 and keeps its y and z,
            // so it sits centred.
            okBtn.transform.localPosition = new Vector3(0, pos.y, pos.z);
        }
        // Assigning onClick replaces any earlier listener, so calling SetInfo again on the same
        // box does not stack handlers.
        UIEventListener.Get(okBtn).onClick = OnOkClick;
        UIEventListener.Get(cancelBtn).onClick = OnCancelClick;
    }

    void OnOkClick(GameObject obj)
    {
        Close(okHandler);
    }

    void OnCancelClick(GameObject obj)
    {
        Close(cancelHandler);
    }

    void Close(Action handler)
    {
        SoundManager.clickSound();
        // Destroy takes effect at the end of the frame, so the handler below still runs while this
        // box exists and may open a new box.
        Destroy(gameObject);
        if (handler != null)
        {
            handler();
        }
    }
}
