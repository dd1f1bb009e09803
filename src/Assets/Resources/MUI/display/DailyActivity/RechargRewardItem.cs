/*
 * One row of the recharge activity. SetInfo shows the price, the button state and the reward
 * icons. A claim sends request "125" with the selected activity's pid and this row's pid, and the
 * popup callback marks the row as claimed and reduces red points.
 */
using UnityEngine;
using I10NLibrary.Extensions;

/* 连续充值-礼包 */
public class RechargRewardItem : ExtendedMonoBehaviour
{
	public UILabel descLbl; // 描述
	public UIButton getBtn; // 领取按钮
	public GameObject getOverTips; // 已领取提示
	public System.Collections.Generic.List<RewardItem> itemList; // 奖励
	private Y4.ActivityRechargeItem activityRechargeItem;

	// 设置内容
    public void SetInfo(Y4.ActivityRechargeItem item, System.Collections.Generic.List<Y4.ActivityReward> rewards, Y4.InstActivity instAct)
    {
        activityRechargeItem = item;
		this.descLbl.text = "[1ae515]{0}元[-]礼包".i18n(item.goldNum);

		this.getBtn.GetComponentInChildren<UILabel>().text = "领取".i18n();
		// A missing record or state "0" disables the button, and "2" shows the claimed tip. Other
		// states, such as "1", leave the button as the prefab set it.
		if (instAct!=null) {
			if (instAct.state.Equals ("0"))
				this.getBtn.isEnabled = false;
			else if (instAct.state.Equals ("2")) {
				this.getBtn.gameObject.SetActive (false);
				this.getOverTips.SetActive (true);
				this.getOverTips.GetComponent<UILabel> ().text = "已领取".i18n();
			}
		} else
			this.getBtn.isEnabled = false;

        // Rewards fill the slots in order, so the prefab needs at least as many slots as rewards.
        var index = 0;
        foreach (var reward in rewards)
        {
            this.itemList[index].SetInfo(reward);
            index++;
        }
	}

	public void OnGetRewardClick() {
		SoundManager.clickSound ();
        // The activity pid comes from DailyActivitySystem.Instance.curActivity, which is set when
        // a menu item is selected.
        Common.netRequest("125", GetReward_Handler, true, 
            DailyActivitySystem.Instance.curActivity.pid,
            activityRechargeItem.pid);
	}

    void GetReward_Handler(Y4.ReponseBody data)
    {
        var showReward = Common.ShowReward();
        showReward.SetInfo(data.condition, () =>
        {
                this.getBtn.gameObject.SetActive(false);
                this.getOverTips.SetActive(true);
                this.getOverTips.GetComponent<UILabel>().text = "已领取".i18n();
                DailyActivitySystem.Instance.ReduceRedPointNum();
        });
	}
}
