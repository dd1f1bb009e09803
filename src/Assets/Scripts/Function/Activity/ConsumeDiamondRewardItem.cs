/*
 * Shows one consume-diamond reward row: the target description, progress as finishNum/value, the
 * reward icons, and either a claim button or a status tip based on the state. Claiming sends
 * request "125" with the activity type pid and the item pid. The reward dialog's callback then
 * marks the row claimed and lowers the daily-activity red point.
 */
using UnityEngine;
using I10NLibrary.Extensions;
using System.Collections.Generic;
using Y4;

public class ConsumeDiamondRewardItem : ExtendedMonoBehaviour {
    public UILabel descLbl;
    public UILabel countLbl;
    public GameObject btnGo;
    public UILabel tipLbl;

    public List<RewardItem> itemList;
    ActivityTotalItem activityTotalItem;
    ActivityType activityType;
    void Start() {
        // Sets the claim button's label text once, on Start.
        btnGo.GetComponentInChildren<UILabel>().text = _("领取");
    }

    public void SetInfo(ActivityType activityType, ActivityTotalItem item, InstActivity instActivity, List<ActivityReward> activityReward) {
        activityTotalItem = item;
        this.activityType = activityType;
        descLbl.text = item.description;
        // With no instance record, progress is 0 and the state is "0".
        int finishNum = instActivity == null ? 0 : int.Parse(instActivity.finishNum);
        string state = instActivity == null ? "0" : instActivity.state;
        // Progress below the target is colored, so 300 of 500 becomes "[61ea18]300[-]/500". At or
        // above the target, the text is plain.
        if (finishNum < int.Parse(item.value)) {
            countLbl.text = string.Format("[61ea18]{0}[-]/{1}", finishNum, item.value);
        } else {
            countLbl.text = string.Format("{0}/{1}", finishNum, item.value);
        }
        // "0" shows not reached, "1" shows the button and "2" shows claimed. Any other state
        // leaves the button and tip as they were.
        if (state == "0") {
            btnGo.SetActive(false);
            tipLbl.gameObject.SetActive(true);
            tipLbl.text = _("[d7965c]未达成[-]");
        } else if (state == "1") {
            btnGo.SetActive(true);
            tipLbl.gameObject.SetActive(false);
        } else if (state == "2") {
            btnGo.SetActive(false);
            tipLbl.gameObject.SetActive(true);
            tipLbl.text = _("[19e315]已领取[-]");
        }
        int i = 0;
        // There must be no more rewards than itemList slots. Unused slots after the last reward
        // are destroyed.
        foreach (ActivityReward r in activityReward) {
            itemList[i].SetInfo(r);
            ++i;
        }
        for (int j = i; j < itemList.Count; ++j) {
            Destroy(itemList[j].gameObject);
        }
    }

    public void OnGetRewardClick() {
        SoundManager.clickSound();
        // Sends the activity type pid and the item pid stored by SetInfo, so SetInfo must run
        // before a click.
        Common.netRequest("125", GetReward_Handler, true, activityType.pid, activityTotalItem.pid);
    }
	
	void GetReward_Handler(ReponseBody data) {
        ShowReward showReward = Common.ShowReward();
        // Runs after the reward display. It switches the row to claimed and lowers the
        // daily-activity red point count by one step.
        showReward.SetInfo(data.condition, () => {
            btnGo.SetActive(false);
            tipLbl.gameObject.SetActive(true);
            tipLbl.text = _("[19e315]已领取[-]");
            DailyActivitySystem.Instance.ReduceRedPointNum();
        });
	}
}
