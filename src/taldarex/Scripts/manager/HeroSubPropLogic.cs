/*
 * Computes a hero's stat list as VoProp entries: a base part from growth tables plus an extra part
 * from skills, equipment, points, exclusive levels, awakening and a shared level track.
 * GetHeroBaseProp builds the base list, and GetHeroExtroProp and GetHeroExtroPropRobot start from
 * it and fold more values in through AddProp, which merges by prop id. Base and extra amounts stay
 * separate: base goes to propValue and extra goes to extroValue. When type is 0, power, agile and
 * memory are then converted into derived combat stats through DictBaserProp ratios. The robot path
 * ends in CheckKaer, which also writes BattleConst.kaerSilllCd as a side effect.
 */
using System.Collections.Generic;
using System.Collections;
using Y4;

/// <summary>
/// Stateless holder of static stat routines; every method reads dictionary tables through
/// DictManager and hero state through InstHero or DataLogic.
/// </summary>
public class HeroSubPropLogic
{
    public HeroSubPropLogic()
    {
    }

    /// <summary>
    /// Returns null when the hero has no DictHero row; otherwise the first four entries are always
    /// power, agile, memory and speed. Derived entries follow them when type is 0.
    /// </summary>
    public static List<VoProp> GetHeroBaseProp(InstHero instHero, int type = 0)
    {

        string heroId = instHero.heroId;
        DictHero dictHero = DictManager.getDataById<DictHero>(heroId);
        if (dictHero == null)
        {
            return null;
        }
        List<VoProp> baseList = new List<VoProp>();
        VoProp baoPro = new VoProp();
        baoPro.propId = FightEnum.PE_POWER + "";
        baoPro.propName = CharConfig.Instance.power;
        VoProp aigilePro = new VoProp();
        aigilePro.propId = FightEnum.PE_AGILE + "";
        aigilePro.propName = CharConfig.Instance.agile;
        VoProp wisPro = new VoProp();
        wisPro.propId = FightEnum.PE_MEMORY + "";
        wisPro.propName = CharConfig.Instance.memory;

        VoProp speed = new VoProp();
        speed.propId = FightEnum.FA_SPEED + "";
        speed.propName = CharConfig.Instance.speed;

        // Expects at least one star row for this hero and star; an empty result makes the [0]
        // access throw, and the same holds for the rp lookup below. instHero.level must be integer
        // text for int.Parse.
        DictHeroStar star = DictManager.findData<DictHeroStar>(new string[] { "heroId", "starId" }, new object[] { instHero.heroId, instHero.star })[0] as DictHeroStar;
        // Growth scales with level, then the rp ratios are added on top; for example powerGrowUp 2
        // at level "10" gives 20, and a powerRatio of 5 raises it to 25.
        baoPro.propValue += star.powerGrowUp * int.Parse(instHero.level);
        aigilePro.propValue += star.agileGrowUp * int.Parse(instHero.level);
        wisPro.propValue += star.wisdomGrowUp * int.Parse(instHero.level);
        DictHeroRpProp dictHeroRp = DictManager.findData<DictHeroRpProp>(new string[] { "heroId", "rpId" }, new object[] { instHero.heroId, instHero.rpId })[0] as DictHeroRpProp;
        baoPro.propValue += dictHeroRp.powerRatio;
        aigilePro.propValue += dictHeroRp.agileRatio;
        wisPro.propValue += dictHeroRp.wisdomRatio;
        // Speed gets no level growth, only the rp value.
        speed.propValue += dictHeroRp.speed;

        baseList.Add(baoPro);
        baseList.Add(aigilePro);
        baseList.Add(wisPro);
        baseList.Add(speed);

        // Any nonzero type returns just the four primary entries without derived stats.
        if (type == 0)
        {
            // Count is re-read on each pass, so entries that AddProp appends are also visited, but
            // only the three primary ids pass the filter below, so derived entries are never
            // converted again.
            for (int i = 0; i < baseList.Count; i++)
            {
                VoProp vo = baseList[i];
                if (vo.propId == FightEnum.PE_POWER + "" || vo.propId == FightEnum.PE_AGILE + "" || vo.propId == FightEnum.PE_MEMORY + "")
                {
                    // The table key is the hero type plus the numeric prop id minus 14; the first
                    // matching row must exist.
                    DictBaserProp baseDict = DictManager.findData<DictBaserProp>(new string[] { "heroAndNpcTypeId", "propTypeId" }, new object[] { dictHero.heroTypeId, int.Parse(vo.propId) - 14 })[0] as DictBaserProp;
                    if (baseDict.blood > 0)
                    {
                        // Each ratio is multiplied by the primary stat's base value and added as
                        // base value; with blood 3 and power 25 the blood entry gains 75, summed
                        // across all three primaries.
                        AddProp(FightEnum.PE_BLOOD + "", baseDict.blood * vo.propValue, 0, baseList);
                    }
                    if (baseDict.outerHurt > 0)
                    {
                        AddProp(FightEnum.FA_ATK + "", baseDict.outerHurt * vo.propValue, 0, baseList);
                    }
                    if (baseDict.interHurt > 0)
                    {
                        AddProp(FightEnum.FA_ATR + "", baseDict.interHurt * vo.propValue, 0, baseList);
                    }
                    if (baseDict.outerDefense > 0)
                    {
                        AddProp(FightEnum.FA_DEF + "", baseDict.outerDefense * vo.propValue, 0, baseList);
                    }

                    if (baseDict.boolReply > 0)
                    {
                        AddProp(FightEnum.FA_AUTOREPRO + "", baseDict.boolReply * vo.propValue, 0, baseList);
                    }

                    if (baseDict.interDefense > 0)
                    {
                        AddProp(FightEnum.FA_DEFR + "", baseDict.interDefense * vo.propValue, 0, baseList);
                    }
                }
            }
        }
        return baseList;
    }


