/*
 * Decides whether indicator markers should appear by comparing player and hero state against
 * dictionary tables read through DictManager and against inventory held in DataLogic and
 * GlobalDataManager. CheckHeroRed walks every hero and stops at the first condition that passes,
 * returning one bool. CheckHeroRedInfo runs similar checks for one hero and collects a code for
 * each check that passes. CheckKaerRed and CheckPubRed use the same first-match bool pattern for
 * the Kaer data and for a single inventory item. All four checks are static, so callers use them
 * through the type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using Y4;

/// <summary>
/// Holds no instance state; the four checks read only the shared data in DictManager, DataLogic and
/// GlobalDataManager.
/// </summary>
public class RedLogic
{
    public RedLogic()
	{

        

    }

    /// <summary>
    /// Returns true at the first check that passes. The order is player skill points, then for each
    /// hero equipment, talent points, zhuanShu materials and next-star synthesis materials. Unlike
    /// CheckHeroRedInfo, having enough skill points alone returns true, without looking at skill
    /// levels.
    /// </summary>
    public static bool CheckHeroRed()
    {
        bool flag = false;
        //首先判断总属性点是否可以升级
        if (GlobalDataManager.player != null && GlobalDataManager.player.level != String.Empty && int.Parse(GlobalDataManager.player.level) >= 2)
        {
            // The threshold starts at 10 and becomes 20 when the VIP row for the player's vipId
            // and function 16 has isOpen == 1. For example, 15 skill points pass without that row
            // but fail with it.
            int needBasePointNum = 10;
            ArrayList vipOpenInfo = DictManager.findData<DictVIPOpenFunction>(new string[] { "vipId", "vipFunctionId" }, new object[] { GlobalDataManager.player.vipId, 16 });
            if (vipOpenInfo.Count > 0)
            {
                DictVIPOpenFunction vipOpen = vipOpenInfo[0] as DictVIPOpenFunction;
                if (vipOpen.isOpen == 1)
                {
                    needBasePointNum = 20;
                }
            }
            if (int.Parse(GlobalDataManager.player.skillPoint) >= needBasePointNum)
            {
                flag = true;
                return flag;
        }
    }
    //遍历出角色
    for (int k = 0; k < DataLogic.heroList.Count; k++)
    {
        VoInstHero hero = DataLogic.heroList[k];
        //判断装备升级
        ArrayList rpList = DictManager.findData<DictHeroEquip>(new String[] { "heroId", "rpId" }, new Object[] { hero.heroId, hero.rpId });
        for (int j = 0; j < rpList.Count; j++)
        {
            DictHeroEquip heroEquip = rpList[j] as DictHeroEquip;
            DictEquip equip = DictManager.getDataById<DictEquip>((heroEquip.equipId) + "");
            InstHeroEquip huanhuaEquip = hero.GetHeroEquip(heroEquip);                                   //获取已有等级装备引用
            // An empty slot counts as soon as the inventory holds at least one of the thing that
            // the slot's DictEquip row points to.
            if (huanhuaEquip == null)
            {
                InstPlayerThing thing = DataLogic.getThingById((equip.thingId) + "");
                if (thing != null && int.Parse(thing.num) > 0)
                {
                    return true;
                }
            }
            else
            {
                ArrayList magicList = DictManager.findData<DictEquipLevelUp>(new string[] { "rpId" }, new Object[] { (equip.rpId) + "" });
                if (magicList.Count > 0)
                {
                    InstEquipMagic magic = hero.getHeroEquipMagic(huanhuaEquip);
                    // magicList holds one row per level of the rp's level-up table, so the top
                    // level is Count - 1. With 5 rows, magic level 3 still counts and level 4 does
                    // not. A hero without a magic record for the piece also counts.
                    if (magic == null || int.Parse(magic.level) < magicList.Count - 1)
                    {
                        List<VoThings> xilianshiList = DataLogic.thingList;
                        for (int i = 0; i < xilianshiList.Count; i++)
                        {
                            // Any thingList entry with thingTypeId 1, or with an id from 168 to
                            // 172 inclusive, satisfies the upgrade. Its held count is not compared
                            // to anything here.
                            if (xilianshiList[i].dictThing.thingTypeId == 1 || (int.Parse(xilianshiList[i].dictThing.id) >= 168 && int.Parse(xilianshiList[i].dictThing.id) <= 172))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
        }
        //判断天赋
        InstYellowPoint huanhuayellow = hero.getYellowPoint();
        if (huanhuayellow != null)
        {
            // Unspent talent points are enough on their own. Otherwise the first consume row for
            // the hero decides whether the held amount of its item reaches conditionValue.
            // Indexing [0] requires that row to exist for any hero with a yellow point record.
            if (int.Parse(huanhuayellow.restNum) > 0)
            {
                flag = true;
                return flag;
            }
            DictYellowPointConsume yellowConsume = DictManager.findData<DictYellowPointConsume>(new string[] { "heroId" }, new Object[] { hero.heroId })[0] as DictYellowPointConsume;
            DictThing huanyellowThing = DictManager.getDataById<DictThing>(yellowConsume.conditionObj + "");
            InstPlayerThing huanyellowInst = DataLogic.getThingById(yellowConsume.conditionObj + "");
                if (huanyellowInst != null && float.Parse(huanyellowInst.num) >= yellowConsume.conditionValue)
                {
                    flag = true;
                    return flag;
                }
        }
        
        //遍历出转数 判断资源
        ArrayList zhuanShuList = DictManager.findData<DictZhuanShu>(new String[] { "heroId", "level" }, new Object[] { hero.heroId, hero.zhuanShuLevel });
        // The zhuanShu row for the hero's current level picks the consume row by that level, and
        // the material must be held in at least conditionValue.
        if (zhuanShuList.Count > 0)
        {
            
            DictZhuanShu zhuanshu = zhuanShuList[0] as DictZhuanShu;
            DictZhuanShuConsume consume = DictManager.findData<DictZhuanShuConsume>(new String[] { "zhuanShuLevel" }, new Object[] { zhuanshu.level })[0] as DictZhuanShuConsume;
            InstPlayerThing huanzhuanInst = DataLogic.getThingById(consume.conditionObj + "");
            if (huanzhuanInst != null && float.Parse(huanzhuanInst.num) >= consume.conditionValue)
            {
                flag = true;
                return flag;
            }
        }
        
        //遍历出能否合成
        
        ArrayList jinjieList = DictManager.findData<DictHeroSynthesisConsume>(new String[] { "heroId", "star" }, new Object[] { hero.heroId, int.Parse(hero.star) + 1 });
        if (jinjieList.Count > 0)
        {
            DictHeroSynthesisConsume jinjieConsume = jinjieList[0] as DictHeroSynthesisConsume;
            if (jinjieConsume != null)
            {
                InstPlayerThing jinjieInst = DataLogic.getThingById(jinjieConsume.conditionObj + "");
                if (jinjieInst != null && int.Parse(jinjieInst.num) > jinjieConsume.conditionValue)
                {
                    flag = true;
                    return flag;
                }
            }
        }
    }
    // Reached only when the skill point check and every per-hero check fail, including when
    // heroList is empty.
    return false;
    }

    /// <summary>
    /// Collects codes for the hero found by heroId, in this order: 1 for a skill below the level
    /// cap, 0 for equipment, 4 for talent, 3 for zhuanShu and 6 for synthesis. An empty list means
    /// no check passed.
    /// </summary>
    public static List<int> CheckHeroRedInfo(string heroId)
    {
        VoInstHero hero = DataLogic.getHeroById(heroId);
        // The level-up row for the hero's own level supplies activeSkillLevelLimit, the cap that
        // the skill check compares against.
        ArrayList LevelUpList = DictManager.findData<DictHeroLevelUp>(new String[] { "level" }, new Object[] { hero.level });
        List<int> returnList = new List<int>();
        //首先判断总属性点是否可以升级
        if (GlobalDataManager.player != null && GlobalDataManager.player.level != String.Empty && int.Parse(GlobalDataManager.player.level) >= 2)
        {
            int needBasePointNum = 10;
            ArrayList vipOpenInfo = DictManager.findData<DictVIPOpenFunction>(new string[] { "vipId", "vipFunctionId" }, new object[] { GlobalDataManager.player.vipId, 16 });
            if (vipOpenInfo.Count > 0)
            {
                DictVIPOpenFunction vipOpen = vipOpenInfo[0] as DictVIPOpenFunction;
                if (vipOpen.isOpen == 1)
                {
                    needBasePointNum = 20;
                }
            }
            // After passing the same 10/20 threshold as CheckHeroRed, code 1 is added only if some
            // skill of this hero is below the cap, and break keeps it to one entry. A skill the
            // hero lacks, or a missing level-up row, never adds it.
            if (int.Parse(GlobalDataManager.player.skillPoint) >= needBasePointNum)
            {
                //判断技能升级
                ArrayList skillList1 = DictManager.findData<DictHeroSkill>(new String[] { "heroId" }, new Object[] { heroId });
                DictHeroLevelUp upDict = LevelUpList.Count > 0 ? LevelUpList[0] as DictHeroLevelUp : null;
                foreach (DictHeroSkill skill in skillList1)
                {
                    DictSkill skillDict = DictManager.getDataById<DictSkill>(skill.skillId + "");
                    InstHeroSkill skillInst = hero.GetSkill(skillDict);
                    if (skillInst != null && upDict != null)
                    {
                        if (int.Parse(skillInst.level) < upDict.activeSkillLevelLimit)
                        {
                            returnList.Add(1);
                            break;
                        }
                    }
                }
            }

        }
        //判断装备能否升级
        ArrayList rpList = DictManager.findData<DictHeroEquip>(new String[] { "heroId", "rpId" }, new Object[] { hero.heroId, hero.rpId });
        for (int j = 0; j < rpList.Count; j++)
        {
            DictHeroEquip heroEquip = rpList[j] as DictHeroEquip;
            DictEquip equip = DictManager.getDataById<DictEquip>((heroEquip.equipId) + "");
            InstHeroEquip huanhuaEquip = hero.GetHeroEquip(heroEquip);                                   //获取已有等级装备引用
            if (huanhuaEquip == null)
            {
                InstPlayerThing thing = DataLogic.getThingById((equip.thingId) + "");
                if (thing != null && int.Parse(thing.num) > 0)
                {
                    // This Add has no IndexOf guard, so two empty slots whose items are both held
                    // give [0, 0].
                    returnList.Add(0);
                }
            }
            else
            {
                ArrayList magicList = DictManager.findData<DictEquipLevelUp>(new string[] { "rpId" }, new Object[] { (equip.rpId) + "" });
            if (magicList.Count > 0)
            {
                InstEquipMagic magic = hero.getHeroEquipMagic(huanhuaEquip);
                if (magic == null || int.Parse(magic.level) < magicList.Count - 1)
                {
                    List<VoThings> xilianshiList = DataLogic.thingList;
                    for (int i = 0; i < xilianshiList.Count; i++)
                    {
                        // Entries without a dictionary row are skipped before thingTypeId and id
                        // are read.
                        if (xilianshiList[i].dictThing != null)
                        {
                            if (xilianshiList[i].dictThing.thingTypeId == 1 || (int.Parse(xilianshiList[i].dictThing.id) >= 168 && int.Parse(xilianshiList[i].dictThing.id) <= 172))
                            {
                                // The guard keeps code 0 single, both across slots and across the
                                // many matching things of one slot.
                                if (returnList.IndexOf(0) == -1)
                                {
                                    returnList.Add(0);
                                }
                            }
                        }
                    }
                }
            }
        }

        }
        
        //判断天赋
        InstYellowPoint huanhuayellow = hero.getYellowPoint();
        if (huanhuayellow != null)
        {
            // With rest points above zero, code 4 is added directly; otherwise the held amount of
            // the consume item decides.
            if (int.Parse(huanhuayellow.restNum) > 0)
            {
                returnList.Add(4);
            }
            else
            {
                DictYellowPointConsume yellowConsume = DictManager.findData<DictYellowPointConsume>(new string[] { "heroId" }, new Object[] { hero.heroId })[0] as DictYellowPointConsume;
                DictThing huanyellowThing = DictManager.getDataById<DictThing>(yellowConsume.conditionObj + "");
                InstPlayerThing huanyellowInst = DataLogic.getThingById(yellowConsume.conditionObj + "");
                if (huanyellowInst != null)
                {
                    if (float.Parse(huanyellowInst.num) >= yellowConsume.conditionValue && returnList.IndexOf(4) == -1)
                    {
                        returnList.Add(4);
                        
                    }
                }
            }
        }

        
        //遍历出转数 判断资源
        ArrayList zhuanShuList = DictManager.findData<DictZhuanShu>(new String[] { "heroId", "level" }, new Object[] { hero.heroId, hero.zhuanShuLevel });
        // Unlike CheckHeroRed, this also requires zhuanShuLevel below 25. A hero at 25 or higher
        // never gets code 3, even when a row and the materials exist.
        if (zhuanShuList.Count > 0 && int.Parse(hero.zhuanShuLevel) < 25)
        {
            DictZhuanShu zhuanshu = zhuanShuList[0] as DictZhuanShu;
            DictZhuanShuConsume consume = DictManager.findData<DictZhuanShuConsume>(new String[] { "zhuanShuLevel" }, new Object[] { zhuanshu.level })[0] as DictZhuanShuConsume;
            InstPlayerThing huanzhuanInst = DataLogic.getThingById(consume.conditionObj + "");
            if (huanzhuanInst != null)
            {
                if (float.Parse(huanzhuanInst.num) >= consume.conditionValue)
                {
                    returnList.Add(3);
                }
            }
        }


        
        //遍历出能否合成
        ArrayList jinjieList = DictManager.findData<DictHeroSynthesisConsume>(new String[] { "heroId", "star" }, new Object[] { hero.heroId, int.Parse(hero.star) + 1 });
        if (jinjieList.Count > 0)
        {

            DictHeroSynthesisConsume jinjieConsume = jinjieList[0] as DictHeroSynthesisConsume;
            if (jinjieConsume != null)
            {
                InstPlayerThing jinjieInst = DataLogic.getThingById(jinjieConsume.conditionObj + "");
                if (jinjieInst != null)
                {
                    // The comparison is strictly greater, as in CheckHeroRed, so holding exactly
                    // conditionValue does not add 6.
                    if (int.Parse(jinjieInst.num) > jinjieConsume.conditionValue)
                    {
                        returnList.Add(6);
                    }
                }
            }
        }

        return returnList;
    }


    /// <summary>
    /// Returns true at the first check that passes, in this order: next-level material, equipment
    /// upgrade cost, a free equip slot, then refining. Returns false when instKaer is null or when
    /// nothing passes.
    /// </summary>
    public static bool CheckKaerRed()
    {
        bool flag = false;
        if (DataLogic.instKaer == null)
        {
            return false;
        }
        // 激活
        ArrayList info1 = DictManager.findData<DictKaerLevelUpConsume>(new string[] { "level" }, new object[] { DataLogic.instKaer.nowLevel });
        // The cost row for instKaer.nowLevel uses a strict >, so holding exactly conditionValue
        // does not count.
        if (info1.Count > 0)
        {
            DictKaerLevelUpConsume treasure = info1[0] as DictKaerLevelUpConsume;
            InstPlayerThing thing = DataLogic.getThingById(treasure.conditionObj + "");
            if (thing != null && int.Parse(thing.num) > treasure.conditionValue)
            {
                flag = true;
                return flag;
            }
        }

        // 装备升级
        for (int i = 0; i < DataLogic.kaerEqipList.Count; i++)
        {
            // Pieces at level 100 or above are skipped. When a DictKaerEquipRp row exists for the
            // piece's rpId and level, the type 2 upgrade row prices the step in an item; otherwise
            // the type 1 row prices it in player coin. Both look up by equipTypeId and current
            // level and take the first row.
            if (int.Parse(DataLogic.kaerEqipList[i].level) < 100)
            {
                DictKaerEquip equip = DictManager.getDataById<DictKaerEquip>(DataLogic.kaerEqipList[i].equipId);
                // 进阶
                ArrayList info2 = DictManager.findData<DictKaerEquipRp>(new string[] { "rpId", "level" }, new object[] { DataLogic.kaerEqipList[i].rpId, DataLogic.kaerEqipList[i].level });
                if (info2.Count > 0)
                {
                    DictKaerEquipUpgrade treasure = DictManager.findData<DictKaerEquipUpgrade>(new string[] { "equipTypeId", "type", "level" }, new object[] { equip.equipTypeId, 2, DataLogic.kaerEqipList[i].level })[0] as DictKaerEquipUpgrade;
                    InstPlayerThing thing = DataLogic.getThingById(treasure.conditionObj + "");
                    if (thing != null && float.Parse(thing.num) >= treasure.conditionValue)
                    {
                        flag = true;
                        return flag;
                    }
                }
                else
                {
                    DictKaerEquipUpgrade treasure = DictManager.findData<DictKaerEquipUpgrade>(new string[] { "equipTypeId", "type", "level" }, new object[] { equip.equipTypeId, 1, DataLogic.kaerEqipList[i].level })[0] as DictKaerEquipUpgrade;
                    if ( float.Parse(GlobalDataManager.player.coin) >= treasure.conditionValue)
                    {
                        flag = true;
                        return flag;
                    }
                }
                
            }
        }

        // 装备位开启
        if (DataLogic.getKaerOnPosition().Count < 3 && DataLogic.kaerElementList.Count > DataLogic.getKaerOnPosition().Count)
        {
            flag = true;
            return flag;
        }

        // 装备精炼
        for (int i = 0; i < DataLogic.getKaerOnPosition().Count; i++)
        {
            // Any placed element below level 10 passes when magicPower is above zero; the amount
            // is not compared with a cost.
            if (int.Parse(DataLogic.getKaerOnPosition()[i].level) <10  && int.Parse(GlobalDataManager.player.magicPower) > 0)
            {
                flag = true;
                return flag;
            }
        }
        return flag;
    }

    /// <summary>
    /// Returns true when the inventory holds at least one of thing id 215. The id is built by
    /// string concatenation to match getThingById's string key.
    /// </summary>
    public static bool CheckPubRed()
    {
       bool  flag = false;
       InstPlayerThing thing = DataLogic.getThingById(215 + "");
       if (thing != null && int.Parse(thing.num) > 0)
       {
           flag = true;
           return flag;
       }
        return flag;
    }
}
