/*
 * Drives one slot of a hero's equipment panel. SetInfo resolves the slot's equipment and item
 * records from the dictionaries and checks the global list for a worn record. It then loads the
 * icon and quality frame, shows the magic level, and classifies the slot through GetState. The
 * resulting State sets both the icon tint and the coloured status text. GetState tests in a fixed
 * order (worn, then owned, then whether every synthesis material is on hand), so an earlier match
 * hides the later ones.
 */
using UnityEngine;
using System.Collections;
using Y4;

/// <summary>
/// 英雄装备栏的一格 (herosPanel/equipPanel 的 equipItem): 显示该品阶的装备和它的状态
/// </summary>
public class EquipItem : MonoBehaviour
{
    /// <summary>
    /// 已装备
    /// </summary>
    public const int Worn = 0;
    /// <summary>
    /// 有装备, 可以穿上
    /// </summary>
    public const int CanEquip = 1;
    /// <summary>
    /// 有装备, 但英雄等级不足
    /// </summary>
    public const int LevelLow = 2;
    /// <summary>
    /// 没有装备, 材料足够合成
    /// </summary>
    public const int CanCompose = 3;
    /// <summary>
    /// 没有装备
    /// </summary>
    public const int Lack = 4;

    public UITexture img;
    public UISprite bg;
    public UISprite bk;
    public UILabel stateLbl;
    public UILabel levelLbl;

    /// <summary>
    /// These references are filled only by SetInfo. NonSerialized keeps Unity from saving them with
    /// the scene or prefab.
    /// </summary>
    [System.NonSerialized]
    public DictHeroEquip dictheroEquip;
    [System.NonSerialized]
    public DictEquip dictEquip;
    [System.NonSerialized]
    public VoHeroEquip voheroEquip;
    [System.NonSerialized]
    public VoInstHero instHero;

    /// <summary>
    /// 装备状态, 见上面的常量
    /// </summary>
    public int State { get; private set; }

    /// <summary>
    /// Until this runs, State holds 0, which equals Worn. It expects dict.equipId, and the
    /// equipment's thingId, to resolve in the dictionaries.
    /// </summary>
    public void SetInfo(DictHeroEquip dict, VoInstHero hero)
    {
        dictheroEquip = dict;
        instHero = hero;
        // Appending string.Empty turns the id into the string key form that getDataById takes.
        dictEquip = DictManager.getDataById<DictEquip>(dict.equipId + string.Empty);
        DictThing thing = DictManager.getDataById<DictThing>(dictEquip.thingId + string.Empty);
        // Whether the slot is worn comes from scanning DataLogic.heroEquipList, not from the hero
        // object. voheroEquip stays null when nothing matches.
        voheroEquip = FindWorn(dict, hero);

        img.mainTexture = ResManager.getRes(UrlManager.ThingsUrl + thing.image) as Texture;
        string color = ColorManager.getRpColorByRpId(dictEquip.rpId + string.Empty);
        bg.spriteName = "mainQualityBg" + color;
        bk.spriteName = "mainQualityFrame" + color;

        // Only worn equipment shows a level. A level of "3" shows "+3" in green, while "0" or no
        // magic record leaves the label empty.
        InstEquipMagic magic = voheroEquip != null ? hero.getHeroEquipMagic(hero.GetHeroEquip(dict)) : null;
        levelLbl.text = magic != null && magic.level != "0" ? "[61EA17]+" + magic.level : string.Empty;

        State = GetState(hero, dictEquip, voheroEquip != null);
        // Only worn slots get a full-colour icon; every other state is greyed.
        img.color = State == Worn ? Color.white : Color.gray;
        switch (State)
        {
            case CanEquip:
                stateLbl.text = "[61EA17]" + CharConfig.Instance.canEquip;
                break;
            case LevelLow:
                // Appends the required hero level. A heroLevel of 30 shows the needHeroLevel text
                // followed by 30, in red.
                stateLbl.text = "[FF0000]" + CharConfig.Instance.needHeroLevel + dictEquip.heroLevel;
                break;
            case CanCompose:
                stateLbl.text = "[FFDE00]" + CharConfig.Instance.canCompose;
                break;
            // Worn and Lack show no text.
            default:
                stateLbl.text = string.Empty;
                break;
        }
    }

    /// <summary>
    /// Matches on the hero's pid and on the DictHeroEquip id (not the DictEquip id), and the first
    /// match wins.
    /// </summary>
    static VoHeroEquip FindWorn(DictHeroEquip dict, VoInstHero hero)
    {
        foreach (VoHeroEquip equip in DataLogic.heroEquipList)
        {
            if (equip.heroId == hero.pid && equip.equipId == dict.id)
                return equip;
        }
        return null;
    }

    /// <summary>
    /// A worn slot is Worn even if more copies are owned, and an owned copy wins over synthesis.
    /// </summary>
    static int GetState(VoInstHero hero, DictEquip equip, bool worn)
    {
        if (worn)
            return Worn;
        InstPlayerThing owned = DataLogic.getThingById(equip.thingId + string.Empty);
        // A record with num "0" counts as not owned. With hero level "25" and heroLevel 30, the
        // result is LevelLow; with level "30", it is CanEquip.
        if (owned != null && int.Parse(owned.num) > 0)
            return int.Parse(hero.level) >= equip.heroLevel ? CanEquip : LevelLow;
        ArrayList parts = DictManager.findData<DictThingSynthesis>(new string[] { "thingId" }, new object[] { equip.thingId });
        // With no synthesis rows for this thing, an unowned item is always Lack.
        if (parts.Count == 0)
            return Lack;
        // Every material must be held at its conditionValue count. The first one missing or short
        // ends the check with Lack, e.g. 4 held against 5 needed.
        foreach (DictThingSynthesis part in parts)
        {
            InstPlayerThing have = DataLogic.getThingById(part.conditionObj + string.Empty);
            if (have == null || int.Parse(have.num) < part.conditionValue)
                return Lack;
        }
        return CanCompose;
    }
}