    /// <summary>
    /// Merges an amount into the list by prop id, adding value to propValue and extroValue to
    /// extroValue.
    /// </summary>
    private static void AddProp(string id, float value, float extroValue, List<VoProp> needList)
    {
        bool isFind = false;
        // The loop does not stop at the first match, so if two entries share an id, each of them
        // receives the amount.
        foreach (VoProp vo in needList)
        {
            if (id == vo.propId + "")
            {
                isFind = true;
                vo.propValue += value;
                vo.extroValue += extroValue;

            }
        }

        if (!isFind)
        {

            // A new entry takes its display name from DictFightProp, so the id must have a row
            // there.
            DictFightProp dict = DictManager.getDataById<DictFightProp>(id);
            VoProp one = new VoProp();
            one.propId = id;
            one.propName = dict.name;
            one.propValue = value;
            one.extroValue = extroValue;
            needList.Add(one);

        }


    }



    /// <summary>
    /// 获得额外属性
    /// </summary>
    public static List<VoProp> GetHeroExtroProp(InstHero instHero, int type = 0)
    {

        if (instHero == null)
        {
            return null;
        }
        // The VoInstHero supplies skills, equipment, points and dictHero; it is assumed to exist
        // for this id.
        VoInstHero hero = DataLogic.getHeroById(instHero.heroId);
        List<VoProp> baseList = GetHeroBaseProp(instHero);
        //技能
        List<InstHeroSkill> skillList = hero.skillList;
        for (int i = 0; i < skillList.Count; i++)
        {
            // Only skills learned past level 0 contribute; each matching growth row adds hurtValue
            // plus hurtGrowUpValue times skill level.
            if (skillList[i] != null && int.Parse(skillList[i].level) > 0)
            {
                ArrayList skillCgup = DictManager.findData<DictSkillGrowUp>(new string[] { "skillId", "skillEffectTypeId" }, new object[] { skillList[i].skillId, 21 });
                foreach (DictSkillGrowUp sgDict in skillCgup)
                {
                    AddProp(sgDict.effectPropId + "", 0, sgDict.hurtValue + sgDict.hurtGrowUpValue * int.Parse(skillList[i].level), baseList);
                }
            }
        }
        //装备
        ArrayList heroEquipListAll = DictManager.findData<DictHeroEquip>(new string[] { "heroId" }, new object[] { instHero.heroId });
        foreach (DictHeroEquip dictEquip in heroEquipListAll)
        {
            // Equipment tied to an rp tier below the hero's current one counts in full, from table
            // values alone.
            if (dictEquip.rpId < int.Parse(instHero.rpId))
            {
                ArrayList list = DictManager.findData<DictEquipProp>(new string[] { "equipId" }, new object[] { dictEquip.equipId });
                for (int j = 0; j < list.Count; j++)
                {
                    DictEquipProp ep = list[j] as DictEquipProp;
                    AddProp(ep.propId + "", 0, ep.fightValue, baseList);
                }
            }
            else if (dictEquip.rpId == int.Parse(instHero.rpId))
            {
                InstHeroEquip hEquip = hero.GetHeroEquip(dictEquip);
                if (hEquip != null)
                {
                    InstEquipMagic magic = hero.getHeroEquipMagic(hEquip);
                    ArrayList list = DictManager.findData<DictEquipProp>(new string[] { "equipId" }, new object[] { dictEquip.equipId });
                    for (int j = 0; j < list.Count; j++)
                    {
                        DictEquipProp ep = list[j] as DictEquipProp;
                        if (magic != null)
                        {
                            ArrayList aray = DictManager.findData<DictEquipLevelUp>(new string[] { "rpId", "level" }, new object[] { dictEquip.rpId, magic.level });
                            if (aray.Count > 0)
                            {
                                DictEquipLevelUp lvUp = aray[0] as DictEquipLevelUp;
                                // A level-up row multiplies the base amount by one plus its ratio;
                                // fightValue 100 with ratio 0.2 gives 120.
                                AddProp(ep.propId + "", 0, ep.fightValue * (1 + lvUp.fightValue), baseList);
                            }
                            else
                            {
                                // With no row for this magic level, the unscaled value is used.
                                AddProp(ep.propId + "", 0, ep.fightValue, baseList);
                            }
                        }
                        else
                        {
                            AddProp(ep.propId + "", 0, ep.fightValue, baseList);
                        }


                    }
                }
            }
        }


        InstYellowPoint ypoint = hero.getYellowPoint();
        if (ypoint != null)
        {
            // Each point count is parsed as text and added only when positive, so these fields
            // must be numeric strings.
            if (float.Parse(ypoint.liLiangNum) > 0)
            {
                AddProp(FightEnum.PE_POWER + "", 0, float.Parse(ypoint.liLiangNum), baseList);
            }
            if (float.Parse(ypoint.minJieNum) > 0)
            {
                AddProp(FightEnum.PE_AGILE + "", 0, float.Parse(ypoint.minJieNum), baseList);
            }
            if (float.Parse(ypoint.zhiliNum) > 0)
            {
                AddProp(FightEnum.PE_MEMORY + "", 0, float.Parse(ypoint.zhiliNum), baseList);
            }
        }
        //专属
        if (int.Parse(instHero.zhuanShuLevel) > 0)
        {
            DictZhuanShu zsDict = DictManager.findData<DictZhuanShu>(new string[] { "level", "heroId" }, new object[] { instHero.zhuanShuLevel, instHero.heroId })[0] as DictZhuanShu;
            for (int i = 1; i <= int.Parse(instHero.zhuanShuLevel); i++)
            {
                DictZhuanShuProp zsProp = DictManager.findData<DictZhuanShuProp>(new string[] { "zhuanShuId" }, new object[] { i })[0] as DictZhuanShuProp;
                AddProp(zsProp.propId + "", 0, zsProp.fightValue, baseList);
            }
        }
        //天赋
        if (instHero.isAwaken != "0")
        {
            ArrayList heroAwakenProp = DictManager.findData<DictHeroAwakenProp>(new string[] { "heroId" }, new object[] { instHero.heroId });
            for (int i = 0; i < heroAwakenProp.Count; i++)
            {
                DictHeroAwakenProp hap = heroAwakenProp[i] as DictHeroAwakenProp;
                AddProp(hap.propId + "", 0, hap.fightValue, baseList);
            }
        }
        // This runs after all sources, so the conversion uses the fully accumulated extra power,
        // agile and memory, including any skill rows that target those ids.
        if (type == 0)
        {
            for (int i = 0; i < baseList.Count; i++)
            {
                VoProp vo = baseList[i];
                if (vo.propId == FightEnum.PE_POWER + "" || vo.propId == FightEnum.PE_AGILE + "" || vo.propId == FightEnum.PE_MEMORY + "")
                {
                    DictBaserProp baseDict = DictManager.findData<DictBaserProp>(new string[] { "heroAndNpcTypeId", "propTypeId" }, new object[] { hero.dictHero.heroTypeId, int.Parse(vo.propId) - 14 })[0] as DictBaserProp;
                    if (baseDict.blood > 0)
                    {
                        // Mirrors the base conversion, but multiplies extroValue and writes only
                        // to extroValue, leaving the base derived stats from GetHeroBaseProp
                        // untouched.
                        AddProp(FightEnum.PE_BLOOD + "", 0, baseDict.blood * vo.extroValue, baseList);
                    }
                    if (baseDict.outerHurt > 0)
                    {
                        AddProp(FightEnum.FA_ATK + "", 0, baseDict.outerHurt * vo.extroValue, baseList);
                    }
                    if (baseDict.interHurt > 0)
                    {
                        AddProp(FightEnum.FA_ATR + "", 0, baseDict.interHurt * vo.extroValue, baseList);
                    }
                    if (baseDict.outerDefense > 0)
                    {
                        AddProp(FightEnum.FA_DEF + "", 0, baseDict.outerDefense * vo.extroValue, baseList);
                    }

                    if (baseDict.boolReply > 0)
                    {
                        AddProp(FightEnum.FA_AUTOREPRO + "", 0, baseDict.boolReply * vo.extroValue, baseList);
                    }

                    if (baseDict.interDefense > 0)
                    {
                        AddProp(FightEnum.FA_DEFR + "", 0, baseDict.interDefense * vo.extroValue, baseList);
                    }
                }
            }
        }
        return baseList;
    }

