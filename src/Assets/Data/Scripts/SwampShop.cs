/*
 * Runs the swamp shop with two tabs, cheese and Ageis, each with its own currency. `shop` holds
 * the items of both tabs together, and each item's `DictShopThing.shopType` decides which tab
 * shows it. Requests 89, 91 and 12 all reply to `OpenShop_handler`, which replaces the current
 * tab's items and restarts the refresh countdown. Buying goes `OnBuyClick`, then `ShopBuyTips`,
 * then `OnBuyProcess` (request 90), then `OnBuyHandle`. The price is then subtracted locally from
 * the shown currency.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using I10NLibrary.Extensions;

public class SwampShop : ExtendedMonoBehaviour {
  public UITable grid;
  public GameObject itemPrefab;
  public UILabel moneyCountLbl;
  public UITexture moneySprite;
  public UILabel refreshTimeLbl;
  public GameObject shopBtnLbl;
  /// <summary>
  /// Remembers the label of the last chosen tab, so a server refresh redraws that tab. When it is
  /// null, `shopBtnLbl` is used instead.
  /// </summary>
  private UILabel lastBtnLbl;
  private int coolTime;

  /// <summary>
  /// The shop opens on the cheese tab.
  /// </summary>
  private ShopType curShopType = ShopType.cheese;
  private List<Y4.InstAbyssShop> shop = new List<Y4.InstAbyssShop>();
  private UIScrollView scrollView;

  private Y4.InstAbyssShop instshopThing;
  private int refreshTimes;

  private List<Y4.InstShopRefTimes> refreshInfo;
  /// <summary>
  /// This is static, and `RefreshPanel` calls `Bought` on it. It therefore has to point at the item
  /// being bought before a purchase completes.
  /// </summary>
  public static SwampShopItem curBuyItem;
  private string cheeseCount;
  private string ageisCount;

  private List<SwampShopItem> shopItemList;
  public UILabel nlshop;
  public UILabel bxshop;
  public UILabel refresh;

  void Start() {
    nlshop.GetComponentInChildren<UILabel>().text = _("奶酪商店");
    bxshop.GetComponentInChildren<UILabel>().text = _("不朽商店");
    refresh.GetComponentInChildren<UILabel>().text = _("刷新");
    shopItemList = new List<SwampShopItem>();
    scrollView = grid.transform.parent.GetComponent<UIScrollView>();
    Common.netRequest("89", OpenShop_handler, false);
  }

  void OpenShop_handler(Y4.ReponseBody data) {
    if (data.flag == 0) {
      return;
    }

    if (data.singleParam != null && data.singleParam.Count > 0) {
      // The first single parameter is the cheese balance and the second is the Ageis balance.
      cheeseCount = data.singleParam[0].indexOrder;
      ageisCount = data.singleParam[1].indexOrder;
    }

    refreshInfo = data.instShopRefTimes;
    if (data.instPlayerTeam != null && data.instPlayerTeam.Count > 0) {
      GlobalDataManager.player = data.instPlayerTeam[0];
    }

    List<Y4.InstAbyssShop> temp = new List<Y4.InstAbyssShop>();
    // Items of the other tab are kept, and the current tab's items are replaced with the server's
    // list. This lets a refresh of one tab leave the other tab's cached items alone.
    foreach (Y4.InstAbyssShop s in shop) {
      DictShopThing dictShopThing = DictManager.getDataById<DictShopThing>(s.shopThingId);
      if (dictShopThing.shopType != (int)curShopType) {
        temp.Add(s);
      }
    }
    shop.Clear();
    shop.AddRange(temp);
    shop.AddRange(data.instAbyssShop);

    Y4.CoolingTime coolingTime = data.coolingTime.Count > 0 ? data.coolingTime[0] : null;
    if (coolingTime != null) {
      // `remainTime` is in milliseconds and becomes whole seconds here. For example, 3725000
      // becomes 3725.
      coolTime = int.Parse(coolingTime.remainTime) / 1000;
      // Any earlier countdown is cancelled first, so repeated replies don't stack timers. A new
      // countdown starts only when time remains.
      CancelInvoke("UpdateRefreshTime");
      if (coolTime > 0) {
        InvokeRepeating("UpdateRefreshTime", 0, 1);
      }
    }

    // `openUI` is true here, so the tab is redrawn even though its type hasn't changed.
    OnStart(curShopType, lastBtnLbl == null ? shopBtnLbl : lastBtnLbl.gameObject, true);
  }

  void OnStart(ShopType type, GameObject targetLblGo, bool openUI = false) {
    // Clicking the tab that is already showing does nothing, unless the call comes from a server
    // reply.
    if (openUI.Equals(false) && curShopType.Equals(type)) { return; }

    curShopType = type;
    if (curShopType == ShopType.cheese) {
      moneyCountLbl.text = string.IsNullOrEmpty(cheeseCount) ? "0" : cheeseCount;
      moneySprite.mainTexture = ResManager.getRes(UrlManager.ThingsUrl + "177") as Texture;
    }
    else {
      moneyCountLbl.text = string.IsNullOrEmpty(ageisCount) ? "0" : ageisCount;
      moneySprite.mainTexture = ResManager.getRes(UrlManager.ThingsUrl + "178") as Texture;
    }

    UILabel ul = targetLblGo.GetComponent<UILabel>();
    if (lastBtnLbl != ul) {
      lastBtnLbl = ul;
    }
    // The grid is rebuilt from scratch, with one prefab instance for each item of the chosen type.
    if (shopItemList.Count == 0) {
      Common.ClearChildren(grid.gameObject);
      foreach (Y4.InstAbyssShop item in shop) {
        DictShopThing dictShopThing = DictManager.getDataById<DictShopThing>(item.shopThingId);
        if (dictShopThing.shopType == (int)type) {
          GameObject go = Instantiate(itemPrefab) as GameObject;
          Common.AddChild(grid.gameObject, go);
          go.GetComponent<SwampShopItem>().SetInfo(item, dictShopThing, OnBuyClick);
        }
      }
      grid.Reposition();
    }
    else {
      int index = 0;
      foreach (Y4.InstAbyssShop item in shop) {
        DictShopThing dictShopThing = DictManager.getDataById<DictShopThing>(item.shopThingId);
        if (dictShopThing.shopType == (int)type) {
          shopItemList[index].SetInfo(item, dictShopThing);
          index++;
        }
      }
    }
    // Scrolls the list back to its start after switching or redrawing.
    SpringPanel.Begin(scrollView.gameObject, Vector3.zero, 8f);
  }

  void OnBuyClick(int pid) {
    SoundManager.clickSound();
    // Finds the shop entry whose `pid` matches the clicked item. `instshopThing` is then used by
    // the purchase request and by `RefreshPanel`.
    foreach (Y4.InstAbyssShop item in shop) {
      if (item.pid == pid.ToString()) {
        instshopThing = item;
        break;
      }
    }

    GameObject go = NGUITools.AddChild(GlobalDataManager.gameUI.gameObject, ResManager.getRes("MUI/shop/shopBuyTipsUI"));
    ShopBuyTips sbt = go.GetComponent<ShopBuyTips>();
    sbt.SetInfo(int.Parse(instshopThing.shopThingId), null, OnBuyProcess);
  }

  int price;
  void OnBuyProcess(int price) {
    SoundManager.clickSound();
    // The confirmed price is stored, so `RefreshPanel` can deduct it after the server accepts the
    // purchase.
    this.price = price;
    Common.netRequest("90", OnBuyHandle, false, instshopThing.pid);
  }

  void OnBuyHandle(Y4.ReponseBody data) {
    if (data.flag == 0) {
      return;
    }

    DataLogic.addTings(data.instPlayerThing);
    if (data.instPlayerTeam != null && data.instPlayerTeam.Count > 0) {
      GlobalDataManager.player = data.instPlayerTeam[0];
    }
    RefreshPanel();
  }

  void RefreshPanel() {
    // The new balance is the shown balance minus the price. For example, 300 - 50 = 250. It is
    // saved to whichever tab's currency is active.
    string curCheese = (int.Parse(moneyCountLbl.text) - price).ToString();
    if (curShopType == ShopType.cheese) {
      cheeseCount = curCheese;
    }
    else {
      ageisCount = curCheese;
    }
    moneyCountLbl.text = curCheese;
    // Marks the entry as sold in the local list as well, so a later redraw shows it as bought.
    instshopThing.isSale = "1";
    curBuyItem.Bought();
  }

  public void OnShenYuanClick(GameObject lblGo) {
    SoundManager.clickSound();
    OnStart(ShopType.cheese, lblGo);
  }

  public void OnZhaoZeClick(GameObject lblGo) {
    SoundManager.clickSound();
    OnStart(ShopType.Ageis, lblGo);
  }

  public void OnRefreshClick() {
    SoundManager.clickSound();
    string tips = string.Empty;
    Y4.InstShopRefTimes sr = refreshInfo.Find(a => a.shopTypeId.Equals(((int)curShopType).ToString()));
    if (sr != null) {
      // The server's count of refreshes used today is read for the current tab. For example, 2
      // used becomes 3 below, and the cost row for a third refresh is looked up.
      refreshTimes = int.Parse(sr.refTimes);
    }

    refreshTimes++;
    ArrayList at = DictManager.findData<DictShopRefreshConsume>(new string[] { "refreshTimes", "shopType" }, new object[] { refreshTimes, (int)curShopType });
    // If there is no cost row for the next refresh count, the day's refreshes are treated as used
    // up.
    if (at == null || at.Count == 0) {
      MessageBox.ShowSingle(_("今日商店刷新次数已用完"));
      return;
    }
    DictShopRefreshConsume sAt = at[0] as DictShopRefreshConsume;
    // Condition type 1 names the cost from the player property table, and type 2 names it from the
    // item table. Any other type leaves the prompt empty.
    switch (sAt.conditionTypeId) {
      case 1:
        DictPlayerBaseProp dictPlayer = DictManager.getDataById<DictPlayerBaseProp>(sAt.conditionObj.ToString());
        tips = string.Format(_("确定要花费{0}个{1}刷新商店吗？"), sAt.conditionValue, dictPlayer.name);
        break;
      case 2:
        DictThing dictThing = DictManager.getDataById<DictThing>(sAt.conditionObj.ToString());
        tips = string.Format(_("确定要花费{0}个{1}刷新商店吗？"), sAt.conditionValue, dictThing.name);
        break;
    }

    MessageBox.Show(OnRefreshShop, tips, string.Empty);
  }

  void OnRefreshShop() {
    SoundManager.clickSound();
    Common.netRequest("91", OpenShop_handler, false, ((int)curShopType).ToString());
  }

  public void OnToggleValueChange(UIToggle to) {
    if (to.value) {
      to.transform.FindChild("Label").GetComponent<UILabel>().effectColor = new Color(0.15686275f, 0.02745098f, 0.02745098f);
    }
    else {
      to.transform.FindChild("Label").GetComponent<UILabel>().effectColor = new Color(0.02745098f, 0.078431375f, 0.15686275f);
    }
  }

  int second;
  int minute;
  int hour;
  void UpdateRefreshTime() {
    // When the countdown reaches zero, the timer stops and request 12 reloads the shop through
    // `OpenShop_handler`.
    if (coolTime <= 0) {
      CancelInvoke("UpdateRefreshTime");
      Common.netRequest("12", OpenShop_handler, false);
      return;
    }

    coolTime--;
    // Splits the remaining seconds into hours, minutes and seconds. For example, 3725 becomes 3724
    // after the decrement, which gives hour 1, target_min 124, minute 2 and second 4.
    hour = coolTime / 3600;
    int target_min = coolTime - hour * 3600;
    minute = target_min / 60;
    second = target_min % 60;
    // Parsing "1:2:4" as a time of day and formatting it with "HH:mm:ss" zero-pads it to
    // "01:02:04".
    string t = System.DateTime.Parse(string.Format("{0}:{1}:{2}", hour, minute, second)).ToString("HH:mm:ss");
    refreshTimeLbl.text = string.Format(_("刷新时间：[ffd800]{0}[-]"), t);
  }

  float timeStep = 1;
}
