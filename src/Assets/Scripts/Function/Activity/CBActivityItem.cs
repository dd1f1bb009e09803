/*
 * A single tab in the activity list. SetInfo stores the activity type and click callback, names
 * the object "cb_" plus the pid, and adds a red point when the player flag for that pid has a
 * positive state. A click or OnSelected marks the toggle as start-active and reports the tab to
 * its owner.
 */
using UnityEngine;
using Y4;
using System;
using System.Collections.Generic;

public class CBActivityItem : MonoBehaviour {
    public UILabel nameLbl;
    [NonSerialized]
    public ActivityType activityType;

    public Action<CBActivityItem> onItemClick;

    public void SetInfo(ActivityType item, Action<CBActivityItem> OnItemClick,List<InstPlayerFlag> flagList) {
        onItemClick = OnItemClick;
        nameLbl.text = item.name;
        activityType = item;
        gameObject.name = "cb_" + item.pid;
        InstPlayerFlag flag = flagList.Find((InstPlayerFlag a) => {
            return a.funstionId.Equals(activityType.pid);
        });
        // If no flag matches the pid, no red point is added.
        if (Equals(flag, null)) {
            return;
        }
        // The flag state is read as a count, so "3" adds a red point with 3 and "0" adds none.
        int stateInt = int.Parse(flag.state);
        if (stateInt > 0) {
            Common.AddRedPoint(gameObject, stateInt, true);
        }
    }

    public void OnSelected() {
        gameObject.GetComponent<UIToggle>().startsActive = true;
        onItemClick(this);
    }

    void OnClick() {
        SoundManager.clickSound();
        OnSelected();
    }
}