    /// <summary>
    /// 机器人
    /// </summary>
    public static List<VoProp> GetHeroExtroPropRobot(InstHero instHero)
    {
        string heroId = instHero.heroId;

        List<VoProp> baseList = GetHeroBaseProp(instHero);
        DictRobot rootLevel = null;

        // The robot row is keyed by the hero's level and rp text; if none matches, the skill step
        // is skipped, but equipment and CheckKaer still run.
        ArrayList robotList = DictManager.findData<DictRobot>(new string[] { "rootLevel", "rpId" }, new object[] { instHero.level, instHero.rpId });
        if (robotList.Count > 0)
        {
            rootLevel = robotList[0] as DictRobot;
            //技能
            ArrayList skillArrayList = DictManager.findData<DictHeroSkill>(new string[] { "heroId" }, new object[] { heroId });
            foreach (DictHeroSkill hSkill in skillArrayList)
            {
                // Every skill the hero type has uses the single skill level from the robot row,
                // and only when that level is positive.
                if (rootLevel.skillLevel > 0)
                {
                    ArrayList skillCgup = DictManager.findData<DictSkillGrowUp>(new string[] { "skillId", "skillEffectTypeId" }, new object[] { hSkill.skillId, 21 });
                    foreach (DictSkillGrowUp sgDict in skillCgup)
                    {
                        AddProp(sgDict.effectPropId + "", 0, sgDict.hurtValue + sgDict.hurtGrowUpValue * rootLevel.skillLevel, baseList);
                    }
                }
            }
        }
        //装备
        ArrayList heroEquipListAll = DictManager.findData<DictHeroEquip>(new string[] { "heroId" }, new object[] { instHero.heroId });
        foreach (DictHeroEquip dictEquip in heroEquipListAll)
        {
            // Only tiers below the current rp count; equipment at the current tier is not added on
            // this path.
            if (dictEquip.rpId < int.Parse(instHero.rpId))
            {
                ArrayList list = DictManager.findData<DictEquipProp>(new string[] { "equipId" }, new object[] { dictEquip.equipId });
                for (int j = 0; j < list.Count; j++)
                {
                    DictEquipProp ep = list[j] as DictEquipProp;
                    AddProp(ep.propId + "", 0, ep.fightValue, baseList);
                }
            }
        }
        // Neither this path nor CheckKaer runs the primary-to-derived conversion on the extra
        // values.
        return CheckKaer(baseList);
    }

