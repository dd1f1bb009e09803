/*
 * A buy confirmation box. SetInfo looks up the shop row and its thing, shows the thing's picture,
 * quality frame, name, count and description, and takes the price from the given value or from the
 * first price row. Ok closes the box and then passes the whole-number price to the buy handler;
 * cancel only closes the box.
 */
using UnityEngine;
using System;
using System.Collections;
using I10NLibrary.Extensions;

/// <summary>
/// 购买确认 (MUI/shop/shopBuyTipsUI): 显示商品和价格, 确定后回调
/// </summary>
public class ShopBuyTips : ExtendedMonoBehaviour
{
    public UITexture img;
    public UISprite bg;
    public UISprite bk;
    public UILabel nameLbl;
    public UILabel countLbl;
    public UILabel descLbl;
    public UILabel priceLbl;
    public UITexture priceIcon;
    public GameObject okBtn;
    public GameObject cancelBtn;

    private Action<int> onBuy;
    private int price;

    void Start()
    {
        okBtn.GetComponentInChildren<UILabel>().text = _("购买");
        cancelBtn.GetComponentInChildren<UILabel>().text = _("取消");
        UIEventListener.Get(okBtn).onClick = OnOkClick;
        UIEventListener.Get(cancelBtn).onClick = OnCancelClick;
    }

    /// <param name="shopThingId">商品 id (DictShopThing)</param>
    /// <param name="priceValue">实际价格, 为空时取商品表的价格</param>
    /// <param name="buyHandler">确定购买, 参数为价格</param>
    public void SetInfo(int shopThingId, string priceValue, Action<int> buyHandler)
    {
        onBuy = buyHandler;
        DictShopThing shopThing = DictManager.getDataById<DictShopThing>(shopThingId.ToString());
        DictThing thing = DictManager.getDataById<DictThing>(shopThing.thingId.ToString());
        img.mainTexture = ResManager.getRes(UrlManager.ThingsUrl + thing.image) as Texture;
        string color = ColorManager.getRpColorByRpId(thing.rpId + string.Empty);
        bg.spriteName = "mainQualityBg" + color;
        bk.spriteName = "mainQualityFrame" + color;
        nameLbl.text = "[FFCC66]" + thing.name;
        countLbl.text = shopThing.num.ToString();
        descLbl.text = "[EAE0B5]" + thing.description;

        // Only the first price row for this shop thing is used, both for the fallback price and
        // for the currency icon.
        ArrayList prices = DictManager.findData<DictShopThingPrice>(new string[] { "shopThingId" }, new object[] { shopThing.id });
        DictShopThingPrice first = prices.Count > 0 ? prices[0] as DictShopThingPrice : null;
        float value = 0;
        // Example: "12.8" gives 12 after the cast below, while "" or "abc" takes the first row's
        // conditionValue, or 0 when there is no row.
        if (string.IsNullOrEmpty(priceValue) || !float.TryParse(priceValue, out value))
            value = first != null ? first.conditionValue : 0;
        price = (int)value;
        priceLbl.text = price.ToString();
        // The icon is cleared first, so a later SetInfo with no price row keeps no icon from an
        // earlier call.
        priceIcon.mainTexture = null;
        if (first != null)
        {
            // Thing-type costs use the thing image folder and every other cost type uses the money
            // icon folder, both keyed by conditionObj.
            priceIcon.mainTexture = ResManager.getRes(first.conditionTypeId == Static_ConditionType.dict_Thing
                ? UrlManager.ThingsUrl + first.conditionObj : "img/moneyIcon/" + first.conditionObj) as Texture;
        }
    }

    public void SetInfo(int shopThingId, string priceValue, Action buyHandler)
    {
        // Adapts a handler without arguments: the price is dropped, and a null handler does
        // nothing.
        SetInfo(shopThingId, priceValue, delegate(int p) { if (buyHandler != null) buyHandler(); });
    }

    void OnOkClick(GameObject go)
    {
        SoundManager.clickSound();
        Close();
        if (onBuy != null)
            onBuy(price);
    }

    void OnCancelClick(GameObject go)
    {
        SoundManager.clickSound();
        Close();
    }

    void Close()
    {
        // A box placed directly under the game UI root is removed through GameUiHandler; a box
        // anywhere else is destroyed.
        if (GameUiHandler.instance != null && transform.parent == GameUiHandler.instance.transform)
            GameUiHandler.instance.RemoveToGameUi(gameObject);
        else
            Destroy(gameObject);
    }
}
