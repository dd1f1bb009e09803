/*
 * Drives the Tiamath shop panel. Start localises the labels, requests shop "110" and shows
 * stoneCount, which must already hold a numeric string. OpenShop_handler handles that response and
 * also the refresh ("13") and timed reload ("12") responses. It stores the refresh counts and shop
 * entries, restarts a one-second countdown, and rebuilds the item grid. A purchase goes from
 * OnBuyClick through a tips dialog to request "14"; OnBuyHandle then marks the item sold and
 * lowers the stone label. curBuyItem is static and is set from the ShopBuy event.
 */
using UnityEngine;
using System.Collections;
using Y4;
using I10NLibrary.Extensions;
using System;
using System.Collections.Generic;

public class TiamathShopSystem : ExtendedMonoBehaviour
{
    public UILabel stoneCountLbl;
    public UITable grid;
    public GameObject itemPrefab;

    public UILabel refreshTimeLbl;
    UIScrollView scrollView;
    public static ShopItem curBuyItem;

    ShopType curShopType = ShopType.Tiamath;
    List<InstPlayerShop> shop = new List<InstPlayerShop>();
    [NonSerialized]
    public string stoneCount;
    float timeStep = 1.0f;
    int coolTime;

    public UILabel goodname;
    public UILabel selled;
    public UILabel refresh;

    void Start()
    {
        goodname.GetComponentInChildren<UILabel>().text = _("五毒三化果");
        selled.GetComponentInChildren<UILabel>().text = _("已售完");
        refresh.GetComponentInChildren<UILabel>().text = _("刷新");

        Common.netRequest("110", OpenShop_handler, false, ((int)curShopType) + string.Empty);

        scrollView = grid.transform.parent.GetComponent<UIScrollView>();

        // float.Parse throws if stoneCount is null or not numeric.
        money = float.Parse(stoneCount);
        stoneCountLbl.text = stoneCount;
    }

    InstPlayerShop instshopThing;
    int refreshTimes;
    List<InstShopRefTimes> refreshInfo;
    void OpenShop_handler(ReponseBody data)
    {
        // A zero flag ends handling with the panel unchanged.
        if (data.flag == 0)
        {
            return;
        }

        refreshInfo = data.instShopRefTimes;

        if (data.instPlayerTeam != null && data.instPlayerTeam.Count > 0)
        {
            //数量为零商店为空时该变量为空
            GlobalDataManager.player = data.instPlayerTeam[0];
        }
        shop = data.instPlayerShop;
        // Only the first cooling entry is used. remainTime is divided by 1000, so 90500 becomes 90
        // seconds.
        CoolingTime cool = data.coolingTime.Count > 0 ? data.coolingTime[0] : null;

        if (cool != null)
        {
            coolTime = int.Parse(cool.remainTime) / 1000;
            // The old timer is cancelled first so repeated responses don't stack countdowns.
            CancelInvoke("UpdateRefreshTime");

            if (coolTime > 0)
                InvokeRepeating("UpdateRefreshTime", 0, 1.0f);
        }
        OnStart();
    }
    void OnStart()
    {
        // The grid is cleared first so each response replaces the items rather than appending to
        // them.
        Common.ClearChildren(grid.gameObject);

        foreach (InstPlayerShop item in shop)
        {
            DictShopThing dict = DictManager.getDataById<DictShopThing>(item.shopThingId);

            GameObject obj = Instantiate(itemPrefab) as GameObject;
            ShopItem shopItem = obj.GetComponent<ShopItem>();
            Common.AddChild(grid.gameObject, obj);

            shopItem.SetItem(item, OnBuyClick);
        }

        grid.Reposition();
        SpringPanel.Begin(scrollView.gameObject, Vector3.zero, 8f);
    }

    void OnBuyClick(int pid)
    {
        SoundManager.clickSound();

        // The clicked pid is matched against each entry's string pid. The chosen entry stays in
        // instshopThing for OnBuyProcess and RefreshPanel.
        foreach (InstPlayerShop item in shop)
        {
            if (item.pid.Equals(pid.ToString()))
            {
                instshopThing = item;
                break;
            }
        }

        GameObject obj = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/shop/shopBuyTipsUI") as GameObject);
        ShopBuyTips tip = obj.GetComponent<ShopBuyTips>();
        tip.SetInfo(int.Parse(instshopThing.shopThingId), instshopThing.conditionValue, OnBuyProcess);
    }

