/*
 * Builds a hero's combat stats as a dictionary of VoProp keyed by prop id string, for three cases:
 * an arena enemy, the local player's hero, and an enemy in awakening battles. Each public read
 * method resets the shared static propList and then calls the contributor methods in turn.
 * GetHeroBaseProp seeds power (15), agility (16), intellect (17) and speed (9). Equipment, skill,
 * talent, exclusive and awakening bonuses are then merged in through AddProp. baseProp runs last,
 * turning the three primary stats into derived stats (ids 1, 3, 4, 5, 6, 7) and adding those back
 * into propList.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Y4;

/**战斗属性生成管理类**/
public class BattlePropLogic : MonoBehaviour
{
    //所有英雄属性
    public static Dictionary<string, VoProp> propList;

    //读取竞技场敌方英雄数据
    public static Dictionary<string, VoProp> readPvpEnemyHeroInfo(InstHero instHero, PlayerPVPHeroInfo pvpHeroInfo)
    {
        // The dictionary row is needed only for heroTypeId, which baseProp uses to pick its
        // conversion coefficients.
        DictHero dict = DictManager.getDataById<DictHero>(instHero.heroId);

        propList = null;
        // Every contributor writes into this static field, so it has to be a fresh dictionary
        // before GetHeroBaseProp runs; a later read call replaces the field, while a dictionary
        // already returned keeps its values.
        propList = new Dictionary<string, VoProp>();

        //GRPC里没有原始人物数据
        //VO实例和GRPC同一结构
        GetHeroBaseProp(instHero);

        // With no arena detail, only the base, awakening and converted stats are produced.
        if (null != pvpHeroInfo)
        {
            getEquipProp(pvpHeroInfo.instHeroEquip, pvpHeroInfo.instEquipMagic, instHero);
            getSkillProp(pvpHeroInfo.instHeroSkill);
            getYellowProp(pvpHeroInfo.instYellowPoint);

            // An empty exclusive level is skipped; otherwise the string has to parse as an
            // integer.
            if (!string.IsNullOrEmpty(pvpHeroInfo.zhuanShuLevel))
            {
                getZhuanShuProp(int.Parse(pvpHeroInfo.zhuanShuLevel), instHero.heroId);
            }
        }

        // Awakening bonuses go in before baseProp so that any power, agility or intellect they add
        // is also converted.
        getAwakenProp(instHero);

        // Must come last, because it converts whatever primary stat totals have been collected so
        // far.
        baseProp(propList, dict.heroTypeId);

        return propList;
    }

    //读取玩家HeroInfo数据
    public static Dictionary<string, VoProp> readPlayerHeroInfo(InstHero instHero)
    {
        DictHero dict = DictManager.getDataById<DictHero>(instHero.heroId);

        propList = null;
        propList = new Dictionary<string, VoProp>();
        GetHeroBaseProp(instHero);
        // Equipment, skills and talent points come from the local player data through DataLogic
        // rather than from a network payload.
        getEquipProp(DataLogic.getHeroEquipListByHero(instHero), DataLogic.getHeroEquipMagicPropByHero(instHero), instHero);
        getSkillProp(DataLogic.getHeroSkillsById(instHero.heroId));
        getYellowProp(DataLogic.getYellowPointByHero(instHero));
        // Unlike the arena path, this parses zhuanShuLevel without an emptiness check, so the
        // field must hold an integer.
        getZhuanShuProp(int.Parse(instHero.zhuanShuLevel), instHero.heroId);
		getAwakenProp(instHero);
        baseProp(propList, dict.heroTypeId);

        return propList;
    }

	//读取觉醒战里的敌方英雄数据
	public static Dictionary<string, VoProp> readAwakeEnemyHeroInfo(InstHero instHero)
	{
		DictHero dict = DictManager.getDataById<DictHero>(instHero.heroId);

		propList = null;
		propList = new Dictionary<string, VoProp>();
		GetHeroBaseProp(instHero);
		// Awakening enemies get only equipment from tiers below their current one, plus every
		// configured skill at one fixed level; talent, exclusive and awakening bonuses are not
		// added.
		getAwakeEquipProp(instHero);
		// BattleConst.awakenCheckPoint.skillLevel is turned into a string because getAllSkillProp
		// parses it back with int.Parse.
		getAllSkillProp(instHero.heroId, BattleConst.awakenCheckPoint.skillLevel + "");
		baseProp(propList, dict.heroTypeId);
		
		return propList;
	}

