/*
 * Shared hero icon that fills the portrait, level, star strip and quality frame from a VoInstHero
 * and reports clicks through onItemClick. SetInfo by id first looks the hero up in
 * DataLogic.heroList.
 */
using UnityEngine;
using System;
using Y4;
using I10NLibrary;

public class HeroItemBase : I10NLibrary.Extensions.ExtendedMonoBehaviour
{
    public UILabel levelLbl;
    public UITexture img;
    public UISprite star;
    public UISprite bk;
    public UISprite bg;
    public UISprite typeSpritebg;
    public UISprite typeSprite;

    [System.NonSerialized]
    public VoInstHero InstHero;

    public Action<HeroItemBase> onItemClick;

    public virtual void OnClick()
    {
        SoundManager.clickSound();
        if (onItemClick != null)
        {
            onItemClick(this);
        }
    }
    /// <summary>
    /// Same as OnClick but without the click sound.
    /// </summary>
    public virtual void OnSelected()
    {
        if (onItemClick != null)
        {
            onItemClick(this);
        }
    }
    public virtual void SetInfo(string heroId, Action<HeroItemBase> onItemClick = null)
    {
        var hero = DataLogic.heroList.Find(a => a.heroId == heroId);
        SetInfo(hero, onItemClick);
    }

    public virtual void SetInfo(VoInstHero hero, Action<HeroItemBase> onItemClick = null)
    {
        this.onItemClick = onItemClick;
        this.InstHero = hero;

        img.mainTexture = ResManager.getRes(UrlManager.BattlePhoto + InstHero.heroId) as Texture;
        levelLbl.text = string.Format("[{0}]{1}[-]", "FFFFFF", InstHero.level);

        int starnum = int.Parse(InstHero.star);
        // The star sprite is stretched 30 units per star, so 3 stars gives a width of 90.
        star.width = 30 *starnum;

        DictRp rp = InstHero.dictRp;
        bg.spriteName = "mainQualityBg" + rp.rpColor;
        bk.spriteName = "mainQualityFrame" + rp.rpColor;

        // The type sprites are optional on prefabs and are skipped when unassigned.
        if (typeSpritebg != null)
        {
            typeSpritebg.spriteName = string.Format("typeQuality{0}", rp.rpColor);
        }
        if (typeSprite != null)
        {
            typeSprite.spriteName = string.Format("headType{0}", InstHero.dictHero.heroTypeId);
        }
    }
}
