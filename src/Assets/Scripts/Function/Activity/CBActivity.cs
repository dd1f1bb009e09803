/*
 * Builds the activity window. Start requests the activity list with "194" and creates one
 * CBActivityItem per type in the grid, and the first one is selected automatically. Selecting a
 * tab shows the matching right-hand panel by pid, then requests that activity's data with "124".
 * GetActivityData_Handler uses the same pid to pass the reply to the matching sub-panel. curItem
 * is shared by both switches and the red-point handler, and curRightPanel records the one panel to
 * hide before the next is shown. Close and red-point event handlers are registered only while the
 * component is enabled.
 */
using UnityEngine;
using Y4;
using I10NLibrary.Extensions;

public class CBActivity : ExtendedMonoBehaviour {

    public UIGrid grid;
    public GameObject itemPrefab;
    public UITexture img;
    public CBActivityRewardPanel cBActivityRewardPanel;
    public CBActivityShowPanel cBActivityShowPanel;
    public GameObject doubleDropPanel;
    public CBActivityMidAutCtrl midAutPanel;
    public GameObject doubleReturnPanel;
    public UILabel timeLbl;
    public UILabel doubleDropDescLbl;
    public UILabel doubleDropBtnName;

    /// <summary>
    /// The selected tab. It stays null until the first selection, which happens in
    /// CBActivityInfo_Handler when at least one activity type exists.
    /// </summary>
    CBActivityItem curItem;
    /// <summary>
    /// The right-hand panel that is currently shown. It is hidden before a different panel is
    /// activated, so only one is visible at a time.
    /// </summary>
    GameObject curRightPanel;

    Y4.ActivityTotalItem midAutTotalItem;

    // Use this for initialization
    void Start() {
        Common.netRequest("194", CBActivityInfo_Handler, true);
    }

    void CBActivityInfo_Handler(ReponseBody data) {
        int i = 0;
        // Clears old tabs first so that a repeated list response does not add duplicate tabs.
        Common.ClearChildren(grid.gameObject);
        foreach (ActivityType a in data.activityType) {
            CBActivityItem item = Common.Instantiate<CBActivityItem>(grid.gameObject, itemPrefab, true);
            item.SetInfo(a, OnItemClick, data.instPlayerFlag);
            // Selecting the first tab calls OnItemClick through its callback, so its panel opens
            // and its data is requested at once. If the list is empty, nothing is selected.
            if (i == 0) {
                item.OnSelected();
            }
            ++i;
        }
        grid.Reposition();
    }

    public void OnItemClick(CBActivityItem clickItem) {
        // Clicking the tab that is already selected does nothing, which avoids a second request
        // and a panel reset.
        if (curItem == clickItem) {
            return;
        }
        curItem = clickItem;
        // The panel is switched before the request, so the target panel is already active when the
        // reply fills it.
        OpenRightPanel();
        Common.netRequest("124", GetActivityData_Handler, true, clickItem.activityType.pid);
    }

    void GetActivityData_Handler(ReponseBody data) {
        // The pid comes from curItem at the time the reply arrives, so routing follows whichever
        // tab is selected at that moment.
        switch (int.Parse(curItem.activityType.pid)) {
            case 24://24	登陆奖励
            case 25://25	发会战榜
            case 26://26	发体力奖
            case 27://27	消耗钻石
            case 28://28	发会战奖励
            case 32://32	爬塔奖励
            case 33://33	日常活动
            case 34://34	公会总进度
            case 35://35	经验领取
            case 36://36	真爱战友
            case 37://37	金币领取
                cBActivityRewardPanel.SetInfo(curItem, data);
                break;
            case 29://29	日常活动_双倍掉落
                // Expects singleParam to hold at least two entries. Entry 1 gives the day index
                // that picks today's double-drop item for this activity type.
                ActivityTotalItem tmpItem = data.activityTotalItem.Find((ActivityTotalItem a) => {
                    return a.activityTypeId == curItem.activityType.pid && a.dayIndex == data.singleParam[1].indexOrder;
                });
                doubleDropDescLbl.text = tmpItem.description;
                break;
            case 30://30	VIP专享
            case 31://31	充值返点
                cBActivityShowPanel.SetInfo(curItem, data);
                break;
            // Pid 38 gets its panel from OpenRightPanel, and nothing in the reply is applied to it
            // here.
            case 38://38	充值回馈
                break;
            case 39://39	精英之路
                midAutPanel.SetInfo(curItem, data);
                break;
        }
    }

