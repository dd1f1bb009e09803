/*
 * Builds the blood arena reset panel: it shows how many resets remain, enables or locks the reset
 * and reward buttons, and lists any rewards not yet claimed. Start reads the player's VIP level,
 * the reward table and the arena state held by BloodArenaHandler, then fills the grid with one
 * RewardItem per reward. The grid's child count later tells OnOkClick whether rewards are still
 * unclaimed. Reset and claim each send a server request, and their handlers act only when the
 * reply flag is nonzero.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using I10NLibrary.Extensions;

public class OverBattle : ExtendedMonoBehaviour
{
    public UILabel remainLbl;
    public UIButton btn;
    public UIButton getRewardbtn;
    public UILabel btnLbl;
    public UIGrid grid;
    public GameObject prefabItem;
    public UILabel toplb;
    public UILabel topmean_1;
    public UILabel topmean_2;
    public UILabel topmean_3;
    public UILabel btnreset;
    public UILabel btnget;

    #region 初始化
    // Use this for initialization
    void Start()
    {
        toplb.GetComponentInChildren<UILabel>().text = _("重置战斗");
        topmean_1.GetComponentInChildren<UILabel>().text = _("点击重置将重置所有战斗，重置次数不足将不能挑战");
        topmean_2.GetComponentInChildren<UILabel>().text = _("今日剩余重置次数：");
        topmean_3.GetComponentInChildren<UILabel>().text = _("当前进度领奖时可以获得以下奖励");
        btnreset.GetComponentInChildren<UILabel>().text = _("重置");
        btnget.GetComponentInChildren<UILabel>().text = _("领奖");
        //剩余次数
        int remain = 0;
        // Looks up the VIP function row with id 17 for the player's VIP level; only the first
        // match is used, and with no match the VIP bonus stays 0.
        ArrayList vioOpenFunc =
            DictManager.findData<DictVIPOpenFunction>(new string[]{"vipId","vipFunctionId"},new object[]{GlobalDataManager.player.vipId,17});

        if (vioOpenFunc.Count > 0)
        {
            remain = int.Parse((vioOpenFunc[0] as DictVIPOpenFunction).openTimes);//vip次数加成
        }

        // The remaining count is the VIP bonus plus fightCount, for example 2 + 1 = 3.
        remain += int.Parse(BloodArenaHandler.Instance.bloodPVP.fightCount);//加上可购买的次数
		
		
		
        remainLbl.text = remain.ToString();
        int gradingNum = int.Parse(BloodArenaHandler.Instance.bloodPVP.gradeing);
        if (remain == 0)
        {
            btn.isEnabled = false;
            btnLbl.color = new Color(2.1818182f, 2.1818182f, 2.1818182f, 1f);
        }
        else if (gradingNum == 1 && !BloodArenaHandler.Instance.deadAll)
        {
            // The reset button is also locked at grade 1 unless deadAll is set, so resetting needs
            // progress past grade 1 or everything dead.
            btn.isEnabled = false;
            btnLbl.color = new Color(2.1818182f, 2.1818182f, 2.1818182f, 1f);
        }
        getRewardbtn.isEnabled = false;
        // The reward button turns on only when gradeing exceeds rewardGradeing by more than one,
        // for example 5 and 2 give 3. Otherwise Start returns here and leaves the grid empty.
        if (int.Parse(BloodArenaHandler.Instance.bloodPVP.gradeing) - int.Parse(BloodArenaHandler.Instance.bloodPVP.rewardGradeing) > 1)
        {
            getRewardbtn.isEnabled = true;
        }
        else
            return;

        int coin = 0;
        Dictionary<int, int> dic = new Dictionary<int, int>();
        List<DictBloodPVPReward> dictBlood =
            DictManager.GetObjcetListByClass<DictBloodPVPReward>();
        // rewardGradeing is used as a list index, while rows are filtered by their id against
        // gradingNum. Items are merged by thingId, so two rows of thing 7 with 3 and 4 give one
        // entry of 7.
        for (int i = int.Parse(BloodArenaHandler.Instance.bloodPVP.rewardGradeing); i < dictBlood.Count; ++i)
        {
            DictBloodPVPReward bloodPVP = dictBlood[i];
            if (int.Parse(bloodPVP.id) > gradingNum)
            {
                continue;
            }
            coin += bloodPVP.gold;
            if (!dic.ContainsKey(bloodPVP.thingId))
            {
                dic.Add(bloodPVP.thingId, bloodPVP.num);
            }
            else
            {
                dic[bloodPVP.thingId] += bloodPVP.num;
            }
        }
        
        GameObject go = Instantiate(prefabItem) as GameObject;
        Common.AddChild(grid.gameObject, go, false);
        RewardItem item = go.GetComponent<RewardItem>();
        // The summed gold goes first with the fixed type and id pair "1"/"2". Each item entry uses
        // type "2" with its thingId.
        item.SetInfo(1 + string.Empty, 2 + string.Empty, coin.ToString(), true);
        foreach (KeyValuePair<int, int> pair in dic)
        {
            go = Instantiate(prefabItem) as GameObject;
            Common.AddChild(grid.gameObject, go, false);
            item = go.GetComponent<RewardItem>();
            item.SetInfo(2 + string.Empty, pair.Key + string.Empty, pair.Value.ToString(), true);
        }
        grid.Reposition();
    }
    #endregion

    #region 重置
    public void OnOkClick()
    {
        SoundManager.clickSound();
        // Children in the grid mean rewards are still listed, so a reset is refused until they are
        // claimed.
        if (grid.GetChildList().Count > 0)
        {
            MessageBox.ShowSingle(_("请先领奖"));
            return;
        }
        MessageBox.Show(RequestOverBattle, _("您确定重置当前进度吗？"), string.Empty);
    }

    private void RequestOverBattle()
    {
        Common.netRequest("159", ResetBloodArena_Handler, true, new string[0]);
    }

    private void ResetBloodArena_Handler(Y4.ReponseBody data)
    {
        if (data.flag == 0)
        {
            return;
        }
        // Arena data is refreshed before the panel is removed. A zero flag leaves everything
        // unchanged.
        BloodArenaHandler.Instance.Refresh();
        GameUiHandler.instance.RemoveToGameUi(gameObject, 0);
    }
    #endregion

    #region 领奖
    public void OnGetRewardClick()
    {
        SoundManager.clickSound();
        Common.netRequest("107", BloodArenaBattleOver_Handler, true, new string[0]);
    }

    private void BloodArenaBattleOver_Handler(Y4.ReponseBody data)
    {
        if (data.flag == 0)
        {
            return;
        }
        // The grid is cleared only when the popup's callback runs, but rewardGradeing is set to
        // gradeing right away. A new Start then finds a difference of 0 and lists nothing.
        Common.ShowReward().SetInfo(data.condition, delegate()
        {
            Common.ClearChildren(grid.gameObject);
            getRewardbtn.isEnabled = false;
        }, null, null);
        BloodArenaHandler.Instance.bloodPVP.rewardGradeing = BloodArenaHandler.Instance.bloodPVP.gradeing;
    }
    #endregion
}
