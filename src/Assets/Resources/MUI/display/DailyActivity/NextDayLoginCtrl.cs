/*
 * Next-day login panel. SetInfo sets the claim button from the menu item's state and fills the two
 * reward slots from the dictionary. A claim sends request "185" and shows the reward popup. When
 * the popup's callback runs, the button is hidden, the claimed tip is shown and
 * DailyActivitySystem reduces the red points.
 */
using System.Collections.Generic;
using UnityEngine;
using I10NLibrary.Extensions;

/* 每日活动-次日登陆 */
public class NextDayLoginCtrl : ExtendedMonoBehaviour
{
	public UILabel descLbl; // 描述
	public GameObject btnGo; // 领取按钮
	public GameObject tipLbl; // 已领取提示
	public List<NextDayLoginRewardItem> list; // 奖励

	public UILabel loginDesc;
	public UILabel btnget;
	void Start() {
		loginDesc.text = _("玩家次日登录即可领取以下奖励");
		btnget.text = _("领取");
	}

	public void OnGetRewardClick() {
		SoundManager.clickSound ();
		Common.netRequest ("185", GetNextDayLoginReward_Handler);
	}

    private void GetNextDayLoginReward_Handler(Y4.ReponseBody data)
    {
        var showReward = Common.ShowReward();
        showReward.SetInfo(data.condition,
            () =>
            {
                this.btnGo.SetActive(false);
                this.tipLbl.SetActive(true);
                DailyActivitySystem.Instance.ReduceRedPointNum();
            });
    }

    public void SetInfo(DailyActivityItem clickItem)
    {
        // State 0 disables the button, 1 enables it, and 2 hides it and shows the claimed tip. Any
        // other value leaves the UI unchanged.
        if (clickItem.state == 0)
        {
            btnGo.GetComponent<UIButton>().isEnabled = false;
            tipLbl.SetActive(false);
        } else if (clickItem.state == 1) {
            btnGo.GetComponent<UIButton>().isEnabled = true;
            tipLbl.SetActive(false);
        } else if (clickItem.state == 2) {
            this.btnGo.SetActive(false);
            this.tipLbl.SetActive(true);
        }
        var list1 = DictManager.GetObjcetListByClass<DictSecLoginReward>();
        // Slot 0 gets conditionObj 4 and slot 1 gets conditionObj 2, which NextDayLoginRewardItem
        // shows as stamina and gold.
        this.list[0].SetInfo(list1.Find(a => a.conditionObj == 4));
        this.list[1].SetInfo(list1.Find(a => a.conditionObj == 2));
    }
}
