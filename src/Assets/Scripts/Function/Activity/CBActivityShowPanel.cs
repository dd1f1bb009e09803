/*
 * Fills an activity panel from a server response and drives its single action button. SetInfo
 * finds the total item matching the activity type, picks a description image, fills the reward
 * slots and reads the player's state to set functionId and the button text. OnBtnClick then either
 * sends request "125" with the type and item pids (when functionId is 0) or closes the panel and
 * opens functionId. GetReward_Handler shows the reward popup and, once it finishes, switches the
 * button to the claimed tip and raises a red-point event.
 */
using UnityEngine;
using I10NLibrary.Extensions;
using Y4;
using System.Collections.Generic;

public class CBActivityShowPanel : ExtendedMonoBehaviour {
    public UILabel descLbl;
    public UITexture descImg;
    public List<RewardItem> list;
    public GameObject btnGo;
    public UILabel tipLbl;
    public UIGrid grid;

    ActivityType activityType;
    ActivityTotalItem activityTotalItem;
    int functionId;

    public void OnBtnClick() {
        SoundManager.clickSound();
        if (functionId == 0) {
            Common.netRequest("125", GetReward_Handler, true, activityType.pid, activityTotalItem.pid);
        }else{
			EventManager.SendEvent (new CloseCBActivityPanelEvent());
			FunctionManager.open(functionId);
		}
    }

	/// <summary>
	/// The claimed UI is applied only inside the popup callback, so it changes after the reward
	/// display ends.
	/// </summary>
	void GetReward_Handler(ReponseBody data){
		ShowReward showReward = Common.ShowReward();
		showReward.SetInfo(data.condition,() => {
            btnGo.SetActive(false);
            tipLbl.gameObject.SetActive(true);
            tipLbl.text = _("[19e315]已领取[-]");
			EventManager.SendEvent(new RedPointEvent());
		});
	}

    public void SetInfo(CBActivityItem curItem, ReponseBody data) {
        activityType = curItem.activityType;
        // Find keeps the first total item whose type id matches.
        activityTotalItem = data.activityTotalItem.Find((ActivityTotalItem a) => {
            return a.activityTypeId == activityType.pid;
        });

        descLbl.text = curItem.activityType.description;
        switch (curItem.activityType.pid) {
            case "30":
                descImg.mainTexture = Resources.Load("img/activity/vipdescBg") as Texture;
                break;
            case "31":
                descImg.mainTexture = Resources.Load("img/activity/rechargeGive") as Texture;
                break;
        }

        int index = 0;
        List<ActivityReward> rewards = data.activityReward.FindAll((ActivityReward a) => {
            // Rewards are matched against the first total item's pid, not the one found above.
            return a.activityTypeId == curItem.activityType.pid && a.activityItemId == data.activityTotalItem[0].pid;
        });
        foreach (ActivityReward act in rewards) {
			list[index].gameObject.SetActive(true);
            list[index].SetInfo(act);
            ++index;
        }

        // Slots past the last reward are hidden before Reposition, so the grid lays out only
        // filled ones; for example, 3 rewards in 5 slots hides slots 3 and 4.
        for (int i = index; i < list.Count; i++) {
			list[i].gameObject.SetActive(false);
        }
        grid.Reposition();

        InstActivity instAct = data.instActivity.Find((InstActivity a) => {
            return a.activityTypeId == activityTotalItem.activityTypeId && a.activityItemId == activityTotalItem.pid;
        });
        // With no instance record, the state counts as "0".
        string state = instAct == null ? "0" : instAct.state;
        if (state == "0") {
            functionId = 33;
            btnGo.GetComponentInChildren<UILabel>().text = _("前往充值");
        } else if (state == "1") {
            functionId = 0;
            btnGo.SetActive(true);
            btnGo.GetComponentInChildren<UILabel>().text = _("领取");
            tipLbl.gameObject.SetActive(false);
        } else if (state == "2") {
            btnGo.SetActive(false);
            tipLbl.gameObject.SetActive(true);
            tipLbl.text = _("[19e315]已领取[-]");
        }
    }
}
