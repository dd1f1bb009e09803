/*
 * A VIP panel that requests the player's recharge record on start, shows progress toward the next
 * level, and lets the user page through levels to see privileges, rewards and a purchasable gift.
 * curVip is the level being viewed and myNowVip is the player's own. Both use ids one above the
 * displayed VIP number, so id 1 shows as VIP0 and id 16 is treated as the top. Paging, the buy
 * button and the reward reply all read the shared curVip, instPlayerVIP and vipConsume, which are
 * first set from the reply to request "118".
 */
using Y4;
using System;
using System.Collections.Generic;
using I10NLibrary.Extensions;
using System.Text;
using UnityEngine;

public class VipSystem : ExtendedMonoBehaviour
{

    public UISprite curVipLevel;                     //当前vip等级
    public UISprite nextVipLevel;                    //下一vip等级
    public UILabel needMoneyLbl;                   //当前距离下一级要充值的钱
    public UILabel progressLbl;                    //进度文本
    public UILabel vipTitleLbl;                    //vip标题
    public UILabel descLbl;                        //描述信息
    public UIProgressBar progressBar;             //进度条  
    public UILabel getRewardTipLbl;                //领取奖励提示文本
    public GameObject getRewardBtnGo;                 //领取奖励按钮
    public UILabel maxVipGo;                          //Vip满级
    public GameObject notMaxVipGo;                       //没满级
    public List<RewardItem> itemList;
    public GameObject buttomPanel;
    public UILabel needNumLbl;
    public UIScrollView scrollView;

    private int myNowVip;               //当前玩家vip


    private int curVip;                 //当前查看的vip

    private InstPlayerVIP instPlayerVIP;

    private DictVIPConcume vipConsume;     //花费

    public UILabel curLb;
    public UILabel againLb;
    public UILabel toBeLb;
    public UILabel rechargeLb;
    public UILabel awardLb;
    public UILabel buyLb;

    void Start()
    {
        Common.netRequest("118", GetRechargeInfo_Handler);
        curLb.text = CharConfig.Instance.lbName_cur;
        againLb.text = CharConfig.Instance.lbName_again;
        toBeLb.text = CharConfig.Instance.lbName_tobe;
        rechargeLb.text = CharConfig.Instance.lbName_recharge;
        awardLb.text = CharConfig.Instance.lbName_award;
        buyLb.text = CharConfig.Instance.buy;
        notMaxVipGo.SetActive(false);
        maxVipGo.gameObject.SetActive(false);
    }

    void GetRechargeInfo_Handler(ReponseBody data)
    {
        // A zero flag leaves both progress groups hidden, as Start left them.
        if (data.flag == 0)
        {
            return;
        }
        instPlayerVIP = data.instPlayerVIP[0];
        

        myNowVip = curVip = int.Parse(GlobalDataManager.player.vipId);
        DictVIP curVipData = DictManager.getDataById<DictVIP>(myNowVip.ToString());

        int needMoney;
        int needOneMoney = 0;
        // Progress is measured from the current level's threshold: curMoney is total recharge
        // minus the recharge needed for the current level.
        int curMoney = int.Parse(instPlayerVIP.rechargeNum) - curVipData.rechargeNum;
        curVipLevel.spriteName = "vip" + (myNowVip - 1);
        curVipLevel.MakePixelPerfect();

        // At the top level the bar shows full, using the span from the previous level as both the
        // current and the needed amount.
        if (GlobalDataManager.player.vipId.Equals("16"))
        {
            maxVipGo.gameObject.SetActive(true);
            maxVipGo.text = _("[e61612]VIP等级已满[-]");
            notMaxVipGo.SetActive(false);
            int lastVip = curVip - 1;
            var lastVipData = DictManager.getDataById<DictVIP>(lastVip.ToString());
            needOneMoney = needMoney = curVipData.rechargeNum - lastVipData.rechargeNum;
            curMoney = needMoney;
        }
        else
        {
            maxVipGo.gameObject.SetActive(false);
            DictVIP nextVipData = DictManager.getDataById<DictVIP>((curVip + 1).ToString());      //取下一个vip
            // Example: with thresholds of 100 for the current level and 300 for the next, and 180
            // recharged, curMoney is 80, needOneMoney is 200, needMoney is 120, and the bar shows
            // 80/200 = 0.4.
            needOneMoney = needMoney = nextVipData.rechargeNum - curVipData.rechargeNum;
            needMoney = needMoney - curMoney;
            nextVipLevel.spriteName = "vip" + myNowVip;
            nextVipLevel.MakePixelPerfect();
            needMoneyLbl.text = needMoney.ToString();
            notMaxVipGo.SetActive(true);
        }

        progressLbl.text = string.Format("{0}/{1}", curMoney, needOneMoney);
        progressBar.value = curMoney * 1f / needOneMoney;

        // Id 1 (VIP0) is never opened as a page. Viewing starts at id 2, which matches the lower
        // bound in OnToLeftClick.
        if (curVip.Equals(1))
        {
            curVip++;
        }
        SetVipInfo(curVip);
    }