    //获得英雄基础数值相加属性
    public static void GetHeroBaseProp(InstHero instHero, int type = 0)
    {
        // Does not use the type parameter; it reads only the hero id, star, level and rpId.
        string heroId = instHero.heroId;
        DictHero baseHeroProp = DictManager.getDataById<DictHero>(heroId);

        List<VoProp> result = new List<VoProp>();

        //力量
        VoProp power = new VoProp();
        // Fixed prop ids used throughout: 15 power, 16 agility, 17 intellect, 9 speed; baseProp
        // recognizes primary stats by these same ids.
        power.propId = 15 + "";
        power.propName = CharConfig.Instance.power;

        //敏捷 
        VoProp agile = new VoProp();
        agile.propId = 16 + "";
        agile.propName = CharConfig.Instance.agile;

        //智力 
        VoProp memory = new VoProp();
        memory.propId = 17 + "";
        memory.propName = CharConfig.Instance.memory;

        //速度
        VoProp speed = new VoProp();
        speed.propId = 9 + "";
        speed.propName = CharConfig.Instance.speed;

        //获得星级提升属性
        DictHeroStar heroStarProp = DictManager.findData<DictHeroStar>(new string[] { "heroId", "starId" }, new object[] { instHero.heroId, instHero.star })[0] as DictHeroStar;

        //所有属性都加入英雄提升的属性
        power.propValue += heroStarProp.powerGrowUp * int.Parse(instHero.level);
        // Growth scales linearly with level: for example, agileGrowUp 2.5 at level 10 gives 25,
        // before the evolution bonus is added.
        agile.propValue += heroStarProp.agileGrowUp * int.Parse(instHero.level);
        memory.propValue += heroStarProp.wisdomGrowUp * int.Parse(instHero.level);

        //获得进化加成的属性
        DictHeroRpProp heroRpProp = DictManager.findData<DictHeroRpProp>(new string[] { "heroId", "rpId" }, new object[] { instHero.heroId, instHero.rpId })[0] as DictHeroRpProp;

        //所有属性都加入英雄进化的属性
        power.propValue += heroRpProp.powerRatio;
        agile.propValue += heroRpProp.agileRatio;
        memory.propValue += heroRpProp.wisdomRatio;
        // Speed comes only from the evolution row and gets no per-level growth.
        speed.propValue += heroRpProp.speed;

        //propList加入力量敏捷智力速度
        propList.Add(power.propId, power);
        propList.Add(agile.propId, agile);
        propList.Add(memory.propId, memory);
        propList.Add(speed.propId, speed);
    }

    /// <summary>
    /// Merges into the shared propList: an existing id gets value plus extroValue added, and a new
    /// id is created holding that sum as its propValue.
    /// </summary>
    private static void AddProp(string id, float value, float extroValue)
    {
        if (propList.ContainsKey(id))
        {
            propList[id].propValue += value + extroValue;
        }
        else
        {
            VoProp prop = new VoProp();
            prop.propId = id;
            prop.propValue = value + extroValue;
            propList.Add(string.Empty + id, prop);
        }
    }

    /// <summary>
    /// Same merge as AddProp, but into a dictionary the caller chooses; baseProp uses it to gather
    /// derived stats apart from propList.
    /// </summary>
    private static void AddPropToList(string id, float value, float extroValue, Dictionary<string, VoProp> list)
    {
        if (list.ContainsKey(id))
        {
            list[id].propValue += value + extroValue;
        }
        else
        {
            VoProp prop = new VoProp();
            prop.propId = id;
            prop.propValue = value + extroValue;
            list.Add(string.Empty + id, prop);
        }
    }

