/*
 * Shows one reward cell: a name, a whole-number count, an icon texture and a quality frame and
 * background, filled from dictionary rows fetched through DictManager. Most SetInfo overloads only
 * convert their record's three condition fields to strings and pass them to the string SetInfo,
 * which switches on the type id. Each path also stores a name and description, which OnPress shows
 * as a colored tooltip. Start only adds the collider for presses and drags when tips are enabled
 * and a name is already set, so SetInfo must run before Start for tooltips to work.
 */
using I10NLibrary.Extensions;
using System;
using System.Collections.Generic;
using UnityEngine;
using Y4;

public class RewardItem:ExtendedMonoBehaviour
{
    public UITexture sprite;
    public UILabel goodName;
    public UILabel goodVal;
    public UISprite bk;

    public UISprite bg;

    /// <summary>
    /// Stays null until a SetInfo path fills it; while null, Start skips the collider setup and
    /// OnPress ignores presses.
    /// </summary>
    private string thingName;
    private string thingDesc;
    private BoxCollider collider;
    Action<VoThings> _callbackAction;
    VoThings _thing;
    public UILabel name;
    private static Dictionary<string, int> rw;
    /// <summary>
    /// Overwritten by the string-based SetInfo overloads; false turns off the collider setup in
    /// Start and the tooltip in OnPress and OnDrag.
    /// </summary>
    private bool showTips=true;
    // Use this for initialization
    void Start()
    {
        // Runs before the tip checks, so the label is set even when tooltips are off.
        if (name != null)
        {
            name.text = _("角色经验值");
        }
        if (showTips.Equals(false))
        {
            return;
        }
        if (thingName == null)
        {
            return;
        }
        // An existing BoxCollider is reused as it is; only a newly added one gets the 130 by 130
        // size centered on the object, giving press and drag events a hit area.
        collider = this.gameObject.GetComponent<BoxCollider>();
        if (collider == null)
        {
            collider = this.gameObject.AddComponent<BoxCollider>();
            collider.center = Vector2.zero;
            collider.size = new Vector3(130, 130, 0);
        }
        Common.GetComponent<UIDragScrollView>(this.gameObject);
    }

    void OnDrag(Vector2 delta)
    {
        if (showTips.Equals(false))
        {
            return;
        }
        // A drag is treated as a release, so scrolling a list hides the tooltip instead of leaving
        // it shown.
        OnPress(false);
    }

    void OnPress(bool pressed)
    {
        if (showTips.Equals(false))
        {
            return;
        }

        if (thingName == null)
        {
            return;
        }
        string str = null;
        if (pressed)
        {
            // The quality color key comes from the background sprite name, e.g. "mainQualityBg4"
            // gives "4"; the name is wrapped in NGUI color markup, and the description goes on the
            // next line.
            str = "[" + ColorManager.getQualityColor(bg.spriteName.Replace("mainQualityBg", string.Empty)) + "]" + thingName + "[-]" + "" + "\n" + thingDesc;
            UITooltip.ShowText(str);
        }
        else
        {
            // An empty string hides the tooltip.
            UITooltip.ShowText(string.Empty);
        }
    }


    /// <summary>
    /// Dispatches on the reward type id; an id that matches no case changes nothing but showTips.
    /// </summary>
    public void SetInfo(string conditionTypeId , string conditionObj, string conditionValue, bool showTips=true)
    {
        this.showTips = showTips;
        switch (conditionTypeId)
        {
            case "1":
                // Type 1 is a player property: its id names the money icon, and it selects quality
                // 4 for id "3" and quality 3 for any other id.
                DictPlayerBaseProp dictpropertyBase = DictManager.getDataById<DictPlayerBaseProp>(conditionObj);
                string conobj = dictpropertyBase.id;
                if (goodName != null)
                {
                    goodName.text = dictpropertyBase.name;
                }
                if (goodVal != null)
                {
                    // The value is parsed as a float and truncated toward zero, so "12.9" shows
                    // 12; text that cannot be parsed throws a FormatException.
                    goodVal.text = ((int)(float.Parse(conditionValue))).ToString();
                }
                if (sprite != null)
                {
                    sprite.mainTexture = Resources.Load("img/moneyIcon/" + conobj) as Texture;
                }
                string qv = conobj.Equals("3") ? "4" : "3";
                if (bk != null)
                {
                    bk.spriteName = "mainQualityFrame" + qv;
                }
                if (bg != null)
                {
                    bg.spriteName = "mainQualityBg" + qv;
                }
                thingName = dictpropertyBase.name;
                thingDesc = dictpropertyBase.description;
                
                break;
            case "2":
                // Type 2 treats the object as a thing id directly.
                SetThing(conditionObj, conditionValue);
                break;
            case "3":
                // Type 3 is a hero: quality is always 1, and the icon comes from the battle photo
                // path through ResManager instead of Resources.
                DictHero hero = DictManager.getDataById<DictHero>(conditionObj);
                if (goodName != null)
                {
                    goodName.text = hero.name;
                }
                if (goodVal != null)
                {
                    goodVal.text = ((int)(float.Parse(conditionValue))).ToString();
                }
                if (bk != null)
                {
                    bk.spriteName = "mainQualityFrame1";
                }
                if (bg != null)
                {
                    bg.spriteName = "mainQualityBg1";
                }
                if (sprite != null)
                {
                    sprite.mainTexture = ResManager.getRes(UrlManager.BattlePhoto + hero.image) as Texture;
                }
                thingName = hero.name;							
                thingDesc = hero.description; 
                break;
            case "5":
                // Type 5 goes from a reward item row to its thing and rarity, then calls the
                // six-argument overload with a non-null rpColor, so the thing branch runs and
                // showTips goes back to its default of true.
                DictRewardItem dictRewardItem = DictManager.getDataById<DictRewardItem>(conditionObj);
                DictThing dictThig = DictManager.getDataById<DictThing>(dictRewardItem.conditionObj.ToString());
                DictRp dictRp = DictManager.getDataById<DictRp>(dictThig.rpId.ToString());
                SetInfo(dictThig.name, conditionValue, dictRp.rpColor.ToString(), dictThig.image.ToString(), dictThig);
                break;
            case "6":
                // Type 6 maps a shop entry to its thing id and then follows the same path as type
                // 2.
                DictShopThing dictShopThing = DictManager.getDataById<DictShopThing>(conditionObj);
                SetThing(dictShopThing.thingId.ToString(), conditionValue);
                break;
        }
    }

