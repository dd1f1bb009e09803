/*
 * Runs the pid-39 panel. SetInfo shows recharge progress against a fixed 815 and sets the button
 * from the instance state. OnRechargeClick either claims the reward with request "125" or closes
 * the activity window and opens the recharge panel. The choice depends on midAutGetHero, which
 * SetInfo sets.
 */
using UnityEngine;
using Y4;
using I10NLibrary.Extensions;

public class CBActivityMidAutCtrl : ExtendedMonoBehaviour {
    public UILabel midAutRechargeNumLbl;
    public UILabel btnLbl;
    public UILabel tipLbl;
    /// <summary>
    /// Set to true by SetInfo when the state is neither "0" nor "2". SetInfo does not set it back
    /// to false.
    /// </summary>
    bool midAutGetHero;
    ActivityType activityType;
    ActivityTotalItem activityTotalItem;

    public void SetInfo(CBActivityItem curItem, ReponseBody data) {
        activityType = curItem.activityType;
        activityTotalItem = data.activityTotalItem.Find((ActivityTotalItem a) => {
            return a.activityTypeId == activityType.pid;
        });

        InstActivity instActivity = data.instActivity.Find((InstActivity a) => {
            return a.activityTypeId == curItem.activityType.pid;
        });
        // A missing instance record counts as state "0" with no progress.
        string state = instActivity == null ? "0" : instActivity.state;
        string finishNum = instActivity == null ? "0" : instActivity.finishNum;

        // State "2" hides the button and shows the tip. Any other non-"0" state is claimable.
        // State "0" shows the progress number in red, so 120 becomes
        // "[ec0b0b]120[-][ffde00]/815[-]".
        if (state != "0") {
            if (state == "2") {
                btnLbl.transform.parent.gameObject.SetActive(false);
                tipLbl.gameObject.SetActive(true);
            } else {
                midAutGetHero = true;
                midAutRechargeNumLbl.text = string.Format("[ffde00]{0}/815[-]", finishNum);
                btnLbl.text = _("领取奖励");
            }
		}else{			
			midAutRechargeNumLbl.text = string.Format("[ec0b0b]{0}[-][ffde00]/815[-]" , finishNum);
		}
    }
	   
    public void OnRechargeClick() {
        SoundManager.clickSound();
        // Claims only when the pid is 39 and SetInfo marked the reward claimable. Otherwise it
        // sends the player to recharge.
        if (int.Parse(activityType.pid) == 39 && midAutGetHero) {
            Common.netRequest("125", GetReward_Handler, true, activityType.pid, activityTotalItem.pid);
        } else {
            // Finds the enclosing CBActivity window and removes it before adding the recharge
            // panel.
            GameUiHandler.instance.RemoveToGameUi(NGUITools.FindInParents<CBActivity>(gameObject).gameObject);
            GameUiHandler.instance.AddToGameUi(Resources.Load("MUI/huodong/rechargePanel") as GameObject,0, false);
        }               
    }

    void GetReward_Handler(ReponseBody data) {
        ShowReward showReward = Common.ShowReward();
        // After the reward is shown, the button is replaced by the tip and a red-point event is
        // sent so the tab count can drop.
        showReward.SetInfo(data.condition, () => {
            btnLbl.transform.parent.gameObject.SetActive(false);
            tipLbl.gameObject.SetActive(true);            
			EventManager.SendEvent(new RedPointEvent());
        });
    }
}
