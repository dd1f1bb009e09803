/*
 * One reward slot that shows a thing, a player prop or a hero. SetInfo uses the first non-null
 * argument in that order. It sets the quality frame and background sprites, the icon, the count
 * and the name, and may attach effect children. With no data it hides the visuals. Pressing shows
 * a tooltip for things and props only. Update turns both effect objects on or off every frame from
 * a shared static flag.
 */
using UnityEngine;
using I10NLibrary.Extensions;

public class FightThingItemHandler : MonoBehaviour
{
    public UISprite itemBg;
    public UITexture texture;
    public UISprite frameBg;
    public UILabel num;
    public UILabel nameLb;
    public UISprite starGird;
    /// <summary>
    /// Static, so one value controls the effects on every slot. Update applies it each frame.
    /// </summary>
    public static bool isShow = true;
    /// <summary>
    /// The quality-effect object. SetInfo replaces it for quality colours 4 and 5 and destroys it
    /// for other thing qualities.
    /// </summary>
    public GameObject chengEffect;
    /// <summary>
    /// The hero effect, added only for type 1. The next SetInfo call destroys it first.
    /// </summary>
    private GameObject effect;
    private VoThings voThings;
    private VoPlayerProp voPlayerProp;
    private VoInstHero voInstHero;
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(gameObject).onPress = PressItemHandler;
    }

    void PressItemHandler(GameObject obj, bool isPress)
    {
        // A slot that holds only a hero has no tooltip, so pressing it does nothing.
        if (voThings == null && voPlayerProp == null)
            return;
        if(isPress)
        {
            SoundManager.clickSound();
            string msg = string.Empty;
            if (voThings != null)
            {
                DictThing dictThing = DictManager.getDataById<DictThing>(voThings.thingId);
                // The tooltip shows the thing's name in colour FFDE00 on the first line, with
                // "[-]" closing the NGUI colour tag, then the description.
                msg += "[FFDE00]" + dictThing.name + "\n[-]";
                msg += dictThing.description +string.Empty;
            } 
            else if (voPlayerProp != null)
            {
                msg += voPlayerProp.number + voPlayerProp.name + string.Empty;
            }
            UITooltip.ShowText(msg);
        }
        else
        {
            // Releasing the press clears the tooltip with empty text.
            UITooltip.ShowText(string.Empty);
        }
    }

    void Update()
    {
        if(chengEffect != null)
        chengEffect.SetActive(isShow);
        if(effect != null)
        effect.SetActive(isShow);
    }

    public void SetInfo(VoThings thing = null, VoInstHero vohero = null, VoPlayerProp voProp = null,int type = 0)
    {

        voThings = thing;
        voPlayerProp = voProp;
        voInstHero = vohero;
        
        // Removes the hero effect from an earlier call, so a reused slot doesn't stack effects.
        if (effect != null)
        {
            Destroy(effect);
        }
        if(starGird != null )
        {
            starGird.enabled = false; 
        }
        if (thing != null)
        {
            DictThing dictThing = DictManager.getDataById<DictThing>(thing.thingId);
            DictRp rpDict = DictManager.getDataById<DictRp>(dictThing.rpId+string.Empty);
            // The count is parsed as a float and truncated, so "3.0" shows 3.
            num.text = "[FFFFFF]" + ((int)float.Parse(thing.num));
            if (nameLb != null)
            {
                nameLb.text = "[" + ColorManager.getQualityColor(rpDict.rpColor+string.Empty) + "]"+dictThing.name;
            }
            // Sprite names end in the quality colour number. rpColor 5 gives "mainQualityFrame5"
            // and "mainQualityBg5".
            frameBg.spriteName = "mainQualityFrame" + rpDict.rpColor;
            itemBg.spriteName = "mainQualityBg" + rpDict.rpColor;
            texture.mainTexture = ResManager.getRes(UrlManager.ThingsUrl + dictThing.image) as Texture;
            
            // Quality effects are handled only for type 0. Other types leave chengEffect as it is.
            if (type == 0)
            {
                if (rpDict.rpColor == 4)
                {
                    chengEffect = NGUITools.AddChild(gameObject, ResManager.getRes("fightResult/effect/Efc_UI_gaojiwupin_zi"));
                }
                else if(rpDict.rpColor == 5)
                {
                    chengEffect = NGUITools.AddChild(gameObject, ResManager.getRes("fightResult/effect/Efc_UI_gaojiwupin_cheng"));
                }
                else
                {
                    // Lower qualities destroy any existing effect and clear the field, so Update
                    // skips it.
                    if (chengEffect != null)
                        Destroy(chengEffect);
                    chengEffect = null;
                }
            }
        } 
        else if(voProp != null)
        {
            num.text = "[FFFFFF]"+voProp.number;
            if (nameLb != null)
            {
                nameLb.text = "[" +ColorManager.getQualityColor(1+string.Empty) + "]"+voProp.name;
            }
            // The prop with id "3" uses quality 4 sprites; every other prop uses quality 3.
            string frameNum = (voProp._id.Equals("3") ? "4" : "3");
            frameBg.spriteName = "mainQualityFrame" + frameNum;
            itemBg.spriteName = "mainQualityBg" + frameNum;
            texture.mainTexture = ResManager.getRes("img/moneyIcon/" + voProp._id) as Texture;
        }
        else if (vohero != null)
        {
            DictHero dictHero = DictManager.getDataById<DictHero>(vohero.heroId);
            // For heroes the count label shows the level, truncated the same way as thing counts.
            num.text = "[FFFFFF]" + ((int)float.Parse(vohero.level));
            if (nameLb != null)
            {
                nameLb.text = "[" + ColorManager.getQualityColor(1 + string.Empty) + "]"+dictHero.name;
            }
            if (frameBg != null)
            {
                frameBg.spriteName = "mainQualityFrame" + 1;
            }
            if (itemBg != null)
            {
                itemBg.spriteName = "mainQualityBg" + 1;
            }
            texture.mainTexture = ResManager.getRes(UrlManager.BattlePhoto + dictHero.image) as Texture;
            if(type == 1)
                effect = NGUITools.AddChild(gameObject, ResManager.getRes("fightResult/effect/Efc_UI_linghun_shilian") as GameObject);
            if (starGird != null)
            {
                starGird.enabled = true;
                // The star strip is 29 pixels wide per initial star, so 3 stars give a width of
                // 87.
                starGird.width = 29*dictHero.initStar;
            }
            else
            {
                // With no star strip assigned, one is created at (0, -47) and kept in starGird, so
                // later calls reuse it.
                GameObject gird = NGUITools.AddChild(gameObject, ResManager.getRes("heros/starGird") as GameObject);
                if(gird != null)
                {
                    gird.transform.localPosition = new Vector3(0,-47,0);
                    starGird = gird.GetComponent<UISprite>();
                    starGird.enabled = true;
                    starGird.width = 29 * dictHero.initStar;
                }
            }
        }
        else
        {
            // With no thing, prop or hero, all visual children are deactivated.
            itemBg.gameObject.SetActive(false);
            texture.gameObject.SetActive(false);
            frameBg.gameObject.SetActive(false);
            num.gameObject.SetActive(false);
            nameLb.gameObject.SetActive(false);
        }
    }
}
