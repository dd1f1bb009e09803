/*
 * A recharge reward row whose claim is handled by the caller. A click passes the row to the
 * callback stored by SetInfo. The caller reads ItemId, which holds the item pid, and calls
 * OnGetRewardHandler after a successful claim to show the claimed state.
 */
using System;
using UnityEngine;
using I10NLibrary.Extensions;

public class SevenRecRewardItem : ExtendedMonoBehaviour
{
    public UILabel descLbl;
    public UIButton getBtn;
    public GameObject getOverTips;
    public System.Collections.Generic.List<RewardItem> itemList;

    [NonSerialized]
    public string ItemId;
    private Action<SevenRecRewardItem> OnGetReward;

    public void SetInfo(Y4.ActivityRechargeItem item, System.Collections.Generic.List<Y4.ActivityReward> rewards, Y4.InstActivity instAct, Action<SevenRecRewardItem> onGetReward)
    {
        this.ItemId = item.pid;
        this.OnGetReward = onGetReward;
        this.descLbl.text = "[1ae515]{0}元[-]礼包".i18n(item.goldNum);

        // A missing record or state "0" disables the button, and "2" shows the claimed tip. Other
        // states leave the button as the prefab set it.
        if (instAct != null)
        {
            if (instAct.state.Equals("0"))
                this.getBtn.isEnabled = false;
            else if (instAct.state.Equals("2"))
            {
                this.getBtn.gameObject.SetActive(false);
                this.getOverTips.SetActive(true);
                this.getOverTips.GetComponent<UILabel>().text = "已领取".i18n();
            }
        } else
        {
            this.getBtn.isEnabled = false;
        }

        // Rewards fill the slots in order. Unused slots are left as they are.
        var index = 0;
        foreach (var reward in rewards)
        {
            itemList[index].SetInfo(reward);
            index++;
        }
    }

    public void OnGetRewardClick()
    {
        SoundManager.clickSound();
        // The callback is called without a null check, so SetInfo must run first.
        OnGetReward(this);
    }

    public void OnGetRewardHandler()
    {
        this.getBtn.gameObject.SetActive(false);
        this.getOverTips.SetActive(true);
        this.getOverTips.GetComponent<UILabel>().text = "已领取".i18n();
    }
}
