/*
 * Runs the guild shop panel. Start asks the server for the shop, and OpenShop_handler splits the
 * returned records into catalog entries and the player's purchase records. OnStart builds the list
 * for one shop tab by reusing or creating GuildShopItem rows. A buy click opens a confirmation
 * popup whose confirm sends the purchase request; on success, RefreshPanel deducts the item's
 * contribution cost and tells the item it sold one. buyItem and instshopThing carry the clicked
 * item from the click to the server response.
 */
using UnityEngine;
using System.Collections.Generic;
using Y4;

public class GuildShopSystem : MonoBehaviour
{
    public UITable grid;
    public GameObject itemPrefab;
    public UILabel moneyCountLbl;
    public UIScrollView scrollView;

    ShopType curShopType = ShopType.Daily;
    ShopType lastShopType;

    List<InstPlayerShop> shop;
    List<InstPlayerShop> playerShop;
    List<InstPlayerShop> tmpShop;
    List<DictShopThing> tmpShopThing;
    List<GuildShopItem> shopItemList;
    public UILabel shopLb1;
    public UILabel shopLb2;
    public UILabel shopLb3;
    private void Start()
    {
        shopLb1.text = CharConfig.Instance.lbName_shopDay;
        shopLb2.text = CharConfig.Instance.lbName_shopJing;
        shopLb3.text = CharConfig.Instance.lbName_shopjizhi;
        // Only the daily tab stays visible; the parents of the other two tab labels are hidden.
        shopLb2.gameObject.transform.parent.gameObject.SetActive(false);
        shopLb3.gameObject.transform.parent.gameObject.SetActive(false);
        shop = new List<InstPlayerShop>();
        tmpShop = new List<InstPlayerShop>();
        tmpShopThing = new List<DictShopThing>();
        shopItemList = new List<GuildShopItem>();
        Common.netRequest("147", OpenShop_handler, true);
    }
    int contributeValue;
    private void OpenShop_handler(ReponseBody data)
    {
        if (data.flag == 0)
            return;
        if (data.singleParam != null && data.singleParam.Count > 0)
        {
            contributeValue = int.Parse(data.singleParam[0].indexOrder);
        }
        moneyCountLbl.text = contributeValue.ToString();
        // Records with a negative userId are treated as catalog entries and positive ones as the
        // player's purchase records; a userId of 0 lands in neither list.
        shop = data.instPlayerShop.FindAll(a => int.Parse(a.userId) < 0);
        playerShop = data.instPlayerShop.FindAll(a => int.Parse(a.userId) > 0);
        OnStart(curShopType);
    }




