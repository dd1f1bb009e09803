/*
 * A button in the daily activity menu. Either SetInfo overload sets the activity kind, the icon,
 * the GameObject name ("daily_" plus the pid) and an optional red point count. A click plays a
 * sound and passes the item to the callback that SetInfo stored. OnItemClick is only assigned in
 * SetInfo, so SetInfo must run before the button can be clicked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// 活动类型菜单项
public class DailyActivityItem: MonoBehaviour {
	public UITexture Img; // 活动按钮对应的图片对象
	public Action<DailyActivityItem> OnItemClick; // 选中对应菜单项时的回调

	[NonSerialized]
	public string Pid;
	[NonSerialized]
	public ActivityType_Enum activityType;
	[NonSerialized]
	public int state;
	[NonSerialized]
	public Y4.ActivityType item;

	private void OnClick() {
		SoundManager.clickSound ();
		OnItemClick( this );
	}

    /// <summary>
    /// Maps item.type "9", "1" and "10" to an activity kind and an icon. Any other type keeps the
    /// default kind and loads "img/activity/" with an empty name. The red point count comes from
    /// the flag whose funstionId equals the pid.
    /// </summary>
    public void SetInfo(Y4.ActivityType item, Action<DailyActivityItem> onItemClick, List<Y4.InstPlayerFlag> flagList)
    {
        OnItemClick = onItemClick;
        this.Pid = item.pid;
        this.item = item;
        this.gameObject.name = "daily_" + Pid;

        var imgName = string.Empty;
        switch (item.type)
        {
            case "9":
                this.activityType = ActivityType_Enum.ConsumeDiamond;
                imgName = "consumeDiamond";
                break;
            case "1":
                this.activityType = ActivityType_Enum.RechargeActivity;
                imgName = "recharge";
                break;
            case "10":
                this.activityType = ActivityType_Enum.RankActivity;
                imgName = "rank";
                break;
        }
        this.Img.mainTexture = Resources.Load("img/activity/" + imgName) as Texture;
        var flag = flagList.Find(a => a.funstionId.Equals(item.pid));
        // If no flag matches the pid, no red point is added.
        if (object.Equals(flag, null))
            return;
        var isRed = int.Parse(flag.state);
        if (isRed > 0)
            Common.AddRedPoint(gameObject, isRed);
    }

    /// <summary>
    /// indexOrder holds "pid,state". For example, "1,2" gives Pid "1" (NextDayLogin) and state 2,
    /// which adds a red point of 2. Empty entries are dropped, so "1,,2" gives the same result.
    /// Only Pid "1" sets a kind and an icon.
    /// </summary>
    public void SetInfo(Y4.SingleParam item, Action<DailyActivityItem> onItemClick)
    {
        this.OnItemClick = onItemClick;

        var sArray = item.indexOrder.Split(new char[] { ',' },
            StringSplitOptions.RemoveEmptyEntries);
        this.Pid = sArray[0];
        this.gameObject.name = "daily_" + Pid;
        switch (Pid)
        {
            case "1":
                this.activityType = ActivityType_Enum.NextDayLogin;
                this.Img.mainTexture = Resources.Load("img/activity/nextDayLogin") as Texture;
                break;
        }

        // The state is stored because NextDayLoginCtrl.SetInfo reads 0, 1 or 2 from it to set up
        // the claim button.
        this.state = int.Parse(sArray[1]);
        if (state > 0)
            Common.AddRedPoint(gameObject, state);
    }
}
