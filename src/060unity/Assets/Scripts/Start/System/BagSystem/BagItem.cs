/*
 * A clickable bag cell that shows a thing's icon, quality frame and background, and a count. The
 * first SetInfo binds a player item and a click callback, and skips all work when the same pid and
 * count are already shown. The second SetInfo only displays a thing or a player base-prop icon and
 * binds no callback, so such cells ignore clicks. Selected and OnClick keep the highlight and the
 * UIToggle in step, and drags are forwarded to bagDrag.
 */
using System;
using UnityEngine;
using I10NLibrary.Extensions;

public class BagItem : ClickObject
{
    public UITexture img;
    public UISprite bk;
    public UISprite bg;
    public UILabel countLbl;

    public GameObject selectedBkGo;

    [NonSerialized]
    public Y4.InstPlayerThing item;

    public int index;

    public BagSystem bagDrag;

    public void SetInfo(int index, Y4.InstPlayerThing item, System.Action<BagItem> onBagItemClick)
	{


        // Same pid and same count means nothing changed. The early return also keeps the
        // previously bound click callback.
        if (this.item != null && this.item.pid == item.pid && this.num == int.Parse(item.num))
        {
            return;
        }

                this.item = item; 
        // The GameObject is renamed to the thing id.
        name = item.thingId;
		this.index = index;

        if (!gameObject.activeInHierarchy)
        {
            gameObject.SetActive(true);
        }

        DictThing dic = DictManager.getDataById<DictThing>(item.thingId);
        img.mainTexture = ResManager.getRes("img/things/" + dic.image) as Texture;

        // Quality comes from thingQualityId. With no DictRp row, the frame and background keep
        // whatever sprites they had.
        DictRp dicRp = DictManager.getDataById<DictRp>(item.thingQualityId);
        if (dicRp != null)
        {
            bk.spriteName = "mainQualityFrame" + dicRp.rpColor;
            bg.spriteName = "mainQualityBg" + dicRp.rpColor;
        }
        num = int.Parse(item.num);
        countLbl.text = item.num;
        this.OnBagItemClick = onBagItemClick;
    }
    //赋信息 玩家属性
    public void SetInfo(int thingId,  bool isPlayerBaseProp = false)
    {
        if (isPlayerBaseProp)
            
        {
            img.mainTexture = ResManager.getRes("img/moneyIcon/" + thingId) as Texture;
            // thingId 3 uses sprite index "4", and every other id uses "3".
            string imgIndex = thingId == 3 ? "4" : "3";
            bk.spriteName = "mainQualityFrame" + imgIndex;
            bg.spriteName = "mainQualityBg" + imgIndex;
        }
        else
        {
            DictThing dic = DictManager.getDataById<DictThing>(thingId + "");
            img.mainTexture = ResManager.getRes("img/things/" + dic.image) as Texture;

            DictRp dicRp = DictManager.getDataById<DictRp>(dic.rpId + "");
            if (dicRp != null)
            {
                bk.spriteName = "mainQualityFrame" + dicRp.rpColor;
                bg.spriteName = "mainQualityBg" + dicRp.rpColor;
            }
        }
    }





private int num;

private Action<BagItem> OnBagItemClick;

public override void OnClick()
    {
        // Cells filled by the display-only SetInfo have no callback, so clicking them does
        // nothing.
        if (OnBagItemClick == null) return;
        selectedBkGo.SetActive(true);
        GetComponent<UIToggle>().value = true;
        OnBagItemClick(this);
    }

    public void Selected(bool selected)
    {
        selectedBkGo.SetActive(selected);
        GetComponent<UIToggle>().value = selected;
    }

    void OnDrag(Vector2 delta)
    {
        // Drags on a cell are passed to the bag so the list can still scroll.
        bagDrag.OnDrag();
    }
}