    /// <summary>
    /// Builds the page for a viewed level. The price comes from the cost record for curVip - 1,
    /// while the privilege and reward lists use vip. Every caller passes curVip, so the two refer
    /// to the same page.
    /// </summary>
    private void SetVipInfo(int vip)
    {
        vipConsume = DictManager.getDataById<DictVIPConcume>((curVip - 1).ToString());
        needNumLbl.text = vipConsume.conditionValue.ToString();

        vipTitleLbl.text = string.Format(_("VIP{0}特权"), vip - 1);
        StringBuilder sb = new StringBuilder();

        // Privilege lines are numbered from 1, and each appends openTimes when it is present.
        var openList = DictManager.findData<DictVIPOpenFunction>(new string[] { "vipId" }, new object[] { vip });

        int index = 1;
        sb.AppendLine(string.Format(_("累计充值{0}钻石获得以下特权"), DictManager.getDataById<DictVIP>(curVip.ToString()).rechargeNum));

        foreach (DictVIPOpenFunction item in openList)
        {
            var funData = DictManager.getDataById<DictVIPFunction>(item.vipFunctionId.ToString());
            sb.AppendLine(string.Format("{0}.{1}{2}", index, funData.name, string.IsNullOrEmpty(item.openTimes) ? string.Empty : item.openTimes));
            index++;
        }

        descLbl.text = sb.ToString();

        // Levels above the player's own are locked. Otherwise the gift counts as bought if the
        // level id appears in the comma-separated vipRewardId; for example, "2,3" marks ids 2 and
        // 3 as bought.
        if (vip > myNowVip)  //不是本vip等级
        {
            getRewardBtnGo.SetActive(false);
            getRewardTipLbl.gameObject.SetActive(true);
            getRewardTipLbl.text = string.Format(_("[eadfb4]达到VIP{0}可以领取[-]"), vip - 1);
        }
        else
        {
            var s = instPlayerVIP.vipRewardId.Split(new char[] { ',' });
            bool b = false;
            foreach (var item in s)
            {
                if (item.Equals(vip.ToString()))
                {
                    b = true;
                    break;
                }
            }
            if (b)
            {
                getRewardBtnGo.SetActive(false);
                getRewardTipLbl.gameObject.SetActive(true);
                getRewardTipLbl.text = _("[61ea18]已购买[-]");                //已领取
            }
            else
            {
                getRewardBtnGo.SetActive(true);
                getRewardTipLbl.gameObject.SetActive(false);
            }

            // Id 1 has no gift. This branch overrides the bought check and clears the description.
            if (vip.Equals(1))
            {
                getRewardBtnGo.SetActive(false);
                getRewardTipLbl.gameObject.SetActive(true);
                getRewardTipLbl.text = _("[61ea18]无奖励[-]");
                descLbl.text = string.Empty;
            }
        }

        //清空
        itemList.ForEach(a =>
        {
            a.SetNotNone();
        });

        // Slots are reset, filled in order, and the rest hidden, so a level's rewards must not
        // outnumber itemList.
        var rewardList = DictManager.findData<DictVIPReward>(new string[] { "vipId" }, new object[] { vip });
        int count = 0;
        foreach (DictVIPReward item in rewardList)
        {
            itemList[count].SetInfo(item.conditionTypeId + string.Empty, item.conditionObj + string.Empty, item.conditionValue + string.Empty, true);
            count++;
        }

        for (int i = count; i < itemList.Count; i++)
        {
            itemList[i].SetNone();
        }
        scrollView.ResetPosition();
    }

    public void OnToLeftClick()
    {
        // Paging is clamped to ids 2 through 16.
        if (curVip <= 2)
        {
            return;
        }
        curVip--;
        SetVipInfo(curVip);
    }

    public void OnToRightClick()
    {
        if (curVip >= 16)
        {
            return;
        }
        curVip++;
        SetVipInfo(curVip);
    }

    public void OnGetRewardClick()
    {
        // The confirmation shows the vipConsume price for the current page, and the request sends
        // curVip as the level id.
        MessageBox.Show(() =>
        {
            Common.netRequest("116", GetVipReward_Handler, true, (curVip).ToString());
        }, string.Format(_("确定花费{0}钻石购买礼包"), vipConsume.conditionValue));
    }

    void GetVipReward_Handler(ReponseBody data)
    {
        if (data.flag == 0)
        {
            return;
        }
        // The record is refreshed from the reply, so paging back to this level later shows its
        // gift as bought.
        instPlayerVIP = data.instPlayerVIP[0];
        Common.ShowReward().SetInfo(data.condition, () =>
        {
            getRewardBtnGo.SetActive(false);
            getRewardTipLbl.gameObject.SetActive(true);
            getRewardTipLbl.text = _("[61ea18]已购买[-]");
        }, string.Format(_("恭喜你获得VIP{0}特权奖励"), (curVip - 1)));
    }

    public void OnRechargeClick()
    {
        // Closes this panel before opening function 33.
        GameUiHandler.instance.RemoveToGameUi(gameObject);
        FunctionManager.open(33);
    }

    void OnEnable()
    {
        // The close handler is registered only while the panel is active, and OnDisable removes
        // it.
        EventManager.RegisterHandler(EventName.CloseVipPanel, CloseVipPanelHandler);
    }

    void OnDisable()
    {
        EventManager.UnRegisterHandler(EventName.CloseVipPanel, CloseVipPanelHandler);
    }

    void CloseVipPanelHandler(CustomEvent obj)
    {
        GameUiHandler.instance.RemoveToGameUi(gameObject);
    }
}
