/*
 * Icon cell for one thing. SetInfo loads its DictThing and sets the background and frame sprites
 * from its rp color, plus the icon texture. ShowArrow switches between the arrow and the selection
 * marker.
 */
using UnityEngine;

public class AimThingItem : MonoBehaviour 
{

    public UISprite bg;
    public UISprite frame;
    public UITexture icon;

    public GameObject arrow;
    public GameObject select;
    public DictThing thing;
    public void SetInfo(string thingId)
    {
        thing = DictManager.getDataById<DictThing>(thingId);
        bg.spriteName = "mainQualityBg" + ColorManager.getRpColorByRpId(thing.rpId+"");
        frame.spriteName = "mainQualityFrame" + ColorManager.getRpColorByRpId(thing.rpId+"");
        icon.mainTexture = ResManager.getRes(UrlManager.ThingsUrl + thing.image) as Texture;
    }

    public void ShowArrow(bool show)
    {
        arrow.SetActive(show);
        // The arrow and select objects are always set to opposite states.
        select.SetActive(!show);
    }
}
