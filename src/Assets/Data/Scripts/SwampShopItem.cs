/*
 * Fills one shop entry's textures, labels and buttons from a shop record and its dictionary data,
 * then relays buy clicks. SetInfo sets ItemId and, when given, the callback that OnBuyClick calls;
 * OnBuyClick also stores this entry in SwampShop.curBuyItem, and Bought switches the entry to its
 * sold-out look.
 */
using UnityEngine;
using System.Collections;
using I10NLibrary.Extensions;

public class SwampShopItem : ClickObject {
  public UITexture img;
  public UISprite bk;
  public UISprite bg;
  public UILabel countLbl;
  public UILabel[] priceLbl;
  public UITexture[] icon;
  public UILabel nameLbl;
  public UILabel descLbl;
  public GameObject buyBtnGo;
  public GameObject sellOutGo;
  public GameObject tuijianGo;
  public UILabel buyLb;

  public void SetInfo(Y4.InstAbyssShop item, DictShopThing shopthing, System.Action<int> onItemClick = null) {
    buyLb.text = ExtendedMonoBehaviour._("购买");
    sellOutGo.transform.FindChild("sellout").GetComponent<UILabel>().text = ExtendedMonoBehaviour._("已售完");
    DictThing dictThing = DictManager.getDataById<DictThing>(shopthing.thingId.ToString());
    DictRp dictRp = DictManager.getDataById<DictRp>(dictThing.rpId.ToString());
    ArrayList priceAry = DictManager.findData<DictShopThingPrice>(new string[] { "shopThingId" }, new object[] { shopthing.id });

    img.mainTexture = ResManager.getRes("img/things/" + dictThing.image) as Texture;
    // With no rarity record, the frame and background keep their previous sprites.
    if (dictRp != null) {
      bk.spriteName = "mainQualityFrame" + dictRp.rpColor;
      bg.spriteName = "mainQualityBg" + dictRp.rpColor;
    }

    countLbl.text = shopthing.num.ToString();

    nameLbl.text = dictThing.name;
    descLbl.text = dictThing.description;

    // Clears every slot first, so slots past the number of prices stay blank when an entry is
    // refilled.
    for (int i = 0; i < icon.Length; i++) {
      icon[i].mainTexture = null;
      priceLbl[i].text = string.Empty;
    }
    // Slot i gets the i-th price, so there can be at most icon.Length prices.
    for (int i = 0; i < priceAry.Count; i++) {
      DictShopThingPrice stp = priceAry[i] as DictShopThingPrice;

      priceLbl[i].text = stp.conditionValue.ToString();
      // Any other condition type shows the amount with no icon.
      switch (stp.conditionTypeId) {
        case 1: // 货币
          icon[i].mainTexture = ResManager.getRes("img/moneyIcon/" + stp.conditionObj) as Texture;
          break;
        case 2: // 物品
          icon[i].mainTexture = ResManager.getRes(UrlManager.ThingsUrl + stp.conditionObj) as Texture;
          break;
      }
    }

    // Resets to the buyable state before the check, since isSale is compared as the string "1".
    sellOutGo.SetActive(false);
    buyBtnGo.SetActive(true);
    if (item.isSale == "1") {
      buyBtnGo.SetActive(false);
      sellOutGo.SetActive(true);
    }

    ItemId = int.Parse(item.pid);
    // A null callback keeps any previously assigned one.
    if (onItemClick != null) {
      OnItemClick = onItemClick;
    }
  }

  public void OnBuyClick() {
    SwampShop.curBuyItem = this;
    OnItemClick(ItemId);
  }

  public void Bought() {
    buyBtnGo.SetActive(false);
    sellOutGo.SetActive(true);
  }

  public override void OnClick() {
    SoundManager.clickSound();
  }
}
