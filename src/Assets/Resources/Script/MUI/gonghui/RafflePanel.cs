/*
 * Runs the guild raffle wheel. Start builds 12 positions around a square, places one reward per
 * position from the raffle dictionary, and sets the cost labels. A click sends request "171". The
 * response picks the won reward and drives an iTween marker around the ring to it. The completion
 * callback shows the prize and turns the button into a claim button. Claiming resets the panel for
 * another draw. isPlaying blocks new draws from the click until the claim or a failed response.
 */
using I10NLibrary.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Y4;

public class RafflePanel : ExtendedMonoBehaviour {

    public GameObject rewardItem;
    public int raffleType = 1;
    /// <summary>
    /// item的位置数组
    /// </summary>
    public Vector3[] posList;
    /// <summary>
    /// Parent of the ring items and the moving marker; reward index i sits at posList[i].
    /// </summary>
    public GameObject itemContainer;
    public GameObject raffleBtn;
    public GameObject roundEff;
    public GameObject baoEff;
    public GameObject lieBg;
    public UILabel AwardRaffleLabel;
    /// <summary>
    /// 消耗贡献
    /// </summary>
    private Transform xhGongxian;
    /// <summary>
    /// 消耗元宝
    /// </summary>
    private Transform xh;
    /// <summary>
    /// 剩余贡献
    /// </summary>
    private Transform syGongxian;

    private DictFactionRaffleReward getedReward;
    private List<DictFactionRaffleReward> rewardItemList;
    /// <summary>
    /// 抽奖抽到的物品显示
    /// </summary>
    GameObject rItem;
    bool isPlaying = false;
    GameObject beff;

    void Start()
    {
        posList = new Vector3[12];
        initRewardPos();
        initItem();

        AwardRaffleLabel.text = "获得物品".@_();
        setRaffleBtnInfo(raffleType);
        UIEventListener.Get(raffleBtn).onClick = raffleBtnClick;
    }
    /// <summary>
    /// 计算出item的位置
    /// </summary>
    private void initRewardPos()
    {
        // Walks the perimeter of a 375-unit square three cells per side: down the left edge, right
        // along the bottom, up the right edge, then left along the top. This makes consecutive
        // indices adjacent.
        int j = 0;
        for (int i = 0; i < 4; i++)
        {
            for (int h = 0; h < 3; h++)
            {
                if (i == 0)
                {
                    posList[j] = new Vector3(0, h * -125, 0);
                }
                if (i == 1)
                {
                    posList[j] = new Vector3(h * 125, -375, 0);
                }
                if (i == 2)
                {
                    posList[j] = new Vector3(375, -375 + h * 125, 0);
                }
                if (i == 3)
                {
                    posList[j] = new Vector3(375 - h * 125, 0, 0);
                }
                j++;
            }
        }
    }

    /// <summary>
    /// 根据行会抽奖字典 创建item
    /// </summary>
    void initItem()
    {
        rewardItemList = new List<DictFactionRaffleReward>();
        // Rewards are filtered by raffleId equal to raffleType. Their order fixes which ring
        // position each reward gets, and rewardItemList keeps the same index mapping.
        ArrayList rewardList = DictManager.findData<DictFactionRaffleReward>(new string[] { "raffleId" }, new object[] { (object)raffleType });
        for (int i = 0; i < rewardList.Count; i++)
        {
            DictFactionRaffleReward reward = rewardList[i] as DictFactionRaffleReward;
            GameObject item = NGUITools.AddChild(itemContainer, rewardItem);
            RewardItem rItem = item.GetComponent<RewardItem>();
            rItem.SetInfo(reward);
            item.transform.localPosition = posList[i];
            rewardItemList.Add(reward);
        }
    }