    /// <summary>
    /// Shared by types 2 and 6; here only the rarity row is null-checked, not bk or bg.
    /// </summary>
    void SetThing(string conditionObj,string conditionValue)
    {
        DictThing dictThig2 = DictManager.getDataById<DictThing>(conditionObj);
        DictRp dictRp2 = DictManager.getDataById<DictRp>(dictThig2.rpId.ToString());
        if (goodName != null)
        {
            goodName.text = dictThig2.name;
        }

        if (goodVal != null)
        {
            goodVal.text = ((int)(float.Parse(conditionValue))).ToString();
        }
        // A missing rarity row leaves the previous frame and background sprites in place.
        if (dictRp2 != null)
        {
            bk.spriteName = "mainQualityFrame" + dictRp2.rpColor;
            bg.spriteName = "mainQualityBg" + dictRp2.rpColor;
        }
        if (sprite != null)
        {
            sprite.mainTexture = Resources.Load(UrlManager.ThingsUrl + dictThig2.image) as Texture;
        }
        thingName = dictThig2.name;
        thingDesc = dictThig2.description;
    }

    public void SetInfo(Condition reward ,bool showTips = true)
    {
        SetInfo(reward.conditionTypeId, reward.conditionObj, reward.conditionValue,showTips);
    }


    public void SetInfo(InstMailReward reward, bool showTips = true)
    {
        SetInfo(reward.conditionTypeId, reward.conditionObj, reward.conditionValue, showTips);
    }

    public void SetInfo(ActivityReward reward)
    {
        SetInfo(reward.conditionTypeId, reward.conditionObj, reward.conditionValue, true);
    }

    public void SetInfo(DictFactionRaffleReward reward)
    {
        SetInfo(reward.conditionTypeId.ToString(), reward.conditionObj.ToString(), reward.conditionValue.ToString(), true);
    }

    /// <summary>
    /// Leaves showTips unchanged and writes goodVal without a null check; the count is the player's
    /// stored item num.
    /// </summary>
    public void SetInfo(InstPlayerThing clickItem)
    {
        DictThing dictThig = DictManager.getDataById<DictThing>(clickItem.thingId);
        DictRp dictRp = DictManager.getDataById<DictRp>(dictThig.rpId.ToString());
        if (goodName != null)
        {
            goodName.text = dictThig.name;
        }

        goodVal.text = ((int)(float.Parse(clickItem.num))).ToString();
        if (dictRp != null)
        {
            bk.spriteName = "mainQualityFrame" + dictRp.rpColor;
            bg.spriteName = "mainQualityBg" + dictRp.rpColor;
        }
        if (sprite != null)
        {
            sprite.mainTexture = Resources.Load(UrlManager.ThingsUrl + dictThig.image) as Texture;
        }
        thingName = dictThig.name;
        thingDesc = dictThig.description;
    }

