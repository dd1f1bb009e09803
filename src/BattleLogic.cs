/*
 * Works out what happens when one hero's active skill lands on a list of targets. It reads every
 * growth row stored for that skill and builds one target list per row before applying anything. It
 * then walks each row and each live target and applies the row's effect: damage (with dodge,
 * defense, crit, immunity, reflection, counter-type bonus and splash), healing, energy, buffs and
 * debuffs, control rounds, damage-over-time setup and stat absorption. The static fields hold
 * battle-wide flags and the scene's battle handler, and the private helpers supply the numbers the
 * damage formulas use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class BattleLogic : MonoBehaviour
{

    public static bool isOver;

    public static bool isFinish;

    public static bool isUseKareSkill;

    public static bool isEnemyUseKareSkill;

    public static ArrayList usingSkillNum = new ArrayList();

    public static int sceneId = 0;

	public static bool isPause;
	public static int totatlKillCount = 0;

	public static bool isPlayingKareSkill;

	/// <summary>
	/// Only checkIsOver reads this field; attack looks up its own local handler by object name
	/// instead.
	/// </summary>
	public static BattleHandler battle;

	/// <summary>
	/// Divisor in getMoveTime, so a distance of 20 gives a move time of 2.
	/// </summary>
	private static float speed = 10f;

    /// <summary>
    /// 攻击伤害
    /// </summary>
    /// <param name="hero"></param>
    /// <param name="targetlist"></param>
	public static void attack(BattleHeroHandler hero, List<BattleHeroHandler> targetlist)
	{
        // This local hides the static field of the same name, and it needs an object named
        // "battle" in the scene.
        BattleHandler battle = GameObject.Find("battle").GetComponent<BattleHandler>();
        // With no active skill the method returns at once, and showHitHpText at the end is not
        // called.
        if (hero.attackingSkill == null)
        {
            return;
        }
        //同时作用多个技能效果
        ArrayList gropList = DictManager.findData<DictSkillGrowUp>(new string[] { "skillId" }, new string[] { hero.attackingSkill.dictSkil.id });
        // A skill with no growth rows does nothing.
        if (gropList != null && gropList.Count > 0)
        {
            //验证
            Hashtable probabilityTable = new Hashtable();
            // All target lists are built in this first pass, before any effect is applied, so
            // every row picks targets from the state before the attack. Hashtable.Add throws if
            // two rows share an id.
            foreach (DictSkillGrowUp lo in gropList)
            {
                if (Application.loadedLevelName == "skill")
                {
                    // In the "skill" scene the row's scope is set to 6, and the caller's list is
                    // used as given.
                    lo.skillScopeId = 6;
                    probabilityTable.Add(lo.id, targetlist);
                }
                else if (Application.loadedLevelName == "lunjian02")
                {
                    probabilityTable.Add(lo.id, targetlist);
                }
                else if (lo.skillScopeId == 6 || lo.skillScopeId == 15)
                {
                    probabilityTable.Add(lo.id, targetlist);
                }
                else
                {
                    // Other scopes choose targets from the hero's position, the row's scope and
                    // the side given by the hero's team and the row's target id.
                    probabilityTable.Add(lo.id, PositionHandler.getAttackTarget(hero.Postion, lo.skillScopeId, battle.getTarget(hero.HeroInfo.team, lo.skillTargetId), hero));
                }

            }
            //遍历
            Boolean boo = false;
            foreach (DictSkillGrowUp lo in gropList)
            {
                // The parameter is overwritten with each row's own list.
                targetlist = probabilityTable[lo.id] as List<BattleHeroHandler>;
                if (targetlist == null || targetlist.Count <= 0)
                    continue;
                foreach (BattleHeroHandler attteacker in targetlist)
                {
					if(attteacker==null)
						continue;
					// Dead targets have their marks cleared and get no effect from any row.
					if (attteacker.HeroInfo.isDead)
                    {
						attteacker.markNum.Clear();
                        continue;
                    }
                    //属性升级
                    int level = hero.attackingSkill.skillId != "0" ? int.Parse(hero.attackingSkill.level) : 1;
                    if (hero.attackingSkill.dictSkil.skillTypeId == 1)
                    {
                        level += hero.HeroInfo.mainskillLevel;
                    }
                    //伤害
                    if (lo.skillEffectTypeId == 1)
                    {
                        float attackHurt = 0;
						// Type 5 skills roll dodge and skip the hero's attack, and their damage
						// uses only the base ratio. Other types add level times hurtGrowUpValue
						// plus hurtValue before dividing by defense.
						if(hero.attackingSkill.dictSkil.skillTypeId == 5)
						{
							// Dodge plus every prop-18 buff value, cut to an int.
							int percentageDodge = (int)(attteacker.HeroInfo.dodge + getAddBufValue(18,attteacker.buffs));
							if(percentageDodge>0)
							{
								// The looked-up row's dodge is a fraction compared with a roll
								// from 0 to 1000. For example, 0.25 dodges on rolls 0 to 249.
								ArrayList dictSpecialPropList=DictManager.findData<DictSpecialProp>(new string[]{"level"}, new object[] {attteacker.HeroInfo.dodge>500?500:percentageDodge});
								if(dictSpecialPropList!=null&&dictSpecialPropList.Count>0)
								{
									DictSpecialProp specialDodge=dictSpecialPropList[0] as DictSpecialProp;
									if(UnityEngine.Random.Range(0,1001)<(specialDodge.dodge*1000))
									{
										// A dodge shows no damage and skips the rest of the work
										// for this target, including the death check.
										attteacker.hitHp = 0;
										attteacker.addUIbuffText ("shanbi_jia");
										continue;
									}
								}
							}
							// A target that is itself attacking is skipped, unless it is the
							// attacking hero.
							if(attteacker.isAttack&&attteacker!=hero)
								continue;

							if (lo.callPropIdId == 3)
							{
								float defense= getDefense(attteacker.HeroInfo.outerDefense + getAddBufValue(5,attteacker.buffs));
                                // Example: outerHurt 200 with no buff and ratio 1.5 against outer
                                // defense 100 (divisor 1.4) gives about 214.3.
                                attackHurt = (hero.HeroInfo.outerHurt + getAddBufValue(3, hero.buffs)) * lo.baseHurtRadio / defense;
                                //减益格挡属性值
                                int differenceValue = hero.HeroInfo.outhurtincrease - attteacker.HeroInfo.outhurtreduce;
                                if (differenceValue != 0)
                                {
                                    DictSpecialProp dsp = DictManager.FindData<DictSpecialProp>(new string[] { "level" }, new object[] { Mathf.Abs(differenceValue) })[0];
                                    if (differenceValue > 0)
                                    {
                                        attackHurt = attackHurt * dsp.outhurtincrease;
                                    }
                                    else
                                    {
                                        attackHurt = attackHurt * dsp.outhurtreduce;   
                                    }
                                }
								//暴击属性值
                                if (hero.HeroInfo.physicsCrit > 0)
                                {
									// Crit level is capped at 500. The roll uses <=, so a chance
									// of 0.2 crits on rolls 0 to 200.
									ArrayList specialPorpList=DictManager.findData<DictSpecialProp>(new string[]{"level"}, new object[] {hero.HeroInfo.physicsCrit>500?500:hero.HeroInfo.physicsCrit});
									if(specialPorpList!=null&&specialPorpList.Count>0)
									{
										DictSpecialProp specialCrit=specialPorpList[0] as DictSpecialProp;
										if(UnityEngine.Random.Range(0,1001)<=specialCrit.physicsCritPre*1000)
										{
											attteacker.addUIbuffText ("baoji");
											attteacker.isBaoji=true;
											attackHurt *= specialCrit.physicsCritMultiplying;
										}
									}


                                }
                                
								
								//吸血属性值
								vampire(hero,attackHurt,attteacker,false);
								if(Immune(attteacker,false))
								{
									attackHurt=0;
								}
								// A target with minor wound active takes 25% more, so 100 becomes
								// 125.
								if(attteacker.minorWoundRound>0&&attteacker.minorWoundAddPre>0)
								{
									attackHurt+=attackHurt*0.25f;
								}
                            }
                            else if (lo.callPropIdId == 4)
                            {
								// The internal branch for type 5 applies no increase/reduce
								// difference, no crit and no life steal.
								float defense= getDefense(attteacker.HeroInfo.interDefense + getAddBufValue(6,attteacker.buffs));
                                attackHurt = (hero.HeroInfo.interHurt + getAddBufValue(4, hero.buffs)) * lo.baseHurtRadio /defense;
								if(Immune(attteacker,true))
								{
									attackHurt=0;
								}
                            }
						}
						else
						{
	                        if (lo.callPropIdId == 4)
	                        {
								float defense= getDefense(attteacker.HeroInfo.interDefense + getAddBufValue(6,attteacker.buffs));
	                            // Example: interHurt 300, ratio 1.2, level 5, growth 10, hurtValue
	                            // 40 against inner defense 50 (divisor 1.2) gives (360+50+40)/1.2
	                            // = 375.
	                            attackHurt = ((hero.HeroInfo.interHurt + getAddBufValue(4, hero.buffs)) * lo.baseHurtRadio + level * lo.hurtGrowUpValue + lo.hurtValue) /defense;
            				    int differenceValue = hero.HeroInfo.innerhurtincrease - attteacker.HeroInfo.innerhurtreduce;
								if (differenceValue != 0)
								{
									DictSpecialProp dsp = DictManager.FindData<DictSpecialProp>(new string[] { "level" }, new object[] { Mathf.Abs(differenceValue) })[0];
									if (differenceValue > 0)
									{
										attackHurt = attackHurt * dsp.innerhurtincrease;
									}
									else
									{
										attackHurt = attackHurt * dsp.innerhurtreduce;   
									}
								}
								//暴击属性值
								if (hero.HeroInfo.innerCrit > 0)
								{
									ArrayList specialPorpList=DictManager.findData<DictSpecialProp>(new string[]{"level"}, new object[] {hero.HeroInfo.innerCrit>500?500:(int)hero.HeroInfo.innerCrit});
									if(specialPorpList!=null&&specialPorpList.Count>0)
									{
										DictSpecialProp specialCrit=specialPorpList[0] as DictSpecialProp;
										if(UnityEngine.Random.Range(0,1001)<=specialCrit.magicCritPre*1000)
										{
											attteacker.addUIbuffText ("baoji");
											attteacker.isBaoji=true;
											attackHurt *= specialCrit.magicCritMultiplying;
										}
									}
								}
								if(Immune(attteacker,true))
								{
									attackHurt=0;
								}
	                        }
	                        else if (lo.callPropIdId == 3)
	                        {
								float defense= getDefense(attteacker.HeroInfo.outerDefense + getAddBufValue(5,attteacker.buffs));
	                            attackHurt = ((hero.HeroInfo.outerHurt + getAddBufValue(3, hero.buffs)) * lo.baseHurtRadio + level * lo.hurtGrowUpValue + lo.hurtValue) / defense;
                            	int differenceValue = hero.HeroInfo.outhurtincrease - attteacker.HeroInfo.outhurtreduce;
                                if (differenceValue != 0)
                                {
                                    DictSpecialProp dsp = DictManager.FindData<DictSpecialProp>(new string[] { "level" }, new object[] { Mathf.Abs(differenceValue) })[0];
                                    if (differenceValue > 0)
                                    {
                                        attackHurt = attackHurt * dsp.outhurtincrease;
                                    }
                                    else
                                    {
                                        attackHurt = attackHurt * dsp.outhurtreduce;   
                                    }
                                }
								if(Immune(attteacker,false))
								{
									attackHurt=0;
								}
						    }
							// For non-type-5 skills life steal uses the skill ratio, and it comes
							// after immunity may have set damage to 0.
							vampire (hero, attackHurt, attteacker,true);
						}

						// Zero damage (immune, or both power and ratio zero) skips reflection,
						// energy gain, blood loss and the damage total.
						if (attackHurt > 0)
						{
                            //攀峰摘星伤害加成
							if(BattleHandler.battleType==25 && BattleConst.abyssProp>0)
							{
								attackHurt=attackHurt*(1+BattleConst.abyssProp/100);
							}
							//减免受到伤害
							if(attteacker.HeroInfo.injuryResilience>0)
							{
								ArrayList injuryResilience;
								if(attteacker.HeroInfo.injuryResilience>500)
								{
									injuryResilience=DictManager.findData<DictSpecialProp>(new string[]{"level"}, new object[] {500});
								}
								else
								{
									injuryResilience=DictManager.findData<DictSpecialProp>(new string[]{"level"}, new object[] {attteacker.HeroInfo.injuryResilience});
								}
								if(injuryResilience!=null&&injuryResilience.Count>0)
								{
									DictSpecialProp special=injuryResilience[0] as DictSpecialProp;
									hero.NowBlood-=attackHurt*special.injuryResilience;
									hero.showHpText(-(int)(attackHurt*special.injuryResilience));
									attteacker.addUIbuffText("fanshang");
								}
							}
							//克制技能
							float skillRestrain=Restrain(hero,attteacker);
							if(skillRestrain>0)
							{
								attackHurt*=skillRestrain;
							}
							//当前被攻击者能量增加
							attteacker.power += (int)((attackHurt / attteacker.HeroInfo.blood) * 900);
                            //判断被攻击者反伤状态
                           
							if(attteacker.reductionHp>0)
							{
								attteacker.reductionHp-=(int)attackHurt;
								attteacker.hitHp=0;
								attteacker.addUIbuffText ("xishou");
							}
							else
							{
								//生命降低
								attteacker.NowBlood -= attackHurt;

		                        if (attteacker.NowBlood <= 0)
		                        {
		                            // The kill is credited here, before any revive check below.
		                            hero.killNum++;
		                        }
		                        //炸血显示
		                        attteacker.setHit(-(int)attackHurt);
								attteacker.hitHp = -(int)attackHurt;
								attteacker.nowPlay="Hurt";
							}
                            

                            // The total also counts damage the shield took.
                            battle.hurtTotle += attackHurt;
							//溅射
							if (hero.attackingSkill.dictSkil.skillTypeId == 5&&hero.splitRound>0)
                            {
                               BattleHeroHandler t1= hero.NowTargetList[0];
                               List<BattleHeroHandler> t2 = PositionHandler.getAttackTarget(hero.Postion, 10, battle.getTarget(hero.HeroInfo.team, 2), hero);
                                foreach (BattleHeroHandler h in t2)
                               {
                                    if (h.HeroInfo.id != t1.HeroInfo.id)
                                    {
										float t=(int)(attackHurt*hero.splitHitHp/100);
										h.hitHp = -(int)t;
										h.setHit(-t);
										h.NowBlood -= t;
										
                                    }
									h.nowPlay="Hurt";
                               }
                            }
                        }
                    }
                    else if (lo.skillEffectTypeId == 2 && lo.effectPropId == 1)
                    {
                        // Healing: effect type 2 with prop 1.
                        float addValue = 0;
                        if (lo.callPropIdId == 4)
                        {
                            addValue = hero.HeroInfo.interHurt +getAddBufValue(4, hero.buffs);
                        }
                        else if (lo.callPropIdId == 3)
                        {
                            addValue = hero.HeroInfo.outerHurt + getAddBufValue(3, hero.buffs);
                        }
						if (!attteacker.isDead)
                        {
							float addHp=(addValue * lo.baseHurtRadio + lo.hurtValue + level * lo.hurtGrowUpValue);
							// A hero healing itself uses only its own cure. Healing another adds
							// both cure values, with the level key capped at 500.
							int totatlCure=hero==attteacker?hero.HeroInfo.cure:hero.HeroInfo.cure+attteacker.HeroInfo.cure;
							DictSpecialProp special=DictManager.FindData<DictSpecialProp>(new string[]{"level"},new object[]{totatlCure>500?500:totatlCure})[0];
							addHp=addHp*(1+special.moreHeal);
                            attteacker.NowBlood += addHp;
                            // Healing never raises blood above the target's max blood.
                            if (attteacker.NowBlood > attteacker.HeroInfo.blood)
                            {
                                attteacker.NowBlood = attteacker.HeroInfo.blood;
                            }
							attteacker.hitHp = (int)addHp;
                            attteacker.setHit((int)addHp);
							attteacker.nowPlay = "Idle1";

                        }
                    }
                    //治疗能量
                    else if (lo.skillEffectTypeId == 2 && lo.effectPropId == 2)
                    {
                        float addValue = 0;
                        //增益公式
                        if (lo.callPropIdId == 4)
                        {
                            addValue = hero.HeroInfo.interHurt+getAddBufValue(4, attteacker.buffs);
                        }
                        else if (lo.callPropIdId == 3)
                        {
                            addValue = hero.HeroInfo.outerHurt+getAddBufValue(3, attteacker.buffs);
                        }
                        // Energy gain uses only hurtValue and growth. For example, 50 + 4×5 gives
                        // 70.
                        float powerValue = lo.hurtValue + level * lo.hurtGrowUpValue;
						attteacker.hitHp=(int)powerValue;
                        attteacker.power += (int)powerValue;
						attteacker.nowPlay = "Idle1";
						attteacker.addEff("Buff_huilan");
                    }
                    //增益
                    else if (lo.skillEffectTypeId == 3 || lo.skillEffectTypeId == 21)
                    {
                        Boolean boo1 = false;
                        // A buff of the same type and prop is refreshed, not stacked: its duration
                        // becomes times+1 and its value is replaced.
                        foreach (BattleBuffVo vo in attteacker.buffs)
                        {
                            if (vo.type == lo.skillEffectTypeId && vo.prop == lo.effectPropId)
                            {
                                vo.num = lo.times + 1;
                                vo.value = lo.hurtValue + level * lo.hurtGrowUpValue;
                                boo1 = true;
                            }
                        }
                        if (!boo1)
                        {
                            BattleBuffVo vo = new BattleBuffVo();
                            vo.type = lo.skillEffectTypeId;
                            vo.prop = lo.effectPropId;
                            vo.num = lo.times + 1;
                            vo.value = lo.hurtValue + level * lo.hurtGrowUpValue;
                            attteacker.buffs.Add(vo);
                        }
						attteacker.hitHp=0;
						attteacker.nowPlay = "Idle1";
                    }
                    //减益
                    else if (lo.skillEffectTypeId == 4)
                    {
                        Boolean boo1 = false;
                        foreach (BattleBuffVo vo in attteacker.buffs)
                        {
                            if (vo.type == lo.skillEffectTypeId && vo.prop == lo.effectPropId)
                            {
                                vo.num = lo.times + 1;
                                // Debuff values are stored as negatives, so getAddBufValue
                                // subtracts them from the stat.
                                vo.value = -(lo.hurtValue + level * lo.hurtGrowUpValue);
                                boo1 = true;
                            }
                        }
                        if (!boo1)
                        {
                            BattleBuffVo vo = new BattleBuffVo();
                            vo.type = lo.skillEffectTypeId;
                            vo.prop = lo.effectPropId;
                            vo.num = lo.times + 1;
                            vo.value = -(lo.hurtValue + level * lo.hurtGrowUpValue);
                            attteacker.buffs.Add(vo);
                        }
                    }
                    //冰封
                    else if (lo.skillEffectTypeId == 6)
                    {
                        // Freeze replaces the round count, while stun and silence below add to it.
                        attteacker.lnjuredRound = lo.times;
                        attteacker.addUIbuffText("bingfeng");
                    }
                    //石化
                    else if (lo.skillEffectTypeId ==5)
                    {
						if(!attteacker.isDead)
						{
							attteacker.addUIbuffText ("shihua");
						}
						attteacker.minorWoundRound=lo.times;
						// Petrify also sets internalOffsetNum, which Immune treats as magic
						// immunity while it is above zero.
						attteacker.internalOffsetNum=lo.times;
						attteacker.minorWoundAddPre=(int)(lo.hurtValue + level * lo.hurtGrowUpValue);
                    }
                    //晕眩
                    else if (lo.skillEffectTypeId == 7)
                    {
                        attteacker.dizzyRound += lo.times;
						if(!attteacker.isDead)
						{
							attteacker.addUIbuffText ("xuanyun");
						}
                    }
                    //溅射
                    else if (lo.skillEffectTypeId == 8)
                    {

                    }
                    //沉默
                    else if (lo.skillEffectTypeId == 9)
                    {
                        attteacker.silenceRound += lo.times;
						if(!attteacker.isDead)
						{
							attteacker.addUIbuffText ("chenmo");
						}
                    }
                    //必杀
                    else if (lo.skillEffectTypeId == 10)
                    {
						// Sets the splash state on the attacker, which the type-5 damage branch
						// reads.
						hero.splitRound=lo.times;
						hero.splitHitHp=lo.hurtValue+level*lo.hurtGrowUpValue;
                    }
                    //完美
                    else if (lo.skillEffectTypeId == 11)
                    {
                    }
                    //反伤
                    else if (lo.skillEffectTypeId == 14)
                    {
					    // Sets the shield value, its rounds and the skill it came from on the
					    // target.
					    attteacker.reductionHp=(int)(lo.hurtValue + level * lo.hurtGrowUpValue);
						attteacker.reductionRound=lo.times;
						attteacker.reductionType=lo.skillId;
                     
                        
                    }
                    //抽取属性与能量
                    else if (lo.skillEffectTypeId == 15)
                    {
                        if (lo.effectPropId == 1)
                        {
                            // Drains a fixed amount of blood to the attacker, with no cap at max
                            // blood here.
                            int addHp = (int)(lo.hurtValue + level * lo.hurtGrowUpValue);
                            hero.NowBlood += addHp;
                            hero.showHpText(addHp);
                        }
                        if (lo.effectPropId == 2)
                        {
                            // Energy moves from target to attacker by hurtValue only, with no
                            // level growth.
                            attteacker.power -=(int)lo.hurtValue;
                            hero.power += (int)lo.hurtValue;
                        }

                    }
                    //流血
                    else if (lo.skillEffectTypeId == 17)
                    {
                        //防御变为原来的90%
                        attteacker.HeroInfo.outerDefense -= attteacker.HeroInfo.outerDefense * 0.1f;
                        // Each application compounds, so defense 100 becomes 90, then 81.
                        attteacker.HeroInfo.interDefense -= attteacker.HeroInfo.interDefense * 0.1f;
                        //每回合流血伤害值
                        attteacker.bleedingHp = (int)(lo.hurtValue + level * lo.hurtGrowUpValue);
                        //流血持续回合
                        attteacker.bleedingRound = lo.times;
                        attteacker.addUIbuffText("liuxie");
                    }
                    //中毒
                    else if (lo.skillEffectTypeId ==18)
                    {
                        //速度变小-2
						attteacker.HeroInfo.speed-=2.0f;
                        //每回合中毒伤害值
                        attteacker.PoisoningHp = (int)(lo.hurtValue + level * lo.hurtGrowUpValue);
                        //中毒持续回合
                        attteacker.PoisoningRound = lo.times;
                        attteacker.addUIbuffText("zhongdu");
                        
                    }
                    //困惑
                    else if (lo.skillEffectTypeId == 12)
                    {
                        //攻击力下降10%
						attteacker.HeroInfo.interHurt-=attteacker.HeroInfo.interHurt*0.1f;
						// Attack drops 10% on each application, compounding like bleeding.
						attteacker.HeroInfo.outerHurt-=attteacker.HeroInfo.outerHurt*0.1f;
                        //每回合困惑伤害值
                        attteacker.ConfusedHp = (int)(lo.hurtValue + level * lo.hurtGrowUpValue);
                        //困惑持续回合
                        attteacker.ConfusedRound = lo.times;
						attteacker.addUIbuffText("kunhuo");
                    }
					//物理免疫
					else if (lo.skillEffectTypeId == 22)
					{
						// Sets the physical-immunity count that Immune checks.
						attteacker.externalOffsetNum = lo.times;
					}
					 //魔法免疫
					else if (lo.skillEffectTypeId == 23)
					{
						attteacker.internalOffsetNum = lo.times;
					}
					//净化
					else if (lo.skillEffectTypeId == 13)
					{
						// Purify clears only these four round counters. Buffs, bleeding, poison,
						// confusion, immunity counts and any stat already lowered stay as they
						// are.
						attteacker.silenceRound=0;
						attteacker.dizzyRound =0;
						attteacker.lnjuredRound=0;
						attteacker.minorWoundRound = 0;
					}
					//吸收
					else if (lo.skillEffectTypeId == 16)
					{
						// Stats are absorbed only for scope 12 and only after an earlier kill in
						// this call.
						if(lo.skillScopeId==12&&boo)
						{
							AddProp(lo,hero,level);
						}
					}

                    //死亡后续优先级在反伤最后面
                    if (attteacker.NowBlood <= 0)
                    {
                        // The revive restores fuhuoHpPre percent of max blood once and uses up the
                        // flag. For example, 2000 max blood at 30 gives 600.
                        boo = true;
                        if (attteacker.isHaveFuHuo)
                        {
                            attteacker.NowBlood = attteacker.HeroInfo.blood * attteacker.fuhuoHpPre / 100;
                            attteacker.isHaveFuHuo = false;
							attteacker.play("Skill4",false);
                            attteacker.addUIbuffText("chongsheng");
                        }
                    }
                    // The kill reward shows only when the target is marked dead and is flagged to
                    // give one.
                    if (attteacker.isDead && attteacker.isGiveKillReward)
                    {
                        hero.showKillRewardCall(attteacker);
                    }
					
                }
            }
            // Damage text is shown once, after every row and target has been handled.
            hero.showHitHpText();
        }
    }
	/// <summary>
	/// Turns defense into a divisor. Positive defense gives 1 + 0.004 per point (100 gives 1.4),
	/// and zero gives 1. Negative defense is capped at 450, which gives 0.1 at most, so damage
	/// grows by up to ten times.
	/// </summary>
	private static float getDefense(float defense)
	{
		if(defense<0)
		{
			return 1-0.002f*(Mathf.Abs(defense)>450f? 450f:Mathf.Abs(defense));
		}
		return 1+0.004f*Mathf.Abs(defense);
	}
    /// <summary>
    /// Adds the values of every buff or debuff on the given prop that still has num above 0, and
    /// the type is not checked. An empty list gives 0.
    /// </summary>
    public static float getAddBufValue(int propType, List<BattleBuffVo> buffss)
    {
        float percentageAddition = 0;
        foreach (BattleBuffVo v in buffss)
        {
            if (v.prop == propType && v.num > 0)
            {
                percentageAddition += v.value;
            }
        }
        return percentageAddition;
    }


	/// <summary>
	/// Uses only the x/z plane distance, with height ignored. Offsets of 3 and 4 give 5, which is
	/// 0.5 at speed 10.
	/// </summary>
	public static float getMoveTime(Vector3 myPosition,Vector3 targetPosition)
	{
        float x1 = Mathf.Abs(myPosition.x-targetPosition.x);
		float z1 = Mathf.Abs(myPosition.z - targetPosition.z);
		return Mathf.Sqrt(x1*x1+z1*z1)/speed;
	}
	//吸血
	public static void  vampire(BattleHeroHandler hero,float hitHp,BattleHeroHandler target,bool isSkill)
	{
		if(hero.HeroInfo.vampire>0)
		{
			ArrayList vampireList;
			float addHp;
			if(hero.HeroInfo.vampire>500)
			{
				vampireList=DictManager.findData<DictSpecialProp>(new string[]{"level"}, new object[] {500});
			}
			else
			{
				vampireList=DictManager.findData<DictSpecialProp>(new string[]{"level"}, new object[] {hero.HeroInfo.vampire});
			}
			DictSpecialProp vampireSpecial=vampireList[0] as DictSpecialProp;
			if(isSkill)
			{
				 addHp=hitHp*vampireSpecial.skillHemophagiaPre;
				hero.NowBlood += addHp;
				hero.showHpText((int)addHp);
			}
			else
			{
				addHp=hitHp*vampireSpecial.physicsHemophagiaPre;
				hero.NowBlood += addHp;
				hero.showHpText((int)addHp);
			}

		}
	}
	/// <summary>
	/// Magic immunity is checked first. Neither counter is lowered here; this only reports and
	/// shows the text.
	/// </summary>
	public static bool Immune(BattleHeroHandler target,bool isInternal)
	{
		if(target.internalOffsetNum>0&&isInternal)
		{
			target.addUIbuffText("mofamianyi");
			return true;
		}
		if(target.externalOffsetNum>0&&!isInternal)
		{
			target.addUIbuffText("wulimianyi");
			return true;
		}
		return false;
	}
	/// <summary>
	/// Finds the row for the attacker's race and star. When the target's race is the row's target,
	/// the factor is 1 + addValue/100, and it is squared if the target's star is below validLevel.
	/// For example, addValue 20 gives 1.2 or 1.44. Otherwise it returns 0.
	/// </summary>
	public static float Restrain(BattleHeroHandler hero,BattleHeroHandler target)
	{
		float sum=0;
		ArrayList restrainList=DictManager.findData<DictHeroTypeRestrain>(new string[]{"heroTypeId","myLevel"},new object[]{hero.HeroInfo.zhongZuId,hero.HeroInfo.star});
		if(restrainList!=null&&restrainList.Count>0)
		{
			DictHeroTypeRestrain cureHeroType=restrainList[0] as DictHeroTypeRestrain;
			if(cureHeroType.targetHeroTypeId==target.HeroInfo.zhongZuId)
			{
				sum+=cureHeroType.addValue/100f+1;
				if(target.HeroInfo.star<cureHeroType.validLevel)
				{
					sum*=cureHeroType.addValue/100f+1;
				}
				hero.addUIbuffText("kezhi");
			}
		}
		return sum;
	}
	/// <summary>
	/// Adds hurtValue plus growth times level, cut to an int, to the stat chosen by effectPropId.
	/// Prop 2 goes to the hero's energy instead of its info, and unknown ids change nothing.
	/// </summary>
	private static void AddProp(DictSkillGrowUp grop,BattleHeroHandler vo,int skillLevel)
	{
		switch(grop.effectPropId)
		{
		    case 15:vo.heroInfo.power+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 16:vo.heroInfo.agile+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 17:vo.heroInfo.intellect+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 1:vo.heroInfo.blood+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 9:vo.heroInfo.speed+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 18:vo.heroInfo.dodge+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 3:vo.heroInfo.outerHurt+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 5:vo.heroInfo.outerDefense+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 4:vo.heroInfo.interHurt+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 6:vo.heroInfo.interDefense+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 10:vo.heroInfo.physicsCrit+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 11:vo.heroInfo.innerCrit+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 7:vo.heroInfo.boolReply+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 8:vo.heroInfo.internalReply+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 12:vo.heroInfo.vampire+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 13:vo.heroInfo.cure+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 21:vo.heroInfo.outhurtreduce+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 22:vo.heroInfo.outhurtincrease+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 23:vo.heroInfo.innerhurtreduce+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 24:vo.heroInfo.innerhurtincrease+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 25:vo.heroInfo.injuryResilience+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 20:vo.heroInfo.killinternal+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 19:vo.heroInfo.mainskillLevel+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
			case 2:vo.power+=(int)(grop.hurtValue+grop.hurtGrowUpValue*skillLevel);
			break;
		default:break;
		}

	}

    /// <summary>
    /// Passes the check to the stored battle handler and does nothing while none is set.
    /// </summary>
    public static void checkIsOver()
    {
        if (battle != null)
            battle.checkIsOver();
    }

}