    void raffleBtnClick(GameObject obj)
    {
        if (!isPlaying)
        {
            isPlaying = true;
            Common.netRequest("171", new Action<ReponseBody>(btnRound), true, raffleType + string.Empty);
        }

    }
    void btnRound(ReponseBody data)
    {
        // A failed draw clears isPlaying so the button can be pressed again.
        if (data.flag == 0)
        {
            isPlaying = false;
            return;
        }
        // Integer Random.Range excludes its maximum, so loopCount is 2 and the tween lasts 4
        // seconds.
        int loopCount = UnityEngine.Random.Range(2, 3);
        GameObject round = NGUITools.AddChild(itemContainer, roundEff);
        round.SetActive(true);
        round.transform.localPosition = posList[0];

        List<Vector3> posAll = new List<Vector3>();

        for (int i = 0; i < loopCount; i++)
        {
            posAll.AddRange(posList);
        }
        // After the full laps, the path continues until the ring index whose reward matches the
        // first returned condition. For example, a match at index 4 gives 24 + 5 = 29 points
        // ending on posList[4].
        for (int i = 0; i < posList.Length; i++)
        {
            posAll.Add(posList[i]);
            if (rewardItemList[i].conditionObj == int.Parse(data.condition[0].conditionObj))
            {
                getedReward = rewardItemList[i];
                break;
            }
        }
        // The remaining contribution from the response is stored before the labels are refreshed.
        GuildHandler.CurrentPlayerFactionProp.selfContribute = data.singleParam[0].indexOrder;
        setRaffleBtnInfo(raffleType);
        // When the move ends, iTween calls roundComplete on this component, passing the marker
        // object.
        iTween.MoveTo(round, iTween.Hash("path", posAll.ToArray(), "movetopath", true, "easetype", iTween.EaseType.easeOutSine, "oncomplete", "roundComplete", "oncompleteparams", round, "oncompletetarget", this.gameObject, "time", loopCount * 2, "islocal", true));
    }

    /// <summary>
    /// Switches the button to claim mode, shows the won reward and a burst effect over lieBg, and
    /// destroys the marker.
    /// </summary>
    void roundComplete(GameObject o)
    {
        raffleBtn.GetComponentInChildren<UILabel>().text = "领取奖励".@_();
        UIEventListener.Get(raffleBtn).onClick = this.getReward;
        rItem = NGUITools.AddChild(lieBg.gameObject, rewardItem);
        rItem.GetComponent<RewardItem>().SetInfo(getedReward);
        rItem.transform.localPosition = new Vector3(2.5f, 7, 0);
        beff = NGUITools.AddChild(lieBg.gameObject, baoEff);
        beff.SetActive(true);
        Destroy(o);
    }

    /// <summary>
    /// Only resets the UI: clears isPlaying, restores the draw handler and label, and removes the
    /// prize display.
    /// </summary>
    void getReward(GameObject obj)
    {
        isPlaying = false;
        raffleBtn.GetComponentInChildren<UILabel>().text = "开始抽奖".@_();
        UIEventListener.Get(raffleBtn).onClick = this.raffleBtnClick;
        Destroy(rItem);
        Destroy(beff);
    }

    /// <summary>
    /// Child labels are looked up on every call. Costs come from the DictFactionRaffle with id
    /// raffleType, and the remaining contribution comes from GuildHandler. The button text follows
    /// isPlaying, so during a draw it already reads as claim.
    /// </summary>
    public void setRaffleBtnInfo(int raffleType)
    {
        xhGongxian = lieBg.transform.FindChild("xhGongxian");
        xh = lieBg.transform.FindChild("xh");
        syGongxian = lieBg.transform.FindChild("syGongxian");
        DictFactionRaffle raffle = DictManager.getDataById<DictFactionRaffle>(raffleType + string.Empty);
        xhGongxian.GetComponent<UILabel>().text = string.Format("[{0}]消耗贡献: {1}".@_(), "FFDE00", raffle.contributeConsume);
        xh.GetComponent<UILabel>().text = "[FFDE00]" + raffle.goldConsume;
        syGongxian.GetComponent<UILabel>().text = string.Format("[{0}]剩余贡献: {1}".@_(), "FFDE00", GuildHandler.CurrentPlayerFactionProp.selfContribute);

        if (isPlaying)
        {
            raffleBtn.GetComponentInChildren<UILabel>().text = "领取奖励".@_();
        }
        else
        {
            raffleBtn.GetComponentInChildren<UILabel>().text = "开始抽奖".@_();
        }
    }
}
