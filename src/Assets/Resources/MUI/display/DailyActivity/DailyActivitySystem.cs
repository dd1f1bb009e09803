/*
 * Controller for the daily activity screen. Start sends request "186"; the reply builds one menu
 * item per single-param entry, then one per activity type, and selects the first item created.
 * Selecting an item swaps the right-hand panel and the background. NextDayLogin is filled in
 * directly; the other kinds send request "124" with the pid, and the reply is routed by curType.
 * The static Instance, set in Start and OnEnable and cleared in OnDisable, lets reward rows read
 * curActivity and call ReduceRedPointNum.
 */
using System;
using UnityEngine;
using I10NLibrary;
using I10NLibrary.Extensions;

/* 每日活动-系统 */
public class DailyActivitySystem : ExtendedMonoBehaviour
{
	public UIGrid grid; // 左侧按钮列(控制器对象)
	public GameObject itemPrefab; // 按钮项

	public UITexture img; // 右上背景

	// 右侧gui控制器
	public ConsumeDiamondCtrl consumeDiamondCtrl;
	public NextDayLoginCtrl nextDayLoginCtrl;
	public RechargeCtrl rachargeCtrl;

	/// <summary>
	/// GetActivityData_Handler reads this when the reply arrives, so the reply is routed by
	/// whichever kind is current at that moment, not the kind that was current when the request was
	/// sent.
	/// </summary>
	private ActivityType_Enum curType;
	/// <summary>
	/// Starts as the next-day login panel, so that selecting that kind first does not toggle it,
	/// and so that a later switch hides it.
	/// </summary>
	private GameObject curActivityPanel;
	public static DailyActivitySystem Instance;

	[NonSerialized]
	public Y4.ActivityType curActivity;

	/// <summary>
	/// Used to ignore repeated clicks on the same item, and as the item whose red point
	/// redPintHandler reduces.
	/// </summary>
	private DailyActivityItem curItem;

	public UILabel topbl;
	public UILabel btnget;
	void OnDisable() {
		Instance = null;
	}

	void Start() {
		topbl.GetComponentInChildren<UILabel>().text = _("玩家次日登录即可领取以下奖励");
		btnget.GetComponentInChildren<UILabel>().text = _("领取");
		// The background and the default panel stay hidden until the reply contains at least one
		// entry.
		img.gameObject.SetActive(false);
		nextDayLoginCtrl.gameObject.SetActive(false);
		Instance = this;
		this.curActivityPanel = this.nextDayLoginCtrl.gameObject;
		Common.netRequest("186", OpenActivity_Handler);
	}

    private void OpenActivity_Handler(Y4.ReponseBody data)
    {
        if (data.singleParam.Count > 0 || data.activityType.Count > 0)
        {
            img.gameObject.SetActive(true);
            nextDayLoginCtrl.gameObject.SetActive(true);
        }
        // i counts across both loops. Only the very first item created is toggled on and selected,
        // and single-param entries come before activity types.
        var i = 0;
        foreach (var sp in data.singleParam) // 每日登录
        {
            var go = Common.Instantiate<DailyActivityItem>
                (grid.gameObject, itemPrefab, true);
            go.SetInfo(sp, OnItemClick);
            if (i == 0)
            {
                go.gameObject.GetComponent<UIToggle>().startsActive = true;
                // This calls DailyActivitySystem.OnItemClick through the stored callback, which
                // opens that item's panel immediately.
                go.OnItemClick(go);
            }
            i++;
        }
        foreach (var act in data.activityType) // 连续充值等活动
        {
            var go = Common.Instantiate<DailyActivityItem>
                (grid.gameObject, itemPrefab, true);
            go.SetInfo(act, OnItemClick, data.instPlayerFlag);
            if (i == 0)
            {
                go.gameObject.GetComponent<UIToggle>().startsActive = true;
                go.OnItemClick(go);
            }
            i++;
        }
        grid.Reposition();
    }

    /// <summary>
    /// Returns early if the item is already selected. RankActivity reuses the consume-diamond panel
    /// and passes curType so that panel can tell the two kinds apart. An unhandled kind leaves the
    /// background name empty.
    /// </summary>
    public void OnItemClick(DailyActivityItem clickItem)
    {
        if (this.curItem == clickItem)
            return;

        curItem = clickItem;
        this.curType = clickItem.activityType;
        this.curActivity = clickItem.item;

        // 刷新背景图
        var imgName = string.Empty;
        switch(this.curType)
        {
			case ActivityType_Enum.ConsumeDiamond:
				imgName = "consumeDiamondBg";
				this.OpenRightPanel(this.consumeDiamondCtrl.gameObject);
				break;
			case ActivityType_Enum.NextDayLogin:
				imgName = "nextDayLoginBg";
				this.OpenRightPanel(this.nextDayLoginCtrl.gameObject);
				break;
			case ActivityType_Enum.RankActivity:
				imgName = "rankBg";
				this.OpenRightPanel(this.consumeDiamondCtrl.gameObject);
				break;
			case ActivityType_Enum.RechargeActivity:
				imgName = "rechargeBg";
				this.OpenRightPanel(this.rachargeCtrl.gameObject);
				break;
        }
        this.img.mainTexture = Resources.Load("img/activity/" + imgName) as Texture;

		switch (this.curType) {
		case ActivityType_Enum.NextDayLogin:
			this.nextDayLoginCtrl.SetInfo (clickItem);
			break;

		case ActivityType_Enum.ConsumeDiamond:
		case ActivityType_Enum.RankActivity:
		case ActivityType_Enum.RechargeActivity:
			// The pid selects which activity's data the server returns.
			Common.netRequest ("124", GetActivityData_Handler, true, clickItem.Pid);
			break;
		}
    }

    private void GetActivityData_Handler(Y4.ReponseBody data)
    {
        switch (this.curType)
        {
			case ActivityType_Enum.ConsumeDiamond:
			case ActivityType_Enum.RankActivity:
				this.consumeDiamondCtrl.SetInfo(data, this.curType);
				break;
			case ActivityType_Enum.RechargeActivity:
				this.rachargeCtrl.SetInfo(data);
				break;
        }
    }

    // 菜单选择触发
    private void OpenRightPanel(GameObject targetPanel)
    {
        if (this.curActivityPanel == targetPanel)
            return ;

        if (this.curActivityPanel != null)
            this.curActivityPanel.SetActive(false);

        targetPanel.SetActive(true);
        this.curActivityPanel = targetPanel;
    }

    public void ReduceRedPointNum()
    {
        // This event reaches redPintHandler, which is registered in OnEnable, so the currently
        // selected menu item's red point is reduced.
        EventManager.SendEvent(new RedPointEvent()); //主界面减右下角，一级减二级
    }

    void OnDestroy()
    {
        EventManager.UnRegisterHandler(EventName.RedPoint, redPintHandler);
    }

    void redPintHandler(CustomEvent obj)
    {
        Common.ReduceRedPoint(curItem.gameObject);
    }

    void OnEnable()
    {
        Instance = this;
        EventManager.RegisterHandler(EventName.RedPoint, redPintHandler);
    }
}
