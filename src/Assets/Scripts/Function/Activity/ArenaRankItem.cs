/*
 * Displays one ranked reward row: a rank label, up to itemList.Count reward icons, and either a
 * claim button or a status tip chosen from the instance state string. A press on the button is
 * passed to the owner through the callback given to SetInfo. The owner then calls
 * OnGetRewardHandler to give the row its claimed look.
 */
using UnityEngine;
using I10NLibrary.Extensions;
using System.Collections.Generic;
using Y4;
using System;

public class ArenaRankItem : ExtendedMonoBehaviour {
    public UILabel seqLbl;
    public GameObject btnGo;
    public UILabel tipLbl;
    public List<RewardItem> itemList;
    [NonSerialized]
    public string ItemId;
	
	Action<ArenaRankItem> OnGetReward;
	
    /// <summary>
    /// State "0" shows the not-reached tip and "2" the claimed tip, while any other state leaves
    /// the button as it was. A null instAct disables the button but leaves it visible. There must
    /// be no more rewards than itemList slots. Slots after the last reward are destroyed, so 4
    /// slots with 2 rewards destroys slots 2 and 3.
    /// </summary>
    public void SetInfo(int seq, ActivityPVPRankItem item, List<ActivityReward> rewards,InstActivity instAct,Action<ArenaRankItem> onGetReward) {
        if (instAct != null) {
            ItemId = instAct.activityItemId;
        }
        OnGetReward = onGetReward;
        seqLbl.text = string.Format(_("第{0}名"),seq);
        
        if (instAct != null) {
            if (instAct.state.Equals("0")) {
                btnGo.SetActive(false);
                tipLbl.gameObject.SetActive(true);
                tipLbl.text = _("[ee1413]未达成[-]");
            } else if (instAct.state.Equals("2")) {
                btnGo.SetActive(false);
                tipLbl.gameObject.SetActive(true);
                tipLbl.text = _("[61ea18]已领取[-]");
            }
        } else {
            btnGo.GetComponent<UIButton>().isEnabled = false;
        }
        
        int i = 0;
        foreach (ActivityReward r in rewards) {
            itemList[i].SetInfo(r);
            ++i;
        }
        for (int j = i; j < itemList.Count; ++j) {
            Destroy(itemList[j].gameObject);
        }
    }
 
    public void OnGetBtnClick() {
        SoundManager.clickSound();
        
        // The callback is the one stored by SetInfo, so SetInfo has to run before the button can
        // be pressed.
        OnGetReward(this);
    }
    
    internal void OnGetRewardHandler() {
        btnGo.SetActive(false);
        tipLbl.gameObject.SetActive(true);
        tipLbl.text = _("[1ae516]已领取[-]");
    }
}
