/*
 * Fills one item slot from a DictThing row and an owned count.
 */
using UnityEngine;

/// <summary>
/// 物品格子: 图标, 品质框和拥有数量
/// </summary>
public class NormalThingItem : MonoBehaviour
{
    public UITexture img;
    public UISprite bg;
    public UISprite bk;
    public UILabel numLbl;

    public void SetInfo(DictThing thing, int num)
    {
        img.mainTexture = ResManager.getRes(UrlManager.ThingsUrl + thing.image) as Texture;
        // rpId picks one color suffix shared by the background and the frame sprite.
        string color = ColorManager.getRpColorByRpId(thing.rpId + string.Empty);
        bg.spriteName = "mainQualityBg" + color;
        bk.spriteName = "mainQualityFrame" + color;
        // Zero or negative counts hide the number and gray the icon.
        numLbl.text = num > 0 ? num.ToString() : string.Empty;
        img.color = num > 0 ? Color.white : Color.gray;
    }
}
