/*
 * A challenge screen: it loads its state from request "74" on Start and loads it again after each
 * battle win. The response gives the remaining attempts, an optional currency count, and monsters
 * that fill the item slots in order. Picking a slot opens the deploy panel and stores the chosen
 * monster in BattleConst, and the deploy panel's callback then loads the battle. Shop purchases
 * update the currency label through an event.
 */
using UnityEngine;
using I10NLibrary.Extensions;
using Y4;
using System.Collections.Generic;

public class TiamathSystem : ExtendedMonoBehaviour
{
    public UILabel remainNumLbl;
    public UILabel moneyCountLbl;
    /// <summary>
    /// Assigned in the inspector; it needs at least as many entries as the server returns monsters.
    /// </summary>
    public List<TiamathItem> itemList;

    string stoneCount;
    int TiamathRemainCount;
    List<InstMonster> monsters = new List<InstMonster>();

    public UILabel challtime;
    public UILabel rule;
    public UILabel lb_1;
    public UILabel lb_2;
    public UILabel lb_3;
    public UILabel lb_4;
    public UILabel exchange;

    void Start()
    {
        challtime.GetComponentInChildren<UILabel>().text = _("今日剩余挑战次数：");
        rule.GetComponentInChildren<UILabel>().text = _("规则说明");
        lb_1.GetComponentInChildren<UILabel>().text = _("可能获得");
        lb_2.GetComponentInChildren<UILabel>().text = _("可能获得");
        lb_3.GetComponentInChildren<UILabel>().text = _("可能获得");
        lb_4.GetComponentInChildren<UILabel>().text = _("巨兽之灵可在商店兑换稀有道具");
        exchange.GetComponentInChildren<UILabel>().text = _("兑换");

        Common.netRequest("74", OpenTiamath_Handler, true);
    }

    /// <summary>
    /// Handlers are registered while the screen is active and removed in OnDisable, so a hidden
    /// screen does not react to battle wins or purchases.
    /// </summary>
    void OnEnable()
    {
        EventManager.RegisterHandler(EventName.TiamathShopBuy, TiamathShopBuyHandler);
        EventManager.RegisterHandler(EventName.BattleWin, BattleWinHandler);
    }

    void BattleWinHandler(CustomEvent obj)
    {
        Common.netRequest("74", OpenTiamath_Handler, true);
    }

    void OnDisable()
    {
        EventManager.UnRegisterHandler(EventName.TiamathShopBuy, TiamathShopBuyHandler);
        EventManager.UnRegisterHandler(EventName.BattleWin, BattleWinHandler);
    }

    void TiamathShopBuyHandler(CustomEvent e)
    {
        TiamathShopBuyEvent buy = e as TiamathShopBuyEvent;
        moneyCountLbl.text = buy.moneyCount.ToString();
    }

    void OpenTiamath_Handler(ReponseBody data)
    {
        if (data.flag == 0)
        {
            return;
        }
        // Slot 0 holds the remaining attempts. Slot 1, if present, holds the currency count, which
        // is also copied to stoneCount.
        remainNumLbl.text = data.singleParam[0].indexOrder;
        TiamathRemainCount = int.Parse(data.singleParam[0].indexOrder);
        if (data.singleParam.Count > 1) moneyCountLbl.text = stoneCount = data.singleParam[1].indexOrder;

        int i = 0;
        // Kept so that OnEnterLevel can find the instance that matches a clicked monster id.
        monsters = data.instMonster;
        foreach (InstMonster item in data.instMonster)
        {
            DictMonster dict = DictManager.getDataById<DictMonster>(item.monsterId);
            itemList[i].SetInfo(dict, OnEnterLevel);
            i++;
        }
    }

    public void OnViewRuleClick()
    {
        SoundManager.clickSound();
        GameObject go = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/rulePanel") as GameObject);
        go.GetComponent<RulePanel>().SetInfo(_("1、每一次挑战会刷新出3个不同难度的任务，玩家选择一个任务之后开始任务战斗，战斗结束可获得经验书奖励；\n\n\n\n2、完成每一个任务后，3个任务都会刷新，重新随机3个新的任务；\n\n\n\n3、任务共分3个难度，难度越高，获得的经验书越多；\n\n\n\n4、每完成一次任务会获得一个巨兽之灵，且不随难度的提升而增加，集齐一定数量可用来兑换稀有英雄和物品；\n\n\n\n5、每天10次机会，次数不可购买；"));
    }

    public void OnExchangeClick()
    {
        SoundManager.clickSound();

        GameObject obj = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/Tiamath/tiamathShop") as GameObject, addToList: true);
        obj.GetComponent<TiamathShopSystem>().stoneCount = moneyCountLbl.text;
    }

    void OnEnterLevel(int id)
    {
        SoundManager.clickSound();

        if (this.TiamathRemainCount == 0)
        {
            MessageBox.ShowSingle(_("剩余次数不足"));
            return;
        }

        // Matches by comparing the string monster id. Find returns null if no monster has that id.
        InstMonster monster = monsters.Find((a) =>
        {
            return a.monsterId == id.ToString();
        });

        GameObject gameobj = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/DeployPanel") as GameObject, addToList: true);
        // The same number, 27, is passed here and to BattleHandler.loadBattle in ArrayHandler.
        DeploySystem.Instance.SetInfo(27, ArrayHandler, true);
        // The chosen monster is stored before the deploy callback can load the battle.
        BattleConst.instMonster = monster;
    }

    /// <summary>
    /// Runs as the deploy panel's callback after the player confirms the setup.
    /// </summary>
    public void ArrayHandler()
    {
        SoundManager.play("transformBattle", null);

        BattleHandler.loadBattle(0, 27);
    }
}