    //获得装备属性相加
    public static void getEquipProp(List<Y4.InstHeroEquip> instHeroEquipList, List<Y4.InstEquipMagic> instEquipMagicList, Y4.InstHero instHero)
    {
        //取出技能技能库配置内容
        ArrayList heroEquips = DictManager.findData<DictHeroEquip>(new string[] { "heroId" }, new object[] { instHero.heroId });//堂主技能

        //循环技能技能库配置内容
        foreach (DictHeroEquip dh in heroEquips)
        {

            //堂主装备的进阶低于现在的堂主进阶等级
            if (dh.rpId < int.Parse(instHero.rpId))
            {
                //取出装备属性
                ArrayList datas = DictManager.findData<DictEquipProp>(new string[] { "equipId" }, new object[] { dh.equipId });//属性

                // Equipment from a tier below the hero's current rpId counts in full without
                // needing an owned instance; equipment from higher tiers is ignored.
                for (int j = 0; j < datas.Count; j++)
                {
                    DictEquipProp ha = datas[j] as DictEquipProp;
                    //所有属性都加进属性列表
                    AddProp(ha.propId + string.Empty, 0, ha.fightValue);
                }
            }
            else if (dh.rpId == int.Parse(instHero.rpId))
            {
                //如果装备进阶等于当前进阶
                Y4.InstHeroEquip he = getEquipInList(instHeroEquipList, dh);
                // For the current tier, a bonus is added only when the hero actually holds the
                // piece.
                if (null != he)
                {
                    Y4.InstEquipMagic em = getEquipMagic(instEquipMagicList, he.pid);

                    //取出装备属性
                    ArrayList datas = DictManager.findData<DictEquipProp>(new string[] { "equipId" }, new object[] { dh.equipId });//属性

                    for (int j = 0; j < datas.Count; j++)
                    {
                        DictEquipProp ha = datas[j] as DictEquipProp;

                        if (null != em) //如果有附魔
                        {
                            // The level-up row is picked by equipment tier together with enchant
                            // level.
                            ArrayList eles = DictManager.findData<DictEquipLevelUp>(new string[] { "rpId", "level" }, new object[] { dh.rpId, em.level });

                            if (eles.Count > 0)
                            {
                                DictEquipLevelUp phh = eles[0] as DictEquipLevelUp;
                                // The enchant value scales the base: fightValue 100 with a
                                // level-up fightValue of 0.2 gives 100 × 1.2 = 120.
                                AddProp(ha.propId + string.Empty, 0, ha.fightValue * (1 + phh.fightValue));//所有人物属性列表加入属性
                            }
                            else
                            {
                                // When no level-up row exists for this tier and level, the
                                // unscaled base value is used.
                                AddProp(ha.propId + string.Empty, 0, ha.fightValue);//所有人物属性列表加入属性
                            }
                        }
                        else //如果无附魔
                        {
                            AddProp(ha.propId + string.Empty, 0, ha.fightValue);
                        }
                    }
                }
            }
        }
    }

    //获得装备属性相加
	public static void getEquipProp(ArrayList instHeroEquipList, ArrayList instEquipMagicList, Y4.InstHero instHero)
    {
        //取出技能技能库配置内容
        ArrayList heroEquips = DictManager.findData<DictHeroEquip>(new string[] { "heroId" }, new object[] { instHero.heroId });//堂主技能

        //循环技能技能库配置内容
        foreach (DictHeroEquip dh in heroEquips)
        {

            //堂主装备的进阶低于现在的堂主进阶等级
            if (dh.rpId < int.Parse(instHero.rpId))
            {
                //取出装备属性
                ArrayList datas = DictManager.findData<DictEquipProp>(new string[] { "equipId" }, new object[] { dh.equipId });//属性

                for (int j = 0; j < datas.Count; j++)
                {
                    DictEquipProp ha = datas[j] as DictEquipProp;
                    //所有属性都加进属性列表
                    AddProp(ha.propId + string.Empty, 0, ha.fightValue);
                }
            }
            else if (dh.rpId == int.Parse(instHero.rpId))
            {
                //如果装备进阶等于当前进阶
				VoInstHero vih = DataLogic.getHeroById(instHero.heroId);
				// In this overload, current-tier equipment and enchantment are read from the hero
				// record fetched by heroId.
				Y4.InstHeroEquip he = vih.GetHeroEquip(dh);
				if (null != he)
                {
					Y4.InstEquipMagic em = vih.getHeroEquipMagic(he);

                    //取出装备属性
                    ArrayList datas = DictManager.findData<DictEquipProp>(new string[] { "equipId" }, new object[] { dh.equipId });//属性

                    for (int j = 0; j < datas.Count; j++)
                    {
                        DictEquipProp ha = datas[j] as DictEquipProp;

                        if (null != em) //如果有附魔
                        {
                            ArrayList eles = DictManager.findData<DictEquipLevelUp>(new string[] { "rpId", "level" }, new object[] { dh.rpId, em.level });

                            if (eles.Count > 0)
                            {
                                DictEquipLevelUp phh = eles[0] as DictEquipLevelUp;
                                AddProp(ha.propId + string.Empty, 0, ha.fightValue * (1 + phh.fightValue));//所有人物属性列表加入属性
                            }
                            else
                            {
                                AddProp(ha.propId + string.Empty, 0, ha.fightValue);//所有人物属性列表加入属性
                            }
                        }
                        else //如果无附魔
                        {
                            AddProp(ha.propId + string.Empty, 0, ha.fightValue);
                        }
                    }
                }
            }
        }
    }

