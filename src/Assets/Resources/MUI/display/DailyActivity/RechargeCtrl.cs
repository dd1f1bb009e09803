/*
 * Rebuilds the recharge list. It clears the table and creates one row per recharge item, giving
 * each row the rewards whose activityItemId matches its pid and the first matching instance
 * record. Find returns null when nothing matches, which disables that row's button. The table is
 * repositioned once, after all rows are added.
 */
using UnityEngine;

public class RechargeCtrl : MonoBehaviour {
	public UITable grid; // 奖励
	public GameObject itemPrefab;

	public UILabel remainTimeLbl; // 活动剩余时间lbl
	public UILabel todayTimeLbl; // 今日领取次数/总次数
	public UILabel rechargeCountLbl; // 充值金额/类型lbl
	public UILabel descLbl; // 描述lbl
	
	public UILabel openDescLbl;

	// 设置内容
    public void SetInfo(Y4.ReponseBody data)
    {
        Common.ClearChildren(this.grid.gameObject);
        foreach (var item in data.activityRechargeItem)
        {
            var ave = Common.Instantiate<RechargRewardItem>(
                this.grid.gameObject, this.itemPrefab, true);
            ave.SetInfo(item, 
                data.activityReward.FindAll(a=>a.activityItemId == item.pid),
                data.instActivity.Find(a=>a.activityItemId == item.pid));
        }
		this.grid.Reposition();
	}
}
