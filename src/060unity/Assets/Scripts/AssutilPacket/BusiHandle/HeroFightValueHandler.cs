/*
 * Computes an integer combat-power score for heroes by adding float contributions read from
 * DictManager tables and rounding up with Mathf.CeilToInt. There are three per-hero paths. The
 * robot path takes its extra values from a matching DictRobot row and a battle position. The
 * player-hero path reads enhancement, skills, yellow points and zhuanShu levels from the
 * VoInstHero held by DataLogic. The kaer-aware path adds element, kaer prop and kaer equipment
 * values from DataLogic's shared kaer state. List helpers sum the per-hero results. Two private
 * lookups return a kaer equipment value for a type and scope, or 0.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//英雄战力计算
public class HeroFightValueHandler:MonoBehaviour
{


    /// <summary>
    /// 战力计算
    /// </summary>
    public static int getFightValueRobort(Y4.InstHero hero,int postion)
    {
        // The robot score starts with star and rank values, then adds the equipment of every rank
        // tier up to rpId. Only when a DictRobot row matches, it also adds skill, element, kaer
        // prop and kaer equipment values taken from that row. The total stays a float until the
        // single round-up at the end.
        float fightValue = 0;
        DictStar heroStarDict = DictManager.getDataById<DictStar>(hero.star);
        // The star value scales with level, so a star fightValue of 10 at level "30" adds 300. If
        // level does not parse as an int, int.Parse throws.
        fightValue += heroStarDict.fightValue * int.Parse(hero.level);
        DictRp heroRpDict = DictManager.getDataById<DictRp>(hero.rpId);
        fightValue += heroRpDict.fightValue;
        //穿戴装备战力
        for (int i = 1; i <= int.Parse(hero.rpId); i++)
        {
            ArrayList list = null;
                // Every tier from 1 to rpId counts, not only the current one. For example, rpId
                // "3" sums the equipment rows of tiers 1, 2 and 3 for this heroId, regardless of
                // any equipped items.
                list = DictManager.findData<DictHeroEquip>(new string[] { "heroId", "rpId" }, new System.Object[] { hero.heroId, i });
           
            for (int k = 0; k < list.Count; k++)
            {
                // equipId is turned into a string key with + "", like the other getDataById calls
                // here.
                DictEquip equipDict = DictManager.getDataById<DictEquip>((list[k] as DictHeroEquip).equipId + "");
                fightValue += equipDict.fightvalue;
            }

        }


        // 机器人的品节阶
        DictRobot dictRobot = null;
        // The robot extras come from the first DictRobot row whose rootLevel and rpId equal the
        // hero's level and rpId. With no such row, the score stops at star, rank and equipment.
        ArrayList arrayRobot = DictManager.findData<DictRobot>(new string[] { "rootLevel", "rpId" }, new System.Object[] { hero.level, hero.rpId });
        if (arrayRobot.Count > 0) {
            dictRobot = arrayRobot[0] as DictRobot;
            //技能战力

            for (int i = 1; i <= int.Parse(hero.rpId); i++)
            {
                DictRp heroSkillRpDict = DictManager.getDataById<DictRp>(i + "");
                // Adds skillLevel × 15 once per rank tier, so skillLevel 2 at rpId "3" adds 90.
                fightValue +=dictRobot.skillLevel*15;
            }

            //元素战力
            int huo = dictRobot.huoLevel;
            // The element value is added only when huoLevel is positive. The element row is
            // matched by the hero's heroTypeId and huoLevel, and its level then selects the
            // DictElementfightvalue row. Both findData results are indexed at [0], so a missing
            // row throws.
            if (huo > 0)
            {
                DictHero heroDict = DictManager.getDataById<DictHero>(hero.heroId);
                DictKaerElement kaerElement = DictManager.findData<DictKaerElement>(new string[] { "type", "level" }, new System.Object[] { heroDict.heroTypeId, huo })[0] as DictKaerElement;
                DictElementfightvalue temp = DictManager.findData<DictElementfightvalue>(new string[] { "level" }, new System.Object[] { kaerElement.level })[0] as DictElementfightvalue;
                fightValue += temp.elementfightvalue;
            }
            //数据精灵战力
            ArrayList props = DictManager.findData<DictKaerProp>(new string[] { "level" }, new System.Object[] { dictRobot.kaerLevel });
            // extroList supplies the robot's prop values that props 15, 16 and 17 are multiplied
            // by below.
            List<VoProp> extroList = HeroSubPropLogic.GetHeroExtroPropRobot(hero);
            for (int k = 0; k < props.Count; k++)
            {
                DictKaerProp kaerProp = props[k] as DictKaerProp;
                // Props 15, 16 and 17 are multiplied by the matching entry's propValue plus
                // extroValue. Matching compares propId as a string, and each matching entry adds,
                // so duplicates count twice.
                if (kaerProp.propId == 15 || kaerProp.propId == 16 || kaerProp.propId == 17)
                {
                    for (int i = 0; i < extroList.Count; i++)
                    {
                        if (extroList[i].propId == kaerProp.propId + "")
                        {
                            if (kaerProp.type == 2)
                            {
                                // Type 2 rows are divided by 100. For example, fightValue 5,
                                // kaerfight 2 and a total of 30 add 5 × 2 × 30 / 100 = 3, while
                                // other types add the full 300.
                                fightValue += kaerProp.fightValue * kaerProp.kaerfight * (extroList[i].propValue +extroList[i].extroValue) / 100f;
                            }
                            else
                            {
                                fightValue += kaerProp.fightValue * kaerProp.kaerfight * (extroList[i].propValue + extroList[i].extroValue);
                            }
                        }
                    }
                }
                else if (kaerProp.propId == 51)
                {
                    // propId 51 always takes the divided-by-100 form, whatever its type.
                    fightValue += kaerProp.fightValue * kaerProp.kaerfight / 100f;
                }
                else if (kaerProp.type == 2)
                {
                    fightValue += kaerProp.fightValue * kaerProp.kaerfight / 100f;
                }
                else
                {
                    // All remaining props add a flat fightValue × kaerfight.
                    fightValue += kaerProp.fightValue * kaerProp.kaerfight;
                }
            }


            // The robot is scored as if equipment types 1 to 6 were all present, each at the row's
            // kaerequipLevel and kaerequipRpid.
            int[] equipTypes = new int[] { 1, 2, 3, 4, 5, 6 };
            for (int k = 0; k < equipTypes.Length; k++)
            {
                DictKaerEquip kaerEquipDict = DictManager.getDataById<DictKaerEquip>(equipTypes[k] + "");
                // Scope 2 is added for every position, and a second scope is chosen by position
                // below.
                fightValue += PostionAddKaerEquipProp(kaerEquipDict.equipTypeId, dictRobot.kaerequipLevel.ToString(), 2);
                fightValue += PostionAddKaerEquipBaseProp(kaerEquipDict.equipTypeId, dictRobot.kaerequipRpid.ToString(), 2);
                // Positions 1–2 add scope 3, positions 3–4 add scope 26, and positions 5–6 add
                // scope 4. Any other position gets scope 2 only.
                if (postion == 1 || postion == 2)
                {
                    fightValue += PostionAddKaerEquipProp(kaerEquipDict.equipTypeId, dictRobot.kaerequipLevel.ToString(), 3);
                    fightValue += PostionAddKaerEquipBaseProp(kaerEquipDict.equipTypeId, dictRobot.kaerequipRpid.ToString(), 3);
                }
                else if (postion == 3 || postion == 4)
                {
                    fightValue += PostionAddKaerEquipProp(kaerEquipDict.equipTypeId, dictRobot.kaerequipLevel.ToString(), 26);
                    fightValue += PostionAddKaerEquipBaseProp(kaerEquipDict.equipTypeId, dictRobot.kaerequipRpid.ToString(), 26);
                }
                else if (postion == 5 || postion == 6)
                {
                    fightValue += PostionAddKaerEquipProp(kaerEquipDict.equipTypeId, dictRobot.kaerequipLevel.ToString(), 4);
                    fightValue += PostionAddKaerEquipBaseProp(kaerEquipDict.equipTypeId, dictRobot.kaerequipRpid.ToString(), 4);
                }
            }
        }

        // Rounding up happens once at the end, so a sum of 1234.2 returns 1235.
        return Mathf.CeilToInt(fightValue);
    }

    /// <summary>
    /// Team total for robots. Each hero's position string is parsed and passed on, so it must be
    /// numeric.
    /// </summary>
    public static int getFightValueByHerosRobort(List<Y4.InstHero> instHeros)
    {
        int power = 0;
        for (int k = 0; k < instHeros.Count; k++)
        {
            Y4.InstHero hero = instHeros[k];
            // Each hero is rounded separately, so the total can exceed the ceiling of the summed
            // floats.
            power += getFightValueRobort(hero, int.Parse(hero.position));
        }
        return power;
    }


    /// <summary>
    /// 战力计算
    /// </summary>
    public static int getFightValue(Y4.InstHero hero)
    {
        // The player-hero score uses the same star and rank base, then reads actual equipment,
        // skills, yellow points and zhuanShu levels from the VoInstHero DataLogic returns for this
        // heroId. Later member calls on it assume it was found.
        VoInstHero voHero = DataLogic.getHeroById(hero.heroId);
        float fightValue = 0;
        DictStar heroStarDict = DictManager.getDataById<DictStar>(hero.star);
        fightValue += heroStarDict.fightValue * int.Parse(hero.level);
        DictRp heroRpDict = DictManager.getDataById<DictRp>(hero.rpId);
        fightValue += heroRpDict.fightValue;

        //穿戴装备战力
        for (int i = 1; i <= int.Parse(hero.rpId); i++)
        {
            ArrayList list = null;
            // Only the current tier uses the hero's actual equipment, and there enhancement can
            // scale it. Lower tiers add all their rows at base value.
            if (i == int.Parse(hero.rpId))
            {
                list = DictManager.findData<DictHeroEquip>(new string[] { "heroId", "rpId" }, new System.Object[] { hero.heroId, i });
                for (int k = 0; k < list.Count; k++)
                {
                    DictHeroEquip heroEquipDict = list[k] as DictHeroEquip;
                    DictEquip equipDict = DictManager.getDataById<DictEquip>(heroEquipDict.equipId + "");
                    //计算强化战力
                    Y4.InstHeroEquip instEquip = voHero.GetHeroEquip(heroEquipDict);
                    // A current-tier row with no matching equipped instance adds nothing.
                    if (instEquip != null)
                    {
                        Y4.InstEquipMagic instMAgic = voHero.getHeroEquipMagic(instEquip);
                        if (instMAgic != null)
                        {
                            // The enhancement factor comes from the first DictEquipLevelUp row for
                            // the row's rpId and the magic level. With no magic data or no such
                            // row, the base fightvalue is added.
                            ArrayList fightValueList = DictManager.findData<DictEquipLevelUp>(new string[] { "rpId", "level" }, new System.Object[] { heroEquipDict.rpId, instMAgic.level });
                            if (fightValueList.Count > 0)
                            {
                                DictEquipLevelUp dicequipLevel = fightValueList[0] as DictEquipLevelUp;
                                // For example, a row fightValue of 0.2 turns a base of 100 into
                                // 120.
                                fightValue += equipDict.fightvalue * (1 + dicequipLevel.fightValue);
                            }
                            else fightValue += equipDict.fightvalue;
                        }
                        else fightValue += equipDict.fightvalue;
                    }


                }
            }
            else
            {
                list = DictManager.findData<DictHeroEquip>(new string[] { "heroId", "rpId" }, new System.Object[] { hero.heroId, i });
                for (int k = 0; k < list.Count; k++)
                {
                    DictEquip equipDict = DictManager.getDataById<DictEquip>((list[k] as DictHeroEquip).equipId + "");
                    fightValue += equipDict.fightvalue;
                }

            }
        }
        //技能战力
        List<Y4.InstHeroSkill> skillList = voHero.skillList;
        // Each skill level is worth 15, so levels "3" and "5" add 120. A null list adds nothing.
        if (skillList != null)
        {
            for (int i = 0; i < skillList.Count; i++)
            {
                //每一级战力15
                fightValue += int.Parse(skillList[i].level) * 15;

            }
        }
        //计算3天赋战力
        Y4.InstYellowPoint instYellow = voHero.getYellowPoint();
        if (instYellow != null)
        {
            DictFightProp temp = null;
            // Each of the three counts is parsed as a float. When positive, it adds count × the
            // DictFightProp fightValue of id 15, 16 or 17 respectively.
            if (float.Parse(instYellow.liLiangNum) > 0)
            {
                temp = DictManager.getDataById<DictFightProp>(15 + "");
                fightValue += float.Parse(instYellow.liLiangNum) * temp.fightValue;
            }
            if (float.Parse(instYellow.minJieNum) > 0)
            {
                temp = DictManager.getDataById<DictFightProp>(16 + "");
                fightValue += float.Parse(instYellow.minJieNum) * temp.fightValue;
            }
            if (float.Parse(instYellow.zhiliNum) > 0)
            {
                temp = DictManager.getDataById<DictFightProp>(17 + "");
                fightValue += float.Parse(instYellow.zhiliNum) * temp.fightValue;
            }

        }
        //计算专属战力

        if (int.Parse(hero.zhuanShuLevel) > 0)
        {
            // zhuanShu levels are cumulative: zhuanShuLevel "3" adds the rows for zhuanShuId 1, 2
            // and 3. Each row adds its fightValue times the DictFightProp value of its propId, and
            // a missing row throws on [0].
            for (int i = 1; i <= int.Parse(hero.zhuanShuLevel); i++)
            {
                DictZhuanShuProp dictzhuanshu =
               DictManager.findData<DictZhuanShuProp>(
                   new string[] { "zhuanShuId" },
                   new object[] { i }
               )[0] as DictZhuanShuProp;

                DictFightProp fightProp = DictManager.getDataById<DictFightProp>(dictzhuanshu.propId + "");
                fightValue += dictzhuanshu.fightValue * fightProp.fightValue;
            }
        }

        return Mathf.CeilToInt(fightValue);
    }
    //计算卡通战力
    public static int getFightValueByHeros(ArrayList instHeros)
    {
        // Sums getFightValue over the list. Each element must be a Y4.InstHero, or the foreach
        // cast throws.
        int power = 0;
        foreach (Y4.InstHero hero in instHeros)
        {
            power += getFightValue(hero);
        }
        return power;
    }

    /// <summary>
    /// postionList is parallel to instHeros by index: entry k is the position of hero k, turned
    /// into a string and parsed. If postionList is shorter than instHeros, the indexing throws.
    /// </summary>
    public static int getFightValueByHerosConsiderKaer(ArrayList instHeros, ArrayList postionList)
	{
		int power = 0;
		for (int k = 0; k < instHeros.Count; k++)
		{
            Y4.InstHero hero = instHeros[k] as Y4.InstHero;
            power += getFightValueConsiderKaer(hero, int.Parse(postionList[k] + ""));
		}
		return power;
	}

    //计算卡通战力
	public static int getFightValueConsiderKaer(Y4.InstHero hero,int postion)

	{
        // Identical to getFightValue up to the zhuanShu part. The kaer part below is added only at
        // player level 2 or higher. Apart from the prop preset, it uses DataLogic's shared kaer
        // data, the same for every hero.
        VoInstHero voHero = DataLogic.getHeroById(hero.heroId);
        float fightValue = 0;
        DictStar heroStarDict = DictManager.getDataById<DictStar>(hero.star);
        fightValue += heroStarDict.fightValue * int.Parse(hero.level);
        DictRp heroRpDict = DictManager.getDataById<DictRp>(hero.rpId);
        fightValue += heroRpDict.fightValue;

        //穿戴装备战力
        for (int i = 1; i <= int.Parse(hero.rpId); i++)
        {
            ArrayList list = null;
            if (i == int.Parse(hero.rpId))
            {
                list = DictManager.findData<DictHeroEquip>(new string[] { "heroId", "rpId" }, new System.Object[] { hero.heroId, i });
                for (int k = 0; k < list.Count; k++)
                {
                    DictHeroEquip heroEquipDict = list[k] as DictHeroEquip;
                    DictEquip equipDict = DictManager.getDataById<DictEquip>(heroEquipDict.equipId + "");
                    //计算强化战力
                    Y4.InstHeroEquip instEquip = voHero.GetHeroEquip(heroEquipDict);
                    if (instEquip != null)
                    {
                        Y4.InstEquipMagic instMAgic = voHero.getHeroEquipMagic(instEquip);
                        if (instMAgic != null)
                        {
                            ArrayList fightValueList = DictManager.findData<DictEquipLevelUp>(new string[] { "rpId", "level" }, new System.Object[] { heroEquipDict.rpId, instMAgic.level });
                            if (fightValueList.Count > 0)
                            {
                                DictEquipLevelUp dicequipLevel = fightValueList[0] as DictEquipLevelUp;
                                fightValue += equipDict.fightvalue * (1 + dicequipLevel.fightValue);
                            }
                            else fightValue += equipDict.fightvalue;
                        }
                        else fightValue += equipDict.fightvalue;
                    }


                }
            }
            else
            {
                list = DictManager.findData<DictHeroEquip>(new string[] { "heroId", "rpId" }, new System.Object[] { hero.heroId, i });
                for (int k = 0; k < list.Count; k++)
                {
                    DictEquip equipDict = DictManager.getDataById<DictEquip>((list[k] as DictHeroEquip).equipId + "");
                    fightValue += equipDict.fightvalue;
                }

            }
        }
        //技能战力
        List<Y4.InstHeroSkill> skillList = voHero.skillList;
        if (skillList != null)
        {
            for (int i = 0; i < skillList.Count; i++)
            {
                //每一级战力15
                fightValue += int.Parse(skillList[i].level) * 15;

            }
        }
        //计算3天赋战力
        Y4.InstYellowPoint instYellow = voHero.getYellowPoint();
        if (instYellow != null)
        {
            DictFightProp temp = null;
            if (float.Parse( instYellow.liLiangNum) > 0)
            {
                temp = DictManager.getDataById<DictFightProp>(15 + "");
                fightValue += float.Parse(instYellow.liLiangNum) * temp.fightValue;
            }
            if (float.Parse(instYellow.minJieNum) > 0)
            {
                temp = DictManager.getDataById<DictFightProp>(16 + "");
                fightValue += float.Parse(instYellow.minJieNum) * temp.fightValue;
            }
            if (float.Parse(instYellow.zhiliNum) > 0)
            {
                temp = DictManager.getDataById<DictFightProp>(17 + "");
                fightValue += float.Parse(instYellow.zhiliNum) * temp.fightValue;
            }

        }
        //计算专属战力

        if (int.Parse(hero.zhuanShuLevel) > 0)
        {
            for (int i = 1; i <= int.Parse(hero.zhuanShuLevel); i++)
            {
               DictZhuanShuProp dictzhuanshu =
               DictManager.findData<DictZhuanShuProp>(
                   new string[] { "zhuanShuId" },
                   new object[] { i }
               )[0] as DictZhuanShuProp;

               DictFightProp fightProp = DictManager.getDataById<DictFightProp>(dictzhuanshu.propId + "");
               fightValue += dictzhuanshu.fightValue * fightProp.fightValue;
            }
        }



        // At player level below 2, the element, kaer prop and kaer equipment contributions are all
        // skipped.
        if (int.Parse(GlobalDataManager.player.level) >= 2)
        {
            //元素
            DictHero dictHero = DictManager.getDataById<DictHero>(hero.heroId);
            // The first element row of the hero's type supplies the type id matched against the
            // on-position elements.
            DictKaerElement kaerElement = DictManager.findData<DictKaerElement>(new string[] { "type" }, new System.Object[] { dictHero.heroTypeId })[0] as DictKaerElement;
            

            List<Y4.InstKaerElement> elementList = DataLogic.getKaerOnPosition();
            int temp1 = 0;
            // The levels of all on-position elements of that type are summed. For example, levels
            // 2 and 3 give 5, which selects the DictElementfightvalue row for level 5; a total of
            // 0 adds nothing.
            for (int i = 0; i < elementList.Count; i++)
            {
                if (elementList[i].typeId == kaerElement.type + "")
                {
                    temp1 += int.Parse(elementList[i].level);
                }
            }

            if (temp1 > 0)
            {
             DictElementfightvalue temp = 
             DictManager.findData<DictElementfightvalue>(
                 new string[] { "level" }, 
                 new System.Object[] { temp1 })[0] as DictElementfightvalue;
             fightValue += temp.elementfightvalue;
            }


            // 增加数据精灵对战力的影响
            if (DataLogic.instKaer != null)
            {
                // Kaer props use the rows for the player's kaer nowLevel and need a prop preset
                // for this hero. Without either, no prop value is added.
                ArrayList props = DictManager.findData<DictKaerProp>(new string[] { "level" }, new System.Object[] { DataLogic.instKaer.nowLevel });
                DataLogic.PropPreset propPreset = DataLogic.GetHeroPropPreset(hero);
                if (propPreset != null)
                {
                    for (int k = 0; k < props.Count; k++)
                    {
                        DictKaerProp kaerProp = props[k] as DictKaerProp;
                        if (kaerProp.propId == 15)
                        {
                            if (kaerProp.type == 2)
                            {
                                // Here props 15, 16 and 17 scale by the preset's liliang, minjie
                                // and zhili instead of a prop list. Type 2 is divided by 100 as in
                                // the robot path.
                                fightValue += kaerProp.fightValue * kaerProp.kaerfight * propPreset.liliang / 100f;
                            }
                            else
                            {
                                fightValue += kaerProp.fightValue * kaerProp.kaerfight * propPreset.liliang;
                            }
                        }
                        else if (kaerProp.propId == 16)
                        {
                            if (kaerProp.type == 2)
                            {
                                fightValue += kaerProp.fightValue * kaerProp.kaerfight * propPreset.minjie / 100f;
                            }
                            else
                            {
                                fightValue += kaerProp.fightValue * kaerProp.kaerfight * propPreset.minjie;
                            }
                        }
                        else if (kaerProp.propId == 17)
                        {
                            if (kaerProp.type == 2)
                            {
                                fightValue += kaerProp.fightValue * kaerProp.kaerfight * propPreset.zhili / 100f;
                            }
                            else
                            {
                                fightValue += kaerProp.fightValue * kaerProp.kaerfight * propPreset.zhili;
                            }
                        }
                        else if (kaerProp.propId == 51)
                        {
                            fightValue += kaerProp.fightValue * kaerProp.kaerfight / 100f;
                        }
                        else if (kaerProp.type == 2)
                        {
                            fightValue += kaerProp.fightValue * kaerProp.kaerfight / 100f;
                        }
                        else
                        {
                            fightValue += kaerProp.fightValue * kaerProp.kaerfight;
                        }
                    }
                }
            }
            //计算护符属性

            for (int i = 0; i < DataLogic.kaerEqipList.Count; i++)
            {
                // Every entry of the player's kaer equipment list applies to every hero at its own
                // level and rpId. Scope selection by position is the same as in the robot path.
                DictKaerEquip kaerEquipDict = DictManager.getDataById<DictKaerEquip>(DataLogic.kaerEqipList[i].equipId);
                fightValue += PostionAddKaerEquipProp(kaerEquipDict.equipTypeId, DataLogic.kaerEqipList[i].level, 2);
                fightValue += PostionAddKaerEquipBaseProp(kaerEquipDict.equipTypeId, DataLogic.kaerEqipList[i].rpId, 2);
                if (postion == 1 || postion == 2)
                {
                    fightValue += PostionAddKaerEquipProp(kaerEquipDict.equipTypeId, DataLogic.kaerEqipList[i].level, 3);
                    fightValue += PostionAddKaerEquipBaseProp(kaerEquipDict.equipTypeId, DataLogic.kaerEqipList[i].rpId, 3);
                }
                else if (postion == 3 || postion == 4)
                {
                    fightValue += PostionAddKaerEquipProp(kaerEquipDict.equipTypeId, DataLogic.kaerEqipList[i].level, 26);
                    fightValue += PostionAddKaerEquipBaseProp(kaerEquipDict.equipTypeId, DataLogic.kaerEqipList[i].rpId, 26);
                }
                else if (postion == 5 || postion == 6)
                {
                    fightValue += PostionAddKaerEquipProp(kaerEquipDict.equipTypeId, DataLogic.kaerEqipList[i].level, 4);
                    fightValue += PostionAddKaerEquipBaseProp(kaerEquipDict.equipTypeId, DataLogic.kaerEqipList[i].rpId, 4);
                }
            }
        }

		return Mathf.CeilToInt(fightValue);
	}

    /// <summary>
    /// Returns equipfight from the first DictKaerEquipProp row for this equipment type, level and
    /// scope, or 0 when there is none, so unmatched scopes add nothing.
    /// </summary>
    private static int PostionAddKaerEquipProp(int equipTypeId, String level, int scopeId)
    {
        ArrayList existProps = DictManager.findData<DictKaerEquipProp>(new string[] { "equipTypeId", "level", "scopeId" }, new System.Object[] { equipTypeId, level, scopeId });
        if (existProps.Count > 0)
        {
            return (existProps[0] as DictKaerEquipProp).equipfight;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// The same lookup keyed by rank tier instead of level, returning equipbasefight.
    /// </summary>
    private static int PostionAddKaerEquipBaseProp(int equipTypeId, String rpId, int scopeId)
    {
        ArrayList existProps = DictManager.findData<DictKaerEquipBaseProp>(new string[] { "equipTypeId", "rpId", "scopeId" }, new System.Object[] { equipTypeId, rpId, scopeId });
        if (existProps.Count > 0)
        {
            return (existProps[0] as DictKaerEquipBaseProp).equipbasefight;
        }
        else
        {
            return 0;
        }
    }
}
