/*
 * Renders one guild shop entry from its player shop record and shop thing definition, and reports
 * buy clicks to its owner. SetItem reads the thing, its quality frame colours, its limit rows and
 * its price rows from DictManager. It hides the entry once the purchase limit is reached and
 * records the contribution cost that the owner later deducts. SaleOut advances the local bought
 * count after a confirmed purchase and hides the entry when the count reaches the limit.
 */
using UnityEngine;
using System.Collections.Generic;
using Y4;

public class GuildShopItem : I10NLibrary.Extensions.ExtendedMonoBehaviour
{
    public UITexture img;
    public UISprite bk;
    public UISprite bg;
    public UILabel countLbl;
    public UILabel nameLbl;
    public List<UILabel> priceLbls;
    public List<UITexture> icons; 
    public UILabel descLbl;
    public UILabel groupLbl;
    public GameObject tuijianGo;
    public UIButton buybtn;
    public GameObject sellOutGo;

    /// <summary>
    /// Colour tag around the bought count in the name label. SetItem turns it green when a count
    /// limit exists and is not yet reached.
    /// </summary>
    string colorStr = "[ffffff]";

    /// <summary>
    /// Value of the last type-1 price row whose conditionObj is not 3. The shop panel reads it to
    /// reduce the shown contribution after a buy.
    /// </summary>
    [System.NonSerialized]
    public int contributePrice;

    [System.NonSerialized]
    public InstPlayerShop Item;

    System.Action<GuildShopItem> OnBuyClick;
    int buyCount;
    DictShopThingLimit thingLimit_3;
    DictThing thing;
    internal void SetItem(InstPlayerShop item, DictShopThing shopThing, string boughtCount, System.Action<GuildShopItem> onBuyClick = null)
    {
        // A null callback keeps the one set earlier, so pooled items refreshed without a callback
        // still report clicks.
        if (onBuyClick != null)
            OnBuyClick = onBuyClick;

        Item = item;
        buybtn.isEnabled = true;
        buybtn.transform.FindChild("Label").GetComponent<UILabel>().text = _("购买");
       
        // The bought count arrives as a string and is "0" when the owner found no purchase record.
        buyCount = int.Parse(boughtCount);

        sellOutGo.SetActive(false);
        thing = DictManager.getDataById<DictThing>(shopThing.thingId.ToString());
        DictRp dictRp = DictManager.getDataById<DictRp>(thing.rpId.ToString());
        List<DictShopThingLimit> dictShopThingLimitList = DictManager.FindData<DictShopThingLimit>(new[] { "shopThingId" }, new object[] { shopThing.id });
        List<DictShopThingPrice> dictShopThingPriceList = DictManager.FindData<DictShopThingPrice>(new[] { "shopThingId" }, new object[] { shopThing.id });
        img.mainTexture = Resources.Load("img/things/" + thing.image) as Texture;
        if (dictRp != null)
        {
            bk.spriteName = "mainQualityFrame" + dictRp.rpColor;
            bg.spriteName = "mainQualityBg" + dictRp.rpColor;
        }
        countLbl.text = shopThing.num.ToString();
        descLbl.text = thing.description;

        // The recommended marker shows only for iconTypeId 3.
        tuijianGo.SetActive(shopThing.iconTypeId == 3);

        DictShopThingLimit dictShopThingLimit1 = null;
        DictShopThingLimit dictShopThingLimit2 = null;
        DictShopThingLimit dictShopThingLimit4 = null;
        DictShopThingLimit dictShopThingLimit5 = null;
        if (dictShopThingLimitList.Count > 0)
        {
            dictShopThingLimit1 = dictShopThingLimitList.Find(a => a.shopLimitTypeId == 1);
            dictShopThingLimit2 = dictShopThingLimitList.Find(a => a.shopLimitTypeId == 2);
            thingLimit_3 = dictShopThingLimitList.Find(a => a.shopLimitTypeId == 3); //购买次数限制
            dictShopThingLimit4 = dictShopThingLimitList.Find(a => a.shopLimitTypeId == 4);
            dictShopThingLimit5 = dictShopThingLimitList.Find(a => a.shopLimitTypeId == 5);
        }

        // Limit type 1 is compared with the player level. With a value of 30 and a level-25
        // player, the button is disabled and the group label shows the required level.
        if (dictShopThingLimit1 != null && int.Parse(GlobalDataManager.player.level) < dictShopThingLimit1.shopLimitValue)
        {
            groupLbl.text = string.Format("{0}级可购买", dictShopThingLimit1.shopLimitValue);
            buybtn.isEnabled = false;
        }
        if (thingLimit_3 != null)
        {
            // Reaching the count limit hides the whole entry and skips the rest of setup.
            // Otherwise the name shows bought/limit; for example, 2 of 5 gives name
            // （[61ea18]2[-]/5）.
            if (thingLimit_3.shopLimitValue != float.Parse(boughtCount))
            {
                colorStr = "[61ea18]";
            }
            else
            {
                gameObject.SetActive(false);
                return;
            }
            nameLbl.text = string.Format("{0} （{1}{2}[-]/{3}）", thing.name, colorStr, buyCount, thingLimit_3.shopLimitValue);
        }
        else
        {
            nameLbl.text = string.Format("{0}", thing.name);

        }
        // Limit type 5 overrides the group label, including the level text set above.
        if (dictShopThingLimit5 != null)
        {
            groupLbl.text = dictShopThingLimit5.shopLimitValue.ToString();
        }

        // Clears both price slots first so a reused item does not keep prices from its previous
        // thing. The loop indexes priceLbls and icons by row, so each price row needs a slot.
        Reset();
        for (int i = 0; i < dictShopThingPriceList.Count; i++)
        {
            DictShopThingPrice price = dictShopThingPriceList[i];
            priceLbls[i].gameObject.SetActive(true);
            icons[i].gameObject.SetActive(true);
            priceLbls[i].text = price.conditionValue.ToString();
            // Type 1 prices use a money icon named by conditionObj; type 2 prices use a thing
            // image.
            switch (price.conditionTypeId)
            {
                case 1:
                    icons[i].mainTexture =Resources.Load("img/moneyIcon/" + price.conditionObj) as Texture;
                    if (price.conditionObj != 3)
                        contributePrice = (int)price.conditionValue;
                    break;
                case 2:
                    icons[i].mainTexture = Resources.Load(UrlManager.ThingsUrl+price.conditionObj) as Texture;
                    break;
            }
        }
    }

    public void OnBuyBtnClick()
    {
        SoundManager.clickSound();
        // OnBuyClick must have been set by an earlier SetItem call.
        OnBuyClick.Invoke(this);
    }

    internal void SaleOut()
    {
        // Called after the server confirms a buy. It updates the label and hides the entry once
        // the count equals the limit.
        this.buyCount++;
        if (thingLimit_3 != null)
        {
            nameLbl.text = string.Format("{0} （{1}{2}[-]/{3}）", thing.name, colorStr, buyCount, thingLimit_3.shopLimitValue);
            if ((int)thingLimit_3.shopLimitValue == buyCount)
                this.gameObject.SetActive(false);
        }
    }

    private void Reset()
    {
        priceLbls[0].text = string.Empty;
        priceLbls[1].text = string.Empty;
        icons[0].gameObject.SetActive(false);
        icons[1].gameObject.SetActive(false);
    }
}