    private void OnStart(ShopType shoptype)
    {
        // Repeated requests for the current tab do nothing, so the pooled rows are not rebuilt.
        if (shoptype == lastShopType)
        {
            return;
        }
        curShopType = lastShopType = shoptype;
        tmpShop.Clear();
        tmpShopThing.Clear();
        // Keeps only entries of the requested type that have a DictShopThing, storing both in
        // parallel lists so index i matches in each.
        foreach (var item in shop)
        {
            DictShopThing dictst = DictManager.getDataById<DictShopThing>(item.shopThingId);
            if (dictst != null && int.Parse(item.shopType) == (int)shoptype)
            {
                tmpShop.Add(item);
                tmpShopThing.Add(dictst);
            }
        }
        int addCount = tmpShop.Count - shopItemList.Count;
        // Existing rows are refreshed and missing ones created; for example, 3 pooled rows and 5
        // entries refresh rows 0 to 2 and create rows 3 and 4. New rows get OnBuyClick, while
        // reused rows keep the callback they got when created.
        if (addCount > 0)
        {
            int curCount = shopItemList.Count;
            for (int i = 0; i < curCount; i++)
            {
                // A purchase record matches when the absolute value of its shopThingId equals the
                // entry pid; its isSale holds the bought count.
                var boughtInfo = playerShop.Find(a => Mathf.Abs(int.Parse(a.shopThingId)) == int.Parse(tmpShop[i].pid));
                string boughtcount = boughtInfo != null ? boughtInfo.isSale : "0";
                shopItemList[i].gameObject.SetActive(true);
                shopItemList[i].SetItem(tmpShop[i],tmpShopThing[i], boughtcount);
            }
            for (int i = curCount; i < tmpShop.Count; i++)
            {
                GameObject go = Common.Instantiate(grid.gameObject, itemPrefab); ;
                GuildShopItem item = go.GetComponent<GuildShopItem>();
                var boughtInfo = playerShop.Find(a => Mathf.Abs(int.Parse(a.shopThingId)) == int.Parse(tmpShop[i].pid));
                string boughtcount = boughtInfo != null ? boughtInfo.isSale : "0";
                item.SetItem(tmpShop[i],tmpShopThing[i], boughtcount, OnBuyClick);
                shopItemList.Add(item);
            }
        }
        else
        {
            int shopCount = tmpShop.Count;
            for (int i = 0; i < shopCount; i++)
            {
                var boughtInfo = playerShop.Find(a => Mathf.Abs(int.Parse(a.shopThingId)) == int.Parse(tmpShop[i].pid));
                string boughtcount = boughtInfo != null ? boughtInfo.isSale : "0";
                shopItemList[i].gameObject.SetActive(true);
                shopItemList[i].SetItem(tmpShop[i],tmpShopThing[i], boughtcount);
            }
            // Rows beyond the current list are hidden, not destroyed, so later tabs can reuse
            // them.
            for (int i = shopCount; i < shopItemList.Count; i++)
            {
                shopItemList[i].gameObject.SetActive(false);
            }
            
        }
        grid.Reposition();
        // Springs the scroll view back to the zero position so the new list starts from its
        // origin.
        SpringPanel.Begin(scrollView.gameObject, Vector3.zero, 8f);
    }
    GuildShopItem buyItem;
    InstPlayerShop instshopThing;
    ShopItem curBuyItem;
    void OnBuyClick(GuildShopItem clickItem)
    {
        buyItem = clickItem;
        instshopThing = clickItem.Item;
        GameObject go = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/shop/shopBuyTipsUI") as GameObject);
        var shopBuyTips = go.GetComponent<ShopBuyTips>();
        // The popup gets the numeric shopThingId and calls OnBuyProcess when confirmed.
        shopBuyTips.SetInfo(int.Parse(instshopThing.shopThingId),null,()=> { OnBuyProcess(); });
    }

    void OnBuyProcess()
    {
        Common.netRequest("14", OnBuyHandle, true, instshopThing.pid);

    }

    private void OnBuyHandle(ReponseBody data)
    {
        // A failed purchase leaves the counts and labels unchanged.
        if (data.flag == 0)
        {
            return;
        }
        if (data.instPlayerTeam != null && data.instPlayerTeam.Count > 0)
        {
            GlobalDataManager.player = data.instPlayerTeam[0];
        }
        RefreshPanel();
    }


    private void RefreshPanel()
    {
        // Subtracts the clicked item's contributePrice and writes the new total to the faction
        // property and the label; for example, 500 minus 120 shows 380.
        contributeValue -= (int)buyItem.contributePrice;
        GuildHandler.CurrentPlayerFactionProp.selfContribute = contributeValue.ToString();
        moneyCountLbl.text = contributeValue.ToString();
        // Increments the stored bought count on the catalog record, alongside the row's own count
        // in SaleOut.
        instshopThing.isSale = (int.Parse(instshopThing.isSale) + 1).ToString();
        buyItem.SaleOut();
        grid.Reposition();
    }


    public void OnDailyClick()
    {
        SoundManager.clickSound();
        OnStart(ShopType.Daily);
    }
    public void OnBoutiqueClick()
    {
        SoundManager.clickSound();
        OnStart(ShopType.Boutique);
    }
    public void OnUltimateClick()
    {
        SoundManager.clickSound();
        OnStart(ShopType.Ultimate);
    }

    public void OnToggleValueChange(UIToggle to)
    {
        if (to.value == true)
        {
            to.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(1, 1, 1);
        }
        else
        {
            // Unselected tab labels use 234, 224, 181, which is the EAE0B5 colour of the [EAE0B5]
            // label tags.
            to.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(234f / 255f, 224f / 255f, 181f / 255f);
        }
    }
}
