/*
 * Runs the challenge panel that holds three opponent slots, and shows the remaining fights, the
 * player's own fighting value and the prices of the two kinds of refresh. Start wires all four
 * buttons to ClickHandler, loads data right away with request "69", and repeats that request on
 * each BattleExit event until OnDestroy unregisters it. SetInfo stores the response in repData,
 * fills slots 0 to 2 and calls UpdateGold, which looks up the price of the next coin refresh and
 * the next gold refresh. Buying more fights and the gold refresh each ask for confirmation first,
 * while the coin refresh sends its request at once. A refresh result redraws the whole panel, and
 * a purchase result patches repData in place and redraws only the labels.
 */
using System.Collections;
using I10NLibrary.Extensions;
using Y4;
using UnityEngine;

public class SoulTryPanelHandler : ExtendedMonoBehaviour
{
    public UILabel leftTimes;
    public UILabel myFight;
    public GameObject addBtn;
    public GameObject ruleBtn;
    public GameObject coinReplaceBtn;
    public UILabel coinLabel;
    public GameObject goldReplaceBtn;
    public UILabel goldLabel;

    public SoulTryItemHandler item1;
    public SoulTryItemHandler item2;
    public SoulTryItemHandler item3;

    private ReponseBody repData;

    private DictSoulRefreshConsume dictGoldSoul;

    private void Start()
    {
        UIEventListener.Get(addBtn).onClick = ClickHandler;
        UIEventListener.Get(coinReplaceBtn).onClick = ClickHandler;
        UIEventListener.Get(goldReplaceBtn).onClick = ClickHandler;
        UIEventListener.Get(ruleBtn).onClick = ClickHandler;
        // Calling the BattleExit handler with null does the first load, using the same request
        // that runs after every battle.
        BattleWinHandler(null);
        EventManager.RegisterHandler(EventName.BattleExit, BattleWinHandler);

        ruleBtn.GetComponentInChildren <UILabel>().text = CharConfig.Instance.rules;
        goldReplaceBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.arenaReplace;
    }

    private void OnDestroy()
    {
        EventManager.UnRegisterHandler(EventName.BattleExit, BattleWinHandler);
    }

    private void BattleWinHandler(CustomEvent obj)
    {
        Common.netRequest("69", SetInfo, true);
    }

    //UI赋值
    public void SetInfo(ReponseBody data)
    {
        repData = data;
        
        // Each slot indexes data.instPVPTeam directly, so the response must hold at least three
        // teams.
        item1.SetInfo(0, data);
        item2.SetInfo(1, data);
        item3.SetInfo(2, data);
        UpdateGold();
        leftTimes.text = string.Concat("[EAE0B5]", CharConfig.Instance.soulTryleftTimes," [-][FFDE00]", GlobalDataManager.playerProp.soulFightTimes, "[-]");

        // Function 43 is the same id the slots pass to DeploySystem and loadBattle; its
        // fightTypeId picks which on-team heroes are counted for the player's own fighting value.
        DictFunction dictFunction = DictManager.getDataById<DictFunction>("43");
        float myGrid = HeroFightValueHandler.getFightValueByHerosConsiderKaer(DataLogic.getOnTeamHero(dictFunction.fightTypeId.ToString()),
            DataLogic.getOnTeamHeroPostionList(dictFunction.fightTypeId.ToString()));

        myFight.text = string.Concat("[EAE0B5]", CharConfig.Instance.soulTryFight, " [-][61EA17]", (int)myGrid, "[-]");
    }

    private void UpdateGold()
    {
        DictSoulRefreshConsume dict = null;
        // A row is found by the refresh count plus one and the flush type (1 for coin, 2 for
        // gold); for example, soulCoinTimes "2" looks up refreshTimes 3 with flushType 1.
        ArrayList tempData = DictManager.findData<DictSoulRefreshConsume>(new string[] { "refreshTimes", "flushType" }, new object[] { int.Parse(GlobalDataManager.playerProp.soulCoinTimes) + 1, 1 });
        if (tempData.Count > 0)
        {
            dict = tempData[0] as DictSoulRefreshConsume;
        }
        
        // Kept in a field because the gold confirmation in ClickHandler shows its conditionValue.
        dictGoldSoul = null;
        ArrayList tempData2 = DictManager.findData<DictSoulRefreshConsume>(new string[] { "refreshTimes", "flushType" }, new object[] { int.Parse(GlobalDataManager.playerProp.soulGlodTimes) + 1, 2 });
        if (tempData2.Count > 0)
        {
            dictGoldSoul = tempData2[0] as DictSoulRefreshConsume;
        }
        
        // When the table has no row for the next refresh, the button's collider is switched off
        // and its sprite greyed, and the label shows the price from the row for the current count.
        if (dict != null)
        {
            coinLabel.text = string.Concat(CharConfig.Instance.exchange, "[FFDE00]", dict.conditionValue);
        }
        else
        {
            coinReplaceBtn.GetComponent<BoxCollider>().enabled = false;
            coinReplaceBtn.GetComponent<UISprite>().spriteName = "mainBlackBtn1";
            ArrayList tempData3 = DictManager.findData<DictSoulRefreshConsume>(new string[] { "refreshTimes", "flushType" }, new object[] { int.Parse(GlobalDataManager.playerProp.soulCoinTimes), 1 });
            coinLabel.text = string.Concat(CharConfig.Instance.exchange, "[FFDE00]", (tempData3[0] as DictSoulRefreshConsume).conditionValue);
        }
            

        if (dictGoldSoul != null)
        {
            goldLabel.text = string.Concat(CharConfig.Instance.exchange, "[FFDE00]", dictGoldSoul.conditionValue);
        }
        else
        {
            goldReplaceBtn.GetComponent<BoxCollider>().enabled = false;
            goldReplaceBtn.GetComponent<UISprite>().spriteName = "mainBlackBtn1";
            ArrayList tempData3 = DictManager.findData<DictSoulRefreshConsume>(new string[] { "refreshTimes", "flushType" }, new object[] { int.Parse(GlobalDataManager.playerProp.soulGlodTimes), 2 });
            goldLabel.text = string.Concat(CharConfig.Instance.exchange, "[FFDE00]", (tempData3[0] as DictSoulRefreshConsume).conditionValue);
        }
    }

