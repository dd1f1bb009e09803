/*
 * Copies a player shop entry's pid, sale flag and shop thing id into an abyss shop entry so the
 * abyss shop cell can draw it. It then points the buy button at OnBuy, which sends a ShopBuyEvent
 * before calling the item click callback.
 */
using Y4;

/// <summary>
/// 商店 (InstPlayerShop) 的一件商品, 与深渊商店的商品格子同样的显示; 点击购买时发出 ShopBuyEvent
/// </summary>
public class ShopItem : SwampShopItem
{
    public void SetItem(InstPlayerShop item, System.Action<int> onBuyClick = null)
    {
        InstAbyssShop shown = new InstAbyssShop();
        shown.pid = item.pid;
        shown.isSale = item.isSale;
        shown.shopThingId = item.shopThingId;
        SetInfo(shown, DictManager.getDataById<DictShopThing>(item.shopThingId), onBuyClick);
        // This is set after SetInfo, so it is the listener left on the button.
        UIEventListener.Get(buyBtnGo).onClick = OnBuy;
    }

    void OnBuy(UnityEngine.GameObject go)
    {
        EventManager.SendEvent(new ShopBuyEvent(this));
        if (OnItemClick != null)
            OnItemClick(ItemId);
    }
}