    public void OnGoToClick() {
        SoundManager.clickSound();
        // Removes this window before opening function 1, so the two are not stacked.
        GameUiHandler.instance.RemoveToGameUi(this.gameObject);
        FunctionManager.open(1);
    }
    public void OnRechargeClick() {
        SoundManager.clickSound();
        GameUiHandler.instance.RemoveToGameUi(this.gameObject);
        GameUiHandler.instance.AddToGameUi(Resources.Load("MUI/huodong/rechargePanel") as GameObject,0, false);
    }

    /// <summary>
    /// Each case hides the previous panel, activates its own and records it. For a pid with no
    /// case, the old panel stays visible and curRightPanel is not changed.
    /// </summary>
    void OpenRightPanel() {
        switch (int.Parse(curItem.activityType.pid)) {
            case 24://24	登陆奖励
            case 25://25	发会战榜
            case 26://26	发体力奖
            case 27://27	消耗钻石
            case 28://28	发会战奖励
            case 32://32	爬塔奖励
            case 33://33	日常活动
            case 34://34	公会总进度
            case 35://35	经验领取
            case 36://36	真爱战友
            case 37://37	金币领取	            
                if (curRightPanel != null) {
                    curRightPanel.SetActive(false);
                }
                cBActivityRewardPanel.gameObject.SetActive(true);
                curRightPanel = cBActivityRewardPanel.gameObject;
                break;
            case 29://29	日常活动_双倍掉落
                if (curRightPanel != null) {
                    curRightPanel.SetActive(false);
                }
                doubleDropPanel.SetActive(true);
                doubleDropBtnName.text = _("立即前往");
                curRightPanel = doubleDropPanel;
                break;
            case 30://30	VIP专享
            case 31://31	充值返点
                if (curRightPanel != null) {
                    curRightPanel.SetActive(false);
                }
                cBActivityShowPanel.gameObject.SetActive(true);
                curRightPanel = cBActivityShowPanel.gameObject;
                break;
            case 38://38	充值回馈
                if (curRightPanel != null) {
                    curRightPanel.SetActive(false);
                }
                doubleReturnPanel.SetActive(true);
                curRightPanel = doubleReturnPanel;
                break;
            case 39://39	精英之路
                if (curRightPanel != null) {
                    curRightPanel.SetActive(false);
                }
                midAutPanel.gameObject.SetActive(true);
                curRightPanel = midAutPanel.gameObject;
                break;
        }
    }

    void OnEnable() {
        // Registered here and removed in OnDisable, so a hidden window does not react to close or
        // red-point events.
        EventManager.RegisterHandler(EventName.CloseCBActivityPanel, CloseCBActivityPanelHandler);
        EventManager.RegisterHandler(EventName.RedPoint, redPintHandler);
    }
    void CloseCBActivityPanelHandler(CustomEvent e) {
		GameUiHandler.instance.RemoveToGameUi(this.gameObject);
    }
    void redPintHandler(CustomEvent e) {
        // Reduces the red point on the selected tab. It depends on curItem having been set by a
        // selection.
        Common.ReduceRedPoint(curItem.gameObject);
    }
    void OnDisable() {
        EventManager.UnRegisterHandler(EventName.CloseCBActivityPanel, CloseCBActivityPanelHandler);
        EventManager.UnRegisterHandler(EventName.RedPoint, redPintHandler);
    }
}