    /// <summary>
    /// rpColor selects the branch. If it is non-null, thing is cast to DictThing and used directly,
    /// with the icon taken from the things folder. If it is null, image is a player property id,
    /// used both for the money icon and for the dictionary lookup. The name and description are
    /// only stored when sprite is assigned.
    /// </summary>
    public void SetInfo(string _name, string value, string rpColor,string image,DataObj thing, bool showTips = true)
    {
        this.showTips = showTips;
        if (goodName != null)
        {
            goodName.text = _name;
        }

        if (goodVal != null)
        {
            goodVal.text = ((int)(float.Parse(value))).ToString();
        }

        if (sprite != null)
        {
            if (rpColor != null)
            {
                sprite.mainTexture = Resources.Load(UrlManager.ThingsUrl + image) as Texture;
                DictThing dictThing = thing as DictThing;
                thingName = dictThing.name;
                thingDesc = dictThing.description;
            }
            else
            {
                sprite.mainTexture = Resources.Load("img/moneyIcon/" + image) as Texture;
                DictPlayerBaseProp dictpropertyBase = DictManager.getDataById<DictPlayerBaseProp>(image);
                thingName = dictpropertyBase.name;
                thingDesc = dictpropertyBase.description;

            }



        }

        if (image != null)
        {
            // With no rpColor, quality falls back as in type 1: image "3" gives 4, and any other
            // value gives 3.
            rpColor = rpColor == null ? (image.Equals("3") ? "4" : "3") : rpColor;
            if (bk != null)
            {
                bk.spriteName = "mainQualityFrame" + rpColor;
            }
            if (bg != null)
            {
                bg.spriteName = "mainQualityBg" + rpColor;
            }
        }
    }


    public void SetInfo(DictChapterFullStarReward reward, bool showTips = true)
    {
        SetInfo(reward.conditionTypeId.ToString(), reward.conditionObj.ToString(), reward.conditionValue.ToString(), showTips);
    }

    public void SetInfo(DictAbyssReward reward)
    {
        SetInfo(reward.conditionTypeId.ToString(), reward.conditionObj.ToString(), reward.conditionValue.ToString(), true);
    }

    internal void SetInfo(DictEveryDoActiveReward reward, bool showTips = true)
    {
        SetInfo(reward.conditionTypeId.ToString(), reward.conditionObj.ToString(), reward.conditionValue.ToString(), showTips);
    }

    internal void SetInfo(DictTaskReward reward, bool showTips = true)
    {
        SetInfo(reward.conditionTypeId.ToString(), reward.conditionObj.ToString(), reward.conditionValue.ToString(), showTips);
    }

    /// <summary>
    /// isChildOfGrid is ignored, and tooltips are always enabled.
    /// </summary>
    public void SetInfo(DictSpaceVoidPVEReward reward,bool isChildOfGrid =false)
    {
        SetInfo(reward.conditionTypeId.ToString(), reward.conditionObj.ToString(), reward.conditionValue.ToString(), true);
    }

    /// <summary>
    /// Clears the count and hides the icon, background and frame; the name label keeps its text.
    /// SetNotNone shows the three objects again but does not restore the count.
    /// </summary>
    public void SetNone()
    {
        goodVal.text = string.Empty;
        sprite.gameObject.SetActive(false);
        bg.gameObject.SetActive(false);
        bk.gameObject.SetActive(false);
    }

    public void SetNotNone()
    {
        sprite.gameObject.SetActive(true);
        bg.gameObject.SetActive(true);
        bk.gameObject.SetActive(true);
    }

    internal void SetInfo(DictVIPReward reward)
    {
        SetInfo(reward.conditionTypeId.ToString(), reward.conditionObj.ToString(), reward.conditionValue.ToString(), true);
    }

    internal void SetInfo(DictSpaceVoidPVPReward reward)
    {
        SetInfo(reward.conditionTypeId.ToString(), reward.conditionObj.ToString(), reward.conditionValue.ToString(), true);
    }

    /// <summary>
    /// Sets only the name, frame and icon; goodVal, thingName and thingDesc keep whatever an
    /// earlier call gave them, so the tooltip reflects that earlier call or does not appear.
    /// </summary>
    public void SetInfo(DictThing thing)
    {
        DictRp dictRp = DictManager.getDataById<DictRp>(thing.rpId.ToString());
        if (goodName != null)
        {
            goodName.text = thing.name;
        }

        if (dictRp != null)
        {
            bk.spriteName = "mainQualityFrame" + dictRp.rpColor;
            bg.spriteName = "mainQualityBg" + dictRp.rpColor;
        }
        if (sprite != null)
        {
            sprite.mainTexture = Resources.Load(UrlManager.ThingsUrl + thing.image) as Texture;
        }
    }

    public void SetInfo(Action<VoThings> callback, VoThings thing)
    {
        // Calling again replaces both the stored callback and item as well as the click handler
        // registered below.
        _callbackAction = callback;
        _thing = thing;
        SetInfo(thing.dictThing);
        UIEventListener.Get(gameObject).onClick = xianjiClick;
    }

    void xianjiClick(GameObject obj)
    {
        // Passes the stored VoThings back on click; this throws if no callback was supplied.
        _callbackAction(_thing);
    }

    void xianjiResult(ReponseBody data)
    {
    }

    public void SetInfo(DictBottleReward reward)
    {
        // The only forwarding overload here that turns tooltips off.
        SetInfo(reward.conditionTypeId.ToString(), reward.conditionObj.ToString(), reward.conditionValue.ToString(),false);
    }

    internal void SetInfo(DictFactionBossReward reward)
    {
        SetInfo(reward.conditionTypeId.ToString(), reward.conditionObj.ToString(), reward.conditionValue.ToString(), true);
    }
}