    /// <summary>
    /// Hands back the same list object without changing any entry. Its lasting effect is setting
    /// BattleConst.kaerSilllCd when the shared Kaer state exists. With no instKaer it returns at
    /// once.
    /// </summary>
    static List<VoProp> CheckKaer(List<VoProp> baseList)
    {
        if (DataLogic.instKaer == null)
        {
            return baseList;
        }
       List< KaerLevelUpView.PropData> proplist = new List<KaerLevelUpView. PropData>();
        // Unlocked levels run from 1 to nowLevel in ascending order, so when a prop appears at
        // several levels, the highest unlocked level's value overwrites the earlier one.
        for (int i = 1; i <= int.Parse(DataLogic.instKaer.nowLevel); i++)
        {

            ArrayList alist = DictManager.findData<DictKaerProp>(new string[] { "level" }, new object[] { i });


            foreach (DictKaerProp kPro in alist)
            {
                DictFightProp dict = DictManager.getDataById<DictFightProp>(kPro.propId + "");
                bool isFind = false;
                for (int j = 0; j < proplist.Count; j++)
                {
                    if (proplist[j].propId == kPro.propId + "")
                    {
                        isFind = true;
                        proplist[j].propValue = kPro.fightValue + "";
                        proplist[j].openLevel = kPro.level;
                        proplist[j].isOpen = true;
                        // The preview value comes from the same prop at the next level, or "0"
                        // when no such row exists.
                        ArrayList unlist = DictManager.findData<DictKaerProp>(new string[] { "level", "propId" }, new object[] { kPro.level + 1, kPro.propId });
                        proplist[j].nextPropValue = 0 + "";
                        if (unlist.Count > 0)
                        {
                            proplist[j].nextPropValue = (unlist[0] as DictKaerProp).fightValue + "";
                        }


                    }
                }
                if (!isFind)
                {
                    KaerLevelUpView.PropData pd = new KaerLevelUpView.PropData();
                    pd.propName = dict.name;
                    pd.propId = kPro.propId + "";
                    pd.descript = kPro.description;
                    pd.openLevel = kPro.level;
                    pd.isOpen = true;
                    pd.propValue = kPro.fightValue + "";
                    ArrayList alist2 = DictManager.findData<DictKaerProp>(new string[] { "level", "propId" }, new object[] { kPro.level + 1, kPro.propId });
                    pd.nextPropValue = 0 + "";
                    if (alist2.Count > 0)
                    {
                        pd.nextPropValue = (alist2[0] as DictKaerProp).fightValue + "";
                    }
                    proplist.Add(pd);
                }

            }
        }

        // Levels above the current one up to 10 add locked entries only for prop ids not yet
        // listed; ids already unlocked keep their open state. With nowLevel "3", levels 4 through
        // 10 are scanned.
        for (int i = int.Parse(DataLogic.instKaer.nowLevel) + 1; i <= 10; i++)
        {

            ArrayList alist = DictManager.findData<DictKaerProp>(new string[] { "level" }, new object[] { i });


            foreach (DictKaerProp kPro in alist)
            {
                DictFightProp dict = DictManager.getDataById<DictFightProp>(kPro.propId + "");
                bool isFind = false;
                for (int j = 0; j < proplist.Count; j++)
                {
                    if (proplist[j].propId == kPro.propId + "")
                    {
                        isFind = true;

                    }
                }
                if (!isFind)
                {
                    KaerLevelUpView.PropData pd = new KaerLevelUpView.PropData();
                    pd.propName = dict.name;
                    pd.propId = kPro.propId + "";
                    pd.descript = kPro.description;
                    pd.openLevel = kPro.level;
                    pd.isOpen = false;
                    pd.propValue = kPro.fightValue + "";
                    proplist.Add(pd);
                }

            }
        }
        List <KaerLevelUpView.PropData> pdList1 = new List<KaerLevelUpView.PropData>() ;
        List <KaerLevelUpView.PropData> pdList2 = new List<KaerLevelUpView.PropData>() ;
        List <KaerLevelUpView.PropData> pdLtemp = new List<KaerLevelUpView.PropData>() ;
        // Entries are sorted into three groups: primary stats, the two cooldown-type ids, and
        // everything else.
        for (int k = 0; k < proplist.Count; k++)
        {
            if (proplist[k].propId == FightEnum.PE_POWER + "" || proplist[k].propId == FightEnum.PE_MEMORY + "" || proplist[k].propId == FightEnum.PE_AGILE + "")
            {
                pdLtemp.Add(proplist[k]);
                for (int i = 0; i < baseList.Count; i++)
                {
                    if(baseList[i].propId == proplist[k].propId )
                    {
                    }
                }
            }
            else if (proplist[k].propId == FightEnum.FA_PHYREPROCD + "" || proplist[k].propId == FightEnum.FA_SKILLREPROCD + "")
            {
                pdList2.Add(proplist[k]);
                if (proplist[k].propId == FightEnum.FA_PHYREPROCD + "")
                {
                    // propValue holds fightValue as text and must parse as an integer; a value of
                    // "5" sets kaerSilllCd to 25. Because later levels overwrite earlier ones
                    // above, this uses the highest unlocked level's value.
                    BattleConst.kaerSilllCd = 30 - int.Parse(proplist[k].propValue);
                }
            }
            else
            {
                pdList1.Add(proplist[k]);

            }
        }
        return baseList;
    }
}