    //返回指定配置对应的装备列表
    private static Y4.InstHeroEquip getEquipInList(List<Y4.InstHeroEquip> instHeroEquipList, DictHeroEquip dh)
    {
        Y4.InstHeroEquip eqInList = null;
        for (int i = 0; i < instHeroEquipList.Count; i++)
        {
            Y4.InstHeroEquip eq = instHeroEquipList[i];
            // Matches the instance's equipId against the configuration row id dh.id, not against
            // dh.equipId.
            if (eq.equipId == dh.id + string.Empty)
            {
                eqInList = eq;
                break;
            }
        }
        return eqInList;
    }

    private static Y4.InstHeroEquip getEquipInList(ArrayList instHeroEquipList, DictHeroEquip dh)
    {
        Y4.InstHeroEquip eqInList = null;
        for (int i = 0; i < instHeroEquipList.Count; i++)
        {
            Y4.InstHeroEquip eq = instHeroEquipList[i] as Y4.InstHeroEquip;
            if (eq.equipId == dh.id + string.Empty)
            {
                eqInList = eq;
                break;
            }
        }
        return eqInList;
    }

	//获得觉醒英雄的装备属性相加
	public static void getAwakeEquipProp(Y4.InstHero instHero)
	{
		//取出技能技能库配置内容
		ArrayList heroEquips = DictManager.findData<DictHeroEquip>(new string[] { "heroId" }, new object[] { instHero.heroId });//堂主技能
		
		//循环技能技能库配置内容
		foreach (DictHeroEquip dh in heroEquips)
		{
			
			//堂主装备的进阶低于现在的堂主进阶等级
			if (dh.rpId < int.Parse(instHero.rpId))
			{
				//取出装备属性
				ArrayList datas = DictManager.findData<DictEquipProp>(new string[] { "equipId" }, new object[] { dh.equipId });//属性
				
				// Every property row of the equipment is added, so a piece can raise several
				// stats.
				for (int j = 0; j < datas.Count; j++)
				{
					DictEquipProp ha = datas[j] as DictEquipProp;
					//所有属性都加进属性列表
					AddProp(ha.propId + string.Empty, 0, ha.fightValue);
				}
			}
		}
	}


    //返回指定配置对应的装备列表
    private static Y4.InstEquipMagic getEquipMagic(List<Y4.InstEquipMagic> instEquipMagicList, string eqMacigId)
    {
        Y4.InstEquipMagic eqInList = null;
        // There is no break in this loop, so when several enchantments share the id, the last one
        // wins; null means no enchantment.
        for (int i = 0; i < instEquipMagicList.Count; i++)
        {
            Y4.InstEquipMagic eq = instEquipMagicList[i];

            if (eq.equipId == eqMacigId)
            {
                eqInList = instEquipMagicList[i];
            }
        }
        return eqInList;
    }

    //获得技能属性增加值
    public static void getSkillProp(List<Y4.InstHeroSkill> heroSkillList)
    {
  		// A null or empty list adds nothing.
  		if(null != heroSkillList && heroSkillList.Count > 0)
		{
			foreach (InstHeroSkill inHeroSkill in heroSkillList) 
			{
				// Skills at level 0 are skipped; level must parse as an integer.
				if(null != inHeroSkill && int.Parse(inHeroSkill.level) >0)
				{
					// Only growth rows whose skillEffectTypeId is 21 are read as stat bonuses.
					ArrayList skillGrowUpss = DictManager.findData<DictSkillGrowUp>(new string[] { "skillId", "skillEffectTypeId" }, new object[] { inHeroSkill.skillId,21 });
	                foreach (DictSkillGrowUp dsg in skillGrowUpss)
	                {
	                    // The bonus is base plus growth per level: hurtValue 10, hurtGrowUpValue 2
	                    // at level 5 gives 10 + 2 × 5 = 20.
	                    AddProp(dsg.effectPropId + string.Empty, 0, (dsg.hurtValue + dsg.hurtGrowUpValue * int.Parse(inHeroSkill.level)));
	                }
				}
			}
		}
    }
	
