/*
 * One row in the recharge list. SetInfo fills the labels and icon from a recharge table entry,
 * sets ItemId, and keeps the entry and the callback. OnClick plays the click sound and hands that
 * entry to the callback.
 */
using Y4;
using UnityEngine;
using I10NLibrary.Extensions;

public class RechargeItem : ClickObject
{

    public UILabel nameLbl;
    public UILabel descLbl;
    public UILabel priceLbl;
    public UISprite icon;
    public GameObject recommendGo;
    DictRechagre item;
    System.Action<DictRechagre> OnItemClick;

    public void SetInfo(DictRechagre item, System.Action<DictRechagre> onRecharge)
    {
        nameLbl.text = item.rechargeName;

        // description must hold at least two dash-separated parts. Because empty parts are
        // dropped, "a--b" still gives ["a","b"].
        string[] descList = item.description.Split(new char[1] { '-' }, System.StringSplitOptions.RemoveEmptyEntries);

        descLbl.text = string.Format("{0}\n{1}", descList[0], descList[1]);
        priceLbl.text = item.rechargeMoney + CharConfig.Instance.yuan;
        // Image 3 uses the diamond sprite. Any other value builds the sprite name from img plus
        // "dang", so 2 gives "2dang".
        if (item.img.Equals(3))
        {
            icon.spriteName = "zuanshi";
        }
        else
            icon.spriteName = item.img + "dang";
        icon.MakePixelPerfect();

        if (item.isRecommend == 1)
        {
            recommendGo.SetActive(true);
            recommendGo.transform.Find("Label").GetComponent<UILabel>().text = ExtendedMonoBehaviour._("推 荐");
        }
        else
        {
            recommendGo.SetActive(false);
        }
        // item.id must parse as an int.
        ItemId = int.Parse(item.id);
        this.item = item;
        OnItemClick = onRecharge;
    }

    public override void OnClick()
    {
        SoundManager.clickSound();
        // The callback is stored by SetInfo, so SetInfo has to run before a click arrives.
        OnItemClick(item);
    }

}