    void OnBuyProcess(int price)
    {
        SoundManager.clickSound();

        Common.netRequest("14", OnBuyHandle, true, instshopThing.pid);
    }

    void OnBuyHandle(ReponseBody data)
    {
        if (data.flag == 0)
        {
            return;
        }

        RefreshPanel();
    }

    void RefreshPanel()
    {
        instshopThing.isSale = 1 + string.Empty;
        // curBuyItem is the item from the most recent ShopBuy event.
        curBuyItem.Bought();

        DictShopThing dict = DictManager.getDataById<DictShopThing>(instshopThing.shopThingId);
        DictShopThingPrice dictPrice = DictManager.findData<DictShopThingPrice>(new string[] { "shopThingId" }, new object[] { dict.id })[0] as DictShopThingPrice;

        // The label is lowered only for condition type "1" with object "10", using the first price
        // record. For example, 500 stones and a price of 120 leave 380, which TiamathShopBuyEvent
        // also carries.
        if (instshopThing.conditionTypeId.Equals("1") && instshopThing.conditionObj.Equals("10"))
        {
            int i = int.Parse(stoneCountLbl.text);
            i -= (int)dictPrice.conditionValue;
            stoneCountLbl.text = i.ToString();
            EventManager.SendEvent(new TiamathShopBuyEvent(i));
        }
    }

    public void OnRefreshClick()
    {
        SoundManager.clickSound();

        string cost = string.Empty;

        // The next refresh counts as refTimes + 1; for example, 2 looks up the cost row for 3. If
        // no row exists for that count and shop type, the daily-limit message is shown.
        refreshTimes = int.Parse(refreshInfo[0].refTimes);

        refreshTimes++;
        ArrayList refreshShop = DictManager.findData<DictShopRefreshConsume>(new string[] { "refreshTimes", "shopType" }, new object[] { refreshTimes, (int)curShopType });
        if (refreshShop == null || refreshShop.Count == 0)
        {
            MessageBox.ShowSingle(_("今日商店刷新次数已用完"));
            return;
        }

        DictShopRefreshConsume refresh = refreshShop[0] as DictShopRefreshConsume;

        // Condition type 1 takes its name from DictPlayerBaseProp and type 2 from DictThing. Any
        // other type leaves cost empty.
        switch (refresh.conditionTypeId)
        {
            case 1:
                DictPlayerBaseProp item = DictManager.getDataById<DictPlayerBaseProp>(refresh.conditionObj.ToString());
                cost = string.Format(_("确定花费{0}{1}刷新商店吗"), refresh.conditionValue, item.name);
                break;
            case 2:
                DictThing thing = DictManager.getDataById<DictThing>(refresh.conditionObj.ToString());
                cost = string.Format(_("确定花费{0}{1}刷新商店吗"), refresh.conditionValue, thing.name);
                break;
        }
        MessageBox.Show(OnRefreshShop, cost, string.Empty);
    }

    void OnRefreshShop()
    {
        Common.netRequest("13", OpenShop_handler, true, ((int)curShopType) + string.Empty);
    }

    void UpdateRefreshTime()
    {
        // At zero the timer stops and request "12" reloads the shop. Its response goes through
        // OpenShop_handler, which can start a new countdown.
        if (coolTime <= 0)
        {
            CancelInvoke("UpdateRefreshTime");
            Common.netRequest("12", OpenShop_handler, false);
            return;
        }

        coolTime--;
        // For example, 3726 decrements to 3725, giving hour 1, sumSec 125, minute 2 and second 5,
        // which displays as "01:02:05".
        hour = coolTime / 3600;

        int sumSec = coolTime - hour * 3600;

        minute = sumSec / 60;
        second = sumSec % 60;
        string timeStr = DateTime.Parse(string.Format("{0}:{1}:{2}", hour, minute, second)).ToString("HH:mm:ss");

        refreshTimeLbl.text = string.Format(_("刷新时间") + "：[ffd800]{0}[-]", timeStr);
    }

    int second;
    int minute;
    int hour;
    float money;

    void OnEnable()
    {
        // Paired with the unregister in OnDisable, so the handler is active only while the panel
        // is enabled.
        EventManager.RegisterHandler(EventName.ShopBuy, ShopBuyHandler);
    }

    void ShopBuyHandler(CustomEvent e)
    {
        ShopBuyEvent buy = e as ShopBuyEvent;

        curBuyItem = buy.ShopBuyItem;
    }

    void OnDisable()
    {
        EventManager.UnRegisterHandler(EventName.ShopBuy, ShopBuyHandler);
    }
}