    /// <summary>
    /// Same as the list overload, but for an ArrayList of InstHeroSkill.
    /// </summary>
    public static void getSkillProp(ArrayList heroSkillList)
    {
  		if(null != heroSkillList && heroSkillList.Count > 0)
		{
			foreach (InstHeroSkill inHeroSkill in heroSkillList) 
			{
				if(null != inHeroSkill && int.Parse(inHeroSkill.level) >0)
				{
					ArrayList skillGrowUpss = DictManager.findData<DictSkillGrowUp>(new string[] { "skillId", "skillEffectTypeId" }, new object[] { inHeroSkill.skillId,21 });
	                foreach (DictSkillGrowUp dsg in skillGrowUpss)
	                {
	                    AddProp(dsg.effectPropId + string.Empty, 0, (dsg.hurtValue + dsg.hurtGrowUpValue * int.Parse(inHeroSkill.level)));
	                }
				}
			}
		}
    }
	
	/// <summary>
	/// Uses every skill configured for the hero, all at the one given level, whether or not it has
	/// been learned.
	/// </summary>
	public static void getAllSkillProp(string heroId, string skillLevel)
	{
		ArrayList allSkills =  DictManager.findData<DictHeroSkill>(new string[] { "heroId" }, new object[] { heroId });
		foreach (DictHeroSkill dhs in allSkills)
		{
			ArrayList skillGrowUpss = DictManager.findData<DictSkillGrowUp>(new string[] { "skillId", "skillEffectTypeId" }, new object[] { dhs.skillId,21 });
			foreach (DictSkillGrowUp dsg in skillGrowUpss)
			{
				AddProp(dsg.effectPropId + string.Empty, 0, (dsg.hurtValue + dsg.hurtGrowUpValue * int.Parse(skillLevel)));
			}
		}
	}

    //获得装备属性增加值
    public static void getZhuanShuProp(int zhuanShuLevel, string heroId)
    {
        //为0的时候不加
        if (zhuanShuLevel > 0)
        {
            //读进阶表
            List<DictZhuanShu> zhuanShus = DictManager.FindData<DictZhuanShu>(new string[] { "heroId" }, new object[] { heroId });

            // Tiers add up: at exclusive level 3, every tier whose level is 3 or lower adds its
            // property.
            foreach (DictZhuanShu dz in zhuanShus)
            {
                //如果等级比自己低，则加上品质属性 --- 进阶低的
                if (dz.level <= zhuanShuLevel)
                {
                    //进阶id对应的品质属性
                    DictZhuanShuProp dzp = DictManager.findData<DictZhuanShuProp>(new string[] { "zhuanShuId" }, new object[] { dz.id })[0] as DictZhuanShuProp;
                    // Only the first property row of each tier is used.
                    AddProp(dzp.propId + string.Empty, 0, dzp.fightValue);
                }
            }
        }
    }

    //获得天赋属性增加值
    public static void getYellowProp(List<Y4.InstYellowPoint> yellowList)
    {
        // Only the first talent record is read; an empty list adds nothing.
        if (yellowList.Count > 0)
        {
            Y4.InstYellowPoint yellowPoint = yellowList[0];

            // Null or empty fields are skipped, and the rest must parse as floats; the values go
            // to power, agility and intellect (15, 16, 17).
            if (!string.IsNullOrEmpty(yellowPoint.liLiangNum))
            {
                AddProp(15 + string.Empty, 0, float.Parse(yellowPoint.liLiangNum));
            }

            if (!string.IsNullOrEmpty(yellowPoint.minJieNum))
            {
                AddProp(16 + string.Empty, 0, float.Parse(yellowPoint.minJieNum));
            }

            if (!string.IsNullOrEmpty(yellowPoint.zhiliNum))
            {
                AddProp(17 + string.Empty, 0, float.Parse(yellowPoint.zhiliNum));
            }
        }
    }
	