    //将数据格式化为带颜色的
    private string GetLBColor(string str)
    {
        return string.Concat("[61EA17]", str, "[-]");
    }

    //点击时间
    private void ClickHandler(GameObject obj)
    {
        SoundManager.clickSound();

        //购买
        if (obj == addBtn)
        {
            int vipTimes = 0;
            // The purchase cap shown is openTimes from the VIP row matching the player's vipId;
            // without such a row the cap shows as 0.
            ArrayList vipDataList = DictManager.findData<DictVIPOpenFunction>(new string[] { "vipId", "vipFunctionId" }, new object[] { GlobalDataManager.player.vipId, 7 });
            if (vipDataList.Count > 0)
            {
                vipTimes += int.Parse((vipDataList[0] as DictVIPOpenFunction).openTimes);
            }
            // The price is the indexOrder of the last singleParam entry, and the purchases so far
            // come from soulBuyTimes of the first chapter-prop entry.
            MessageBox.Show(sureBuyHandler, string.Format(_("[EAE0B5]确定花费[61EA17]{0}[-]钻石购买次数\n今日已购买了[61EA17]{1}/{2}[-][-]"), repData.singleParam[repData.singleParam.Count - 1].indexOrder, repData.instPlayerChapterProp[0].soulBuyTimes, vipTimes));
        }

        //规则
        else if (obj == ruleBtn)
        {
            GameObject go = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/soulTry/rulePanel") as GameObject, 0, false);
            go.GetComponent<RulePanelHandler>().SetInfo(43, -1);
        }

        //换一批(铜钱)
        else if (obj == coinReplaceBtn)
        {
            // The argument "1" or "2" matches the flushType that UpdateGold uses for coin and gold
            // prices.
            Common.netRequest("70", ReplaceResult, true, "1");
        }

        //换一批(元宝)
        else if (obj == goldReplaceBtn)
        {
            // UpdateGold switches this button's collider off whenever dictGoldSoul is null.
            MessageBox.Show(sureReplaceHandler, string.Format(_("[EAE0B5]确定花费[61EA17]{0}[-]钻石更换[-]"), dictGoldSoul.conditionValue));
        }
    }

    //点击换一批（元宝）确定
    private void sureReplaceHandler()
    {
        Common.netRequest("70", ReplaceResult, true, "2");
    }

    //换一批返回
    private void ReplaceResult(ReponseBody data)
    {
        if (data.flag == 1)
        {
            // Redraws everything, including all three slots, so a refresh brings in new opponents.
            SetInfo(data);
        }
    }

    //点击购买确定
    private void sureBuyHandler()
    {
        Common.netRequest("71", AddTimesResult, true);
    }

    //购买返回
    private void AddTimesResult(ReponseBody data)
    {
        if (data.flag == 1)
        {
            //购买次数，刷新钻石数
            if (data.instPlayerChapterProp.Count > 0)
            {
                // Replacing the first entry updates soulBuyTimes, which the next purchase
                // confirmation reads.
                repData.instPlayerChapterProp[0] = data.instPlayerChapterProp[0];
            }

            //回去下一次购买的钻石数量
            repData.singleParam[repData.singleParam.Count - 1] = data.singleParam[0];

            // Only the times label and the prices are redrawn here; the three slots keep their
            // current opponents.
            leftTimes.text = string.Concat("[EAE0B5]", CharConfig.Instance.soulTryleftTimes, " [-][FFDE00]", GlobalDataManager.playerProp.soulFightTimes, "[-]");

            UpdateGold();
        }
    }
}