    /// <summary>
    /// ArrayList version: every field must parse as a float, and only positive values are added.
    /// </summary>
    public static void getYellowProp(ArrayList yellowList)
    {
        if (yellowList.Count > 0)
        {
            Y4.InstYellowPoint yellowPoint = yellowList[0] as InstYellowPoint;

            if (float.Parse(yellowPoint.liLiangNum) > 0)
            {
                AddProp(15 + string.Empty, 0, float.Parse(yellowPoint.liLiangNum));
            }

            if (float.Parse(yellowPoint.minJieNum) > 0)
            {
                AddProp(16 + string.Empty, 0, float.Parse(yellowPoint.minJieNum));
            }

            if (float.Parse(yellowPoint.zhiliNum) > 0)
            {
                AddProp(17 + string.Empty, 0, float.Parse(yellowPoint.zhiliNum));
            }
        }
    }

	//取行觉醒属性项
	public static void getAwakenProp(InstHero instHero)
	{
		// Any value other than "0" counts as awakened.
		if(instHero.isAwaken != "0")//已觉醒
		{
			ArrayList datas = DictManager.findData<DictHeroAwakenProp>(new string[] { "heroId" }, new object[] { instHero.heroId });
			
			for (int j = 0; j < datas.Count; j++)
			{
				DictHeroAwakenProp ha = datas[j] as DictHeroAwakenProp;
				AddProp(ha.propId + string.Empty, 0, ha.fightValue);
			}
		}
	}

    /// <summary>
    /// Converts each primary stat into derived stats. The coefficient row comes from the hero type
    /// and from propTypeId = id − 14 (power 1, agility 2, intellect 3). Only coefficients above
    /// zero are applied. For example, power 55 with blood 3 adds 165 to prop 1.
    /// </summary>
    public static void baseProp(Dictionary<string, VoProp> pList, int heroTypeId)
    {
        // Results are collected here first because adding new keys to propList while its Values
        // are being enumerated would throw.
        Dictionary<string, VoProp> convertR = new Dictionary<string, VoProp>();

        //遍历所有属性
        Dictionary<string, VoProp>.ValueCollection valueCol = pList.Values;
        // Speed and every other non-primary stat are passed over and keep their values.
        foreach (VoProp prop in valueCol)
        {
            //如果属性值是力量，敏捷或智力
            if (prop.propId == 15 + string.Empty || prop.propId == 16 + string.Empty || prop.propId == 17 + string.Empty)
            {
                //属性id即为属性类型值
                DictBaserProp dbp = DictManager.findData<DictBaserProp>(new string[] { "heroAndNpcTypeId", "propTypeId" }, new object[] { heroTypeId, int.Parse(prop.propId) - 14 })[0] as DictBaserProp;
                //dbp带小数点，需要相加

                if (dbp.blood > 0)
                {
                    // Target ids: blood 1, outer attack 3, inner attack 4, outer defense 5, inner
                    // defense 6, recovery 7.
                    AddPropToList(1 + string.Empty, dbp.blood * prop.propValue, dbp.blood * prop.extroValue, convertR);
                }
                if (dbp.outerHurt > 0)
                {
                    AddPropToList(3 + string.Empty, dbp.outerHurt * prop.propValue, dbp.outerHurt * prop.extroValue, convertR);
                }
                if (dbp.interHurt > 0)
                {
                    AddPropToList(4 + string.Empty, dbp.interHurt * prop.propValue, dbp.interHurt * prop.extroValue, convertR);
                }
                if (dbp.outerDefense > 0)
                {
                    AddPropToList(5 + string.Empty, dbp.outerDefense * prop.propValue, dbp.outerDefense * prop.extroValue, convertR);
                }
                if (dbp.boolReply > 0)
                {
                    AddPropToList(7 + string.Empty, dbp.boolReply * prop.propValue, dbp.boolReply * prop.extroValue, convertR);
                }
                if (dbp.interDefense > 0)
                {
                    AddPropToList(6 + string.Empty,  dbp.interDefense * prop.extroValue, dbp.interDefense * prop.propValue, convertR);
                }
            }
        }

        //所有值到propList
        Dictionary<string, VoProp>.ValueCollection cCol = convertR.Values;
        // The derived totals are merged into propList, so they add to any direct equipment or
        // skill bonuses on the same ids.
        foreach (VoProp prop in cCol)
        {
            AddProp(prop.propId, prop.propValue, prop.extroValue);
        }
    }
}
