/*
 * Picks up to three heroes per lineup and estimates each lineup's fight value, one lineup for the
 * local player and four for the opponent. Init must run first, because it creates onPosList, which
 * AddOnPosHero, CheckOnPostion and CheckSelf all read. ArraySelf and ArrayEnemy reset their result
 * fields and then fill them on a new thread. Callers see empty or partly filled lists until that
 * thread ends. A player opponent's value comes from getFightValueConsiderKaer, which adds up table
 * lookups for star, rp tier, equipment, skills, yellow points, zhuanShu and the Kaer data in
 * TTDetailHandler.repData. Its Kaer part scales by prop totals that InitHeroPropPreset reads from
 * GetHeroExtroProp.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Y4;

/// <summary>
/// 天梯item数据
/// </summary>
public class TTItemInfo
{
    /// <summary>
    /// Heroes already on position, as VoInstHero items, since CheckOnPostion and CheckSelf cast
    /// each item to that type. The field stays null until Init runs.
    /// </summary>
    public static ArrayList onPosList;

    /// <summary>
    /// Set to a new empty list by Init.
    /// </summary>
    public static ArrayList enemyOnPosList;

    /// <summary>
    /// Heroes that CheckSelf picks, at most three. Index n matches index n of prepareSelfPosList.
    /// </summary>
    public static ArrayList prepareSelfHeroList = new ArrayList();

    /// <summary>
    /// Position numbers (1 to 6) for prepareSelfHeroList, in the same order. No number appears
    /// twice, because CheckSelf only adds a number that is not yet in the list.
    /// </summary>
    public static ArrayList prepareSelfPosList = new ArrayList();
    /// <summary>
    /// Fight value of the prepared lineup. It stays 0 from ArraySelf until the CheckSelf thread
    /// sets it at its end.
    /// </summary>
    public static int prepareFight = 0;

    /// <summary>
    /// After AllotEnemy, this holds four teams of up to three heroes each, and enemyPosList and
    /// enemyFightList hold matching entries at the same index.
    /// </summary>
    public static List<ArrayList> enemyHeroList = new List<ArrayList>();
    public static List<ArrayList> enemyPosList = new List<ArrayList>();

    public static List<int> enemyFightList = new List<int>();

    /// <summary>
    /// Replaces both lists, so any heroes added earlier with AddOnPosHero are dropped.
    /// </summary>
    public static void Init()
    {
        TTItemInfo.onPosList = new ArrayList();
        TTItemInfo.enemyOnPosList = new ArrayList();
    }

    /// <summary>
    /// Appends without checking for duplicates, so a hero added twice appears twice.
    /// </summary>
    public static void AddOnPosHero(ArrayList heroList)
    {
        TTItemInfo.onPosList.AddRange(heroList);
    }

    /// <summary>
    /// Linear search by heroId that returns at the first match. Every item must be a VoInstHero,
    /// because a failed cast gives null and its heroId is then read.
    /// </summary>
    public static bool CheckOnPostion(string heroId)
    {
        for (int i = 0; i < TTItemInfo.onPosList.Count; i++)
        {
            VoInstHero voInstHero = TTItemInfo.onPosList[i] as VoInstHero;
            if (voInstHero.heroId == heroId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 安排自己的上部。
    /// </summary>
    public static void ArraySelf()
    {
        // The results are reset before the thread starts, so a reader never sees the previous
        // lineup mixed with the new one.
        TTItemInfo.prepareSelfHeroList = new ArrayList();
        TTItemInfo.prepareSelfPosList = new ArrayList();
        TTItemInfo.prepareFight = 0;
        // ArraySelf returns at once. The prepare fields are complete only after CheckSelf has run
        // to its end on this thread.
        System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(TTItemInfo.CheckSelf));
        thread.Start();
    }

    private static void CheckSelf()
    {
        // Makes a fresh VoInstHero from each entry in DataLogic.heroList, so the removals below do
        // not touch DataLogic.heroList.
        List<VoInstHero> list = new List<VoInstHero>();
        for (int i = 0; i < DataLogic.heroList.Count; i++)
        {
            VoInstHero voInstHero = new VoInstHero("0");
            DataLogic.setValueToObj(DataLogic.heroList[i], voInstHero);
            list.Add(voInstHero);
        }

        // Removes from the copy every hero that is already on position, so the prepared lineup
        // only uses free heroes. If Find gets no match it returns null, and Remove then changes
        // nothing.
        for (int j = 0; j < TTItemInfo.onPosList.Count; j++)
        {
            VoInstHero inst = TTItemInfo.onPosList[j] as VoInstHero;
            VoInstHero item = list.Find((VoInstHero vo) => { return vo.heroId == inst.heroId; });
            list.Remove(item);
        }

        // Takes at most the first three free heroes in DataLogic.heroList order. With 5 free
        // heroes k is 3, and with 2 it is 2.
        int k = (list.Count <= 3) ? list.Count : 3;
        for (int j = 0; j < k; j++)
        {
            TTItemInfo.prepareSelfHeroList.Add(list[j]);
            int[] array2 = null;
            // defaultPosition picks the order in which positions are tried. For 1 the order is 1
            // to 6, for 2 it starts at 3, and for 3 it starts at 5. The value must be 1, 2 or 3,
            // because array2 is read below.
            if (list[j].dictHero.defaultPosition == 1)
            {
                array2 = new int[]
                {
                        1,
                        2,
                        3,
                        4,
                        5,
                        6
                };
            }
            else if (list[j].dictHero.defaultPosition == 2)
            {
                array2 = new int[]
                {
                        3,
                        4,
                        5,
                        6,
                        1,
                        2
                };
            }
            else if (list[j].dictHero.defaultPosition == 3)
            {
                array2 = new int[]
                {
                        5,
                        6,
                        3,
                        4,
                        1,
                        2
                };
            }
            // Takes the first position in that order that no earlier hero holds. Example: two
            // heroes with defaultPosition 2 get 3 and 4, and a third with defaultPosition 1 gets
            // 1.
            for (int l = 0; l < array2.Length; l++)
            {
                if (TTItemInfo.prepareSelfPosList.IndexOf(array2[l]) == -1)
                {
                    TTItemInfo.prepareSelfPosList.Add(array2[l]);
                    break;
                }
            }
        }
        // The hero and position lists are passed together and must stay in the same order.
        TTItemInfo.prepareFight = HeroFightValueHandler.getFightValueByHerosConsiderKaer(TTItemInfo.prepareSelfHeroList, TTItemInfo.prepareSelfPosList);
    }

    /// <summary>
    /// 生成全部敌人
    /// </summary>
    public static void ArrayEnemy()
    {
        // As with ArraySelf, the enemy lists are complete only when AllotEnemy has finished on
        // this thread.
        System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(TTItemInfo.AllotEnemy));
        thread.Start();
    }

    /// <summary>
    /// 安排敌人算战力
    /// </summary>
    public static void AllotEnemy()
    {
        // pvpM.pvpHeroList is used up by the loop below. After one call its heroes have been moved
        // into enemyHeroList and removed from it.
        ArenaItemInfo pvpM = TTDetailHandler.pvpM;
        // Four empty teams are created on each call, together with matching position lists and
        // zero fight values.
        TTItemInfo.enemyHeroList = new List<ArrayList>
        {
            new ArrayList(),
            new ArrayList(),
            new ArrayList(),
            new ArrayList()
        };
        TTItemInfo.enemyPosList = new List<ArrayList>
        {
            new ArrayList(),
            new ArrayList(),
            new ArrayList(),
            new ArrayList()
        };
        TTItemInfo.enemyFightList = new List<int>
        {
            0,
            0,
            0,
            0
        };

        for (int i = 0; i < TTItemInfo.enemyHeroList.Count; i++)
        {
            // Each team takes up to three heroes from the front of pvpHeroList.
            int num = (pvpM.pvpHeroList.Count > 3) ? 3 : pvpM.pvpHeroList.Count;
            for (int j = 0; j < num; j++)
            {
                TTItemInfo.enemyHeroList[i].Add(pvpM.pvpHeroList[j]);
                // Positions follow the same defaultPosition orders as CheckSelf, but each team has
                // its own position list, so different teams can use the same numbers.
                DictHero dataById = DictManager.getDataById<DictHero>(pvpM.pvpHeroList[j].heroId);
                int[] array = null;
                if (dataById.defaultPosition == 1)
                {
                    array = new int[]
                    {
                        1,
                        2,
                        3,
                        4,
                        5,
                        6
                    };
                }
                else if (dataById.defaultPosition == 2)
                {
                    array = new int[]
                    {
                        3,
                        4,
                        5,
                        6,
                        1,
                        2
                    };
                }
                else if (dataById.defaultPosition == 3)
                {
                    array = new int[]
                    {
                        5,
                        6,
                        3,
                        4,
                        1,
                        2
                    };
                }
                for (int k = 0; k < array.Length; k++)
                {
                    if (TTItemInfo.enemyPosList[i].IndexOf(array[k]) == -1)
                    {
                        TTItemInfo.enemyPosList[i].Add(array[k]);
                        break;
                    }
                }
            }
            // Drops the heroes just used, so the next team starts at the next three. Example: 7
            // heroes give teams of 3, 3, 1 and 0. An empty team keeps a fight value of 0.
            pvpM.pvpHeroList.RemoveRange(0, num);

            int fight = 0;
            // For a player opponent, each hero is valued with its PlayerPVPHeroInfo from repData.
            // For a robot, only the hero and its position are used.
            if (!pvpM.isRobot)
            {
                for (int j = 0; j < TTItemInfo.enemyHeroList[i].Count; j++)
                {
                    // The lambda matches PlayerPVPHeroInfo by heroId. If it finds nothing it
                    // passes null, and getFightValueConsiderKaer then searches the same list
                    // again.
                    fight += TTItemInfo.getFightValueConsiderKaer(TTItemInfo.enemyHeroList[i][j] as InstHero, (int)TTItemInfo.enemyPosList[i][j], TTDetailHandler.repData.playerPVPHeroInfo.Find((PlayerPVPHeroInfo aa) => { return aa.heroId == (TTItemInfo.enemyHeroList[i][j] as InstHero).heroId; }));
                }
            }
            else
            {
                for (int k = 0; k < TTItemInfo.enemyHeroList[i].Count; k++)
                {
                    fight += HeroFightValueHandler.getFightValueRobort(TTItemInfo.enemyHeroList[i][k] as InstHero, (int)TTItemInfo.enemyPosList[i][k]);
                }
            }
            TTItemInfo.enemyFightList[i] = fight;
        }
    }

    /// <summary>
    /// 新加卡尔系统的战斗力计算
    /// </summary>
    public static int getFightValueConsiderKaer(InstHero hero, int postion, PlayerPVPHeroInfo pVPHeroInfo)
    {
        // The total is kept as a float and cut to an int only at the return.
        float num = 0f;
        // Fallback search in repData. If more than one entry matches, the last one is kept. A
        // match must exist, because pVPHeroInfo's fields are read below without a null check.
        if (pVPHeroInfo == null)
        {
            for (int i = 0; i < TTDetailHandler.repData.playerPVPHeroInfo.Count; i++)
            {
                if (hero.heroId == TTDetailHandler.repData.playerPVPHeroInfo[i].heroId)
                {
                    pVPHeroInfo = TTDetailHandler.repData.playerPVPHeroInfo[i];
                }
            }
        }
        DictStar dataById = DictManager.getDataById<DictStar>(hero.star);
        // The star's fightValue is multiplied by the hero level. Example: star fightValue 10 at
        // level 20 adds 200. The rp row's fightValue is then added once.
        num += dataById.fightValue * (float)int.Parse(hero.level);
        DictRp dataById2 = DictManager.getDataById<DictRp>(hero.rpId);
        num += dataById2.fightValue;
        // Goes through rp tiers 1 up to the hero's rpId. Earlier tiers count all their equipment
        // at full value. The current tier counts only pieces the hero has in instHeroEquip.
        for (int i = 1; i <= int.Parse(hero.rpId); i++)
        {
            ArrayList arrayList = null;
            if (i == int.Parse(hero.rpId))
            {
                arrayList = DictManager.findData<DictHeroEquip>(new string[]
                {
                    "heroId",
                    "rpId"
                }, new object[]
                {
                    hero.heroId,
                    i
                });
                for (int j = 0; j < arrayList.Count; j++)
                {
                    DictHeroEquip dictHeroEquip = arrayList[j] as DictHeroEquip;
                    DictEquip dataById3 = DictManager.getDataById<DictEquip>(dictHeroEquip.equipId + string.Empty);
                    // A piece of the current tier is counted only if instHeroEquip has it. Its
                    // level comes from the instEquipMagic entry whose equipId matches that piece's
                    // pid.
                    InstHeroEquip instHeroEquip = pVPHeroInfo.instHeroEquip.Find((InstHeroEquip aa) => { return aa.equipId == dictHeroEquip.id; });
                    if (instHeroEquip != null)
                    {
                        InstEquipMagic instEquipMagic = pVPHeroInfo.instEquipMagic.Find((InstEquipMagic aa) => { return aa.equipId == instHeroEquip.pid; });
                        if (instEquipMagic != null)
                        {
                            ArrayList arrayList2 = DictManager.findData<DictEquipLevelUp>(new string[]
                            {
                                "rpId",
                                "level"
                            }, new object[]
                            {
                                dictHeroEquip.rpId,
                                instEquipMagic.level
                            });
                            if (arrayList2.Count > 0)
                            {
                                DictEquipLevelUp dictEquipLevelUp = arrayList2[0] as DictEquipLevelUp;
                                // The level-up row adds a share on top of the base value. Example:
                                // fightvalue 100 with a level-up fightValue of 0.2 adds 120.
                                num += dataById3.fightvalue * (1f + dictEquipLevelUp.fightValue);
                            }
                            else
                            {
                                // The base value is used when no level-up row exists for this rp
                                // and level, or (below) when the piece has no instEquipMagic
                                // entry.
                                num += dataById3.fightvalue;
                            }
                        }
                        else
                        {
                            num += dataById3.fightvalue;
                        }
                    }
                }
            }
            else
            {
                // For tiers below the current one, each piece the hero table lists counts at its
                // base value, whether or not it is in instHeroEquip.
                arrayList = DictManager.findData<DictHeroEquip>(new string[]
                {
                    "heroId",
                    "rpId"
                }, new object[]
                {
                    hero.heroId,
                    i
                });
                for (int j = 0; j < arrayList.Count; j++)
                {
                    DictEquip dataById4 = DictManager.getDataById<DictEquip>((arrayList[j] as DictHeroEquip).equipId + string.Empty);
                    num += dataById4.fightvalue;
                }
            }
        }
        List<InstHeroSkill> instHeroSkill = pVPHeroInfo.instHeroSkill;
        if (instHeroSkill != null)
        {
            for (int j = 0; j < instHeroSkill.Count; j++)
            {
                // Each skill adds 15 per level. Example: skills at levels 3 and 5 add 120.
                num += int.Parse(instHeroSkill[j].level) * 15;
            }
        }
        // Only the first yellow point entry is used.
        InstYellowPoint instYellowPoint = null;
        if (pVPHeroInfo.instYellowPoint.Count > 0)
        {
            instYellowPoint = pVPHeroInfo.instYellowPoint[0];
        }
        if (instYellowPoint != null)
        {
            DictFightProp dataById5 = null;
            // Each of the three counts is multiplied by the fightValue of DictFightProp 15, 16 or
            // 17. The same ids are mapped to liliang, minjie and zhili in InitHeroPropPreset.
            if (float.Parse(instYellowPoint.liLiangNum) > 0f)
            {
                dataById5 = DictManager.getDataById<DictFightProp>(15 + string.Empty);
                num += int.Parse(instYellowPoint.liLiangNum) * dataById5.fightValue;
            }
            if (float.Parse(instYellowPoint.minJieNum) > 0f)
            {
                dataById5 = DictManager.getDataById<DictFightProp>(16 + string.Empty);
                num += int.Parse(instYellowPoint.minJieNum) * dataById5.fightValue;
            }
            if (float.Parse(instYellowPoint.zhiliNum) > 0f)
            {
                dataById5 = DictManager.getDataById<DictFightProp>(17 + string.Empty);
                num += int.Parse(instYellowPoint.zhiliNum) * dataById5.fightValue;
            }
        }
        if (int.Parse(pVPHeroInfo.zhuanShuLevel) > 0)
        {
            // Adds a share for each zhuanShu level from 1 to the current one, using the first
            // DictZhuanShuProp row for that zhuanShuId. Example: level 3 adds three rows.
            for (int i = 1; i <= int.Parse(pVPHeroInfo.zhuanShuLevel); i++)
            {
                DictZhuanShuProp dictZhuanShuProp = DictManager.findData<DictZhuanShuProp>(new string[]
                {
                    "zhuanShuId"
                }, new object[]
                {
                    i
                })[0] as DictZhuanShuProp;
                DictFightProp dataById6 = DictManager.getDataById<DictFightProp>(dictZhuanShuProp.propId + string.Empty);
                num += dictZhuanShuProp.fightValue * dataById6.fightValue;
            }
        }
        // The whole Kaer part depends on GlobalDataManager.player.level, not on the hero being
        // valued.
        if (int.Parse(GlobalDataManager.player.level) >= 2)
        {
            DictHero dataById7 = DictManager.getDataById<DictHero>(hero.heroId);
            // The hero's type picks a DictKaerElement through its first matching row.
            DictKaerElement dictKaerElement = DictManager.findData<DictKaerElement>(new string[]
            {
                "type"
            }, new object[]
            {
                dataById7.heroTypeId
            })[0] as DictKaerElement;
            // Only element entries with a position above 0 count. The levels of those whose typeId
            // matches the element's id are summed. Example: matching levels 2 and 3 look up the
            // DictElementfightvalue row for level 5.
            List<InstKaerElement> collection = TTDetailHandler.repData.instKaerElement.FindAll((InstKaerElement aa) => { return int.Parse(aa.position) > 0; });
            int num2 = 0;
            for (int j = 0; j < collection.Count; j++)
            {
                if (collection[j].typeId == dictKaerElement.id)
                {
                    num2 += int.Parse(collection[j].level);
                }
            }
            if (num2 > 0)
            {
                DictElementfightvalue dictElementfightvalue = DictManager.findData<DictElementfightvalue>(new string[]
                {
                    "level"
                }, new object[]
                {
                    num2
                })[0] as DictElementfightvalue;
                num += dictElementfightvalue.elementfightvalue;
            }
            // Uses the Kaer prop rows for the level of the first instKaer entry. Each row adds
            // fightValue times kaerfight.
            if (TTDetailHandler.repData.instKaer.Count > 0)
            {
                ArrayList arrayList3 = DictManager.findData<DictKaerProp>(new string[]
                {
                    "level"
                }, new object[]
                {
                    TTDetailHandler.repData.instKaer[0].nowLevel
                });
                // The preset is null only when GetHeroExtroProp returns null. In that case none of
                // the Kaer prop rows add anything.
                DataLogic.PropPreset propPreset = InitHeroPropPreset(hero, pVPHeroInfo);
                if (propPreset != null)
                {
                    for (int j = 0; j < arrayList3.Count; j++)
                    {
                        DictKaerProp dictKaerProp = arrayList3[j] as DictKaerProp;
                        if (dictKaerProp.propId == 15)
                        {
                            if (dictKaerProp.description == CharConfig.Instance.rate)
                            {
                                // Rows for ids 15, 16 and 17 are also multiplied by the matching
                                // preset value, and divided by 100 when description equals
                                // CharConfig.Instance.rate. Example: 2 × 5 × 40 / 100 adds 4.
                                num += dictKaerProp.fightValue * dictKaerProp.kaerfight * propPreset.liliang / 100f;
                            }
                            else
                            {
                                num += dictKaerProp.fightValue * dictKaerProp.kaerfight * propPreset.liliang;
                            }
                        }
                        else if (dictKaerProp.propId == 16)
                        {
                            if (dictKaerProp.description == CharConfig.Instance.rate)
                            {
                                num += dictKaerProp.fightValue * dictKaerProp.kaerfight * propPreset.minjie / 100f;
                            }
                            else
                            {
                                num += dictKaerProp.fightValue * dictKaerProp.kaerfight * propPreset.minjie;
                            }
                        }
                        else if (dictKaerProp.propId == 17)
                        {
                            if (dictKaerProp.description == CharConfig.Instance.rate)
                            {
                                num += dictKaerProp.fightValue * dictKaerProp.kaerfight * propPreset.zhili / 100f;
                            }
                            else
                            {
                                num += dictKaerProp.fightValue * dictKaerProp.kaerfight * propPreset.zhili;
                            }
                        }
                        else if (dictKaerProp.propId == 51)
                        {
                            // For id 51 the result is divided by 100 whatever its description is.
                            num += dictKaerProp.fightValue * dictKaerProp.kaerfight / 100f;
                        }
                        else if (dictKaerProp.description == CharConfig.Instance.rate)
                        {
                            num += dictKaerProp.fightValue * dictKaerProp.kaerfight / 100f;
                        }
                        else
                        {
                            num += dictKaerProp.fightValue * dictKaerProp.kaerfight;
                        }
                    }
                }
            }
            // Each Kaer equipment entry adds its base value (scopeId 2 row) if that row exists. It
            // also adds a row picked by position: scopeId 3 for positions 1 and 2, 26 for 3 and 4,
            // and 4 for any other position.
            for (int j = 0; j < TTDetailHandler.repData.instKaerEquip.Count; j++)
            {
                DictKaerEquip dataById8 = DictManager.getDataById<DictKaerEquip>(TTDetailHandler.repData.instKaerEquip[j].equipId);
                ArrayList arrayList4 = DictManager.findData<DictKaerEquipBaseProp>(new string[]
                {
                    "equipTypeId",
                    "rpId",
                    "scopeId"
                }, new object[]
                {
                    dataById8.equipTypeId,
                    TTDetailHandler.repData.instKaerEquip[j].rpId,
                    2
                });
                if (arrayList4.Count > 0)
                {
                    num += (arrayList4[0] as DictKaerEquipBaseProp).equipbasefight;
                }
                if (postion == 1 || postion == 2)
                {
                    ArrayList arrayList5 = DictManager.findData<DictKaerEquipProp>(new string[]
                    {
                        "equipTypeId",
                        "level",
                        "scopeId"
                    }, new object[]
                    {
                        dataById8.equipTypeId,
                        TTDetailHandler.repData.instKaerEquip[j].level,
                        3
                    });
                    if (arrayList5.Count > 0)
                    {
                        num += (arrayList5[0] as DictKaerEquipProp).equipfight;
                    }
                }
                else if (postion == 3 || postion == 4)
                {
                    ArrayList arrayList6 = DictManager.findData<DictKaerEquipProp>(new string[]
                    {
                        "equipTypeId",
                        "level",
                        "scopeId"
                    }, new object[]
                    {
                        dataById8.equipTypeId,
                        TTDetailHandler.repData.instKaerEquip[j].level,
                        26
                    });
                    if (arrayList6.Count > 0)
                    {
                        num += (arrayList6[0] as DictKaerEquipProp).equipfight;
                    }
                }
                else
                {
                    ArrayList arrayList7 = DictManager.findData<DictKaerEquipProp>(new string[]
                    {
                        "equipTypeId",
                        "level",
                        "scopeId"
                    }, new object[]
                    {
                        dataById8.equipTypeId,
                        TTDetailHandler.repData.instKaerEquip[j].level,
                        4
                    });
                    if (arrayList7.Count > 0)
                    {
                        num += (arrayList7[0] as DictKaerEquipProp).equipfight;
                    }
                }
            }
        }
        // The cast drops the fraction, so 123.9 returns 123.
        return (int)num;
    }

    /// <summary>
    /// Reads the propValue (not extroValue) of props 15, 16 and 17 into liliang, minjie and zhili.
    /// Props that are missing keep whatever a new PropPreset holds.
    /// </summary>
    public static DataLogic.PropPreset InitHeroPropPreset(InstHero instHero, PlayerPVPHeroInfo pVPHeroInfo)
    {
        List<VoProp> heroExtroProp = TTItemInfo.GetHeroExtroProp(instHero, pVPHeroInfo, 0);
        if (heroExtroProp == null)
        {
            return null;
        }
        DataLogic.PropPreset propPreset = new DataLogic.PropPreset();
        propPreset.heroId = instHero.heroId;
        for (int i = 0; i < heroExtroProp.Count; i++)
        {
            if (heroExtroProp[i].propId == 15 + string.Empty)
            {
                propPreset.liliang = heroExtroProp[i].propValue;
            }
            else if (heroExtroProp[i].propId == 16 + string.Empty)
            {
                propPreset.minjie = heroExtroProp[i].propValue;
            }
            else if (heroExtroProp[i].propId == 17 + string.Empty)
            {
                propPreset.zhili = heroExtroProp[i].propValue;
            }
        }
        return propPreset;
    }

    /// <summary>
    /// Starts from HeroSubPropLogic.GetHeroBaseProp. Skills, equipment, yellow points and zhuanShu
    /// then add to it through AddProp. When type is 0, props 15 to 17 are also spread into derived
    /// props. pVPHeroInfo must not be null, because its lists are read directly.
    /// </summary>
    public static List<VoProp> GetHeroExtroProp(InstHero instHero, PlayerPVPHeroInfo pVPHeroInfo, int type = 0)
    {
        if (instHero == null)
        {
            return null;
        }
        DictHero dataById = DictManager.getDataById<DictHero>(instHero.heroId);
        List<VoProp> heroBaseProp = HeroSubPropLogic.GetHeroBaseProp(instHero, 0);
        List<InstHeroSkill> instHeroSkill = pVPHeroInfo.instHeroSkill;
        for (int i = 0; i < instHeroSkill.Count; i++)
        {
            // Only skills above level 0 count, and only their growth rows with skillEffectTypeId
            // 21. Example: hurtValue 10, hurtGrowUpValue 2 at level 4 adds 18.
            if (instHeroSkill[i] != null && int.Parse(instHeroSkill[i].level) > 0)
            {
                ArrayList arrayList = DictManager.findData<DictSkillGrowUp>(new string[]
                {
                    "skillId",
                    "skillEffectTypeId"
                }, new object[]
                {
                    instHeroSkill[i].skillId,
                    21
                });
                foreach (DictSkillGrowUp dictSkillGrowUp in arrayList)
                {
                    AddProp(dictSkillGrowUp.effectPropId + string.Empty, 0f, dictSkillGrowUp.hurtValue + dictSkillGrowUp.hurtGrowUpValue * int.Parse(instHeroSkill[i].level), heroBaseProp);
                }
            }
        }
        ArrayList arrayList2 = DictManager.findData<DictHeroEquip>(new string[]
        {
            "heroId"
        }, new object[]
        {
            instHero.heroId
        });
        // Equipment from rp tiers below the hero's rpId always adds its full prop values.
        // Current-tier pieces add only if equipped, and are scaled by the level-up row when one
        // exists. Higher tiers add nothing.
        foreach (DictHeroEquip dictHeroEquip in arrayList2)
        {
            if (dictHeroEquip.rpId < int.Parse(instHero.rpId))
            {
                ArrayList arrayList3 = DictManager.findData<DictEquipProp>(new string[]
                {
                    "equipId"
                }, new object[]
                {
                    dictHeroEquip.equipId
                });
                for (int i = 0; i < arrayList3.Count; i++)
                {
                    DictEquipProp dictEquipProp = arrayList3[i] as DictEquipProp;
                    AddProp(dictEquipProp.propId + string.Empty, 0f, dictEquipProp.fightValue, heroBaseProp);
                }
            }
            else if (dictHeroEquip.rpId == int.Parse(instHero.rpId))
            {
                InstHeroEquip instHeroEquip = pVPHeroInfo.instHeroEquip.Find((InstHeroEquip aa) => { return aa.equipId == dictHeroEquip.id; });
                if (instHeroEquip != null)
                {
                    InstEquipMagic instEquipMagic = pVPHeroInfo.instEquipMagic.Find((InstEquipMagic aa) => { return aa.equipId == instHeroEquip.pid; });
                    ArrayList arrayList3 = DictManager.findData<DictEquipProp>(new string[]
                    {
                        "equipId"
                    }, new object[]
                    {
                        dictHeroEquip.equipId
                    });
                    for (int i = 0; i < arrayList3.Count; i++)
                    {
                        DictEquipProp dictEquipProp = arrayList3[i] as DictEquipProp;
                        if (instEquipMagic != null)
                        {
                            ArrayList arrayList4 = DictManager.findData<DictEquipLevelUp>(new string[]
                            {
                                "rpId",
                                "level"
                            }, new object[]
                            {
                                dictHeroEquip.rpId,
                                instEquipMagic.level
                            });
                            if (arrayList4.Count > 0)
                            {
                                DictEquipLevelUp dictEquipLevelUp = arrayList4[0] as DictEquipLevelUp;
                                // As in getFightValueConsiderKaer, a level-up fightValue of 0.2
                                // turns a prop value of 50 into 60.
                                AddProp(dictEquipProp.propId + string.Empty, 0f, dictEquipProp.fightValue * (1f + dictEquipLevelUp.fightValue), heroBaseProp);
                            }
                            else
                            {
                                AddProp(dictEquipProp.propId + string.Empty, 0f, dictEquipProp.fightValue, heroBaseProp);
                            }
                        }
                        else
                        {
                            AddProp(dictEquipProp.propId + string.Empty, 0f, dictEquipProp.fightValue, heroBaseProp);
                        }
                    }
                }
            }
        }
        InstYellowPoint instYellowPoint = null;
        if (pVPHeroInfo.instYellowPoint.Count > 0)
        {
            instYellowPoint = pVPHeroInfo.instYellowPoint[0];
        }
        if (instYellowPoint != null)
        {
            if (float.Parse(instYellowPoint.liLiangNum) > 0f)
            {
                // Yellow point counts are added to the extroValue of props 15, 16 and 17.
                AddProp(15 + string.Empty, 0f, float.Parse(instYellowPoint.liLiangNum), heroBaseProp);
            }
            if (float.Parse(instYellowPoint.minJieNum) > 0f)
            {
                AddProp(16 + string.Empty, 0f, float.Parse(instYellowPoint.minJieNum), heroBaseProp);
            }
            if (float.Parse(instYellowPoint.zhiliNum) > 0f)
            {
                AddProp(17 + string.Empty, 0f, float.Parse(instYellowPoint.zhiliNum), heroBaseProp);
            }
        }
        if (int.Parse(pVPHeroInfo.zhuanShuLevel) > 0)
        {
            DictZhuanShu dictZhuanShu = DictManager.findData<DictZhuanShu>(new string[]
            {
                "level",
                "heroId"
            }, new object[]
            {
                pVPHeroInfo.zhuanShuLevel,
                instHero.heroId
            })[0] as DictZhuanShu;
            // Each zhuanShu level from 1 to the current one adds its first DictZhuanShuProp row to
            // that row's prop.
            for (int i = 1; i <= int.Parse(pVPHeroInfo.zhuanShuLevel); i++)
            {
                DictZhuanShuProp dictZhuanShuProp = DictManager.findData<DictZhuanShuProp>(new string[]
                {
                    "zhuanShuId"
                }, new object[]
                {
                    i
                })[0] as DictZhuanShuProp;
                AddProp(dictZhuanShuProp.propId + string.Empty, 0f, dictZhuanShuProp.fightValue, heroBaseProp);
            }
        }
        if (type == 0)
        {
            // The loop re-reads Count, so props appended below are also visited. Their ids (1, 3
            // to 7) are not 15 to 17, so they are skipped.
            for (int i = 0; i < heroBaseProp.Count; i++)
            {
                VoProp voProp = heroBaseProp[i];
                if (voProp.propId == 15 + string.Empty || voProp.propId == 16 + string.Empty || voProp.propId == 17 + string.Empty)
                {
                    // propTypeId is the prop id minus 14, so 15, 16 and 17 map to 1, 2 and 3. The
                    // first row for the hero's type is used.
                    DictBaserProp dictBaserProp = DictManager.findData<DictBaserProp>(new string[]
                    {
                        "heroAndNpcTypeId",
                        "propTypeId"
                    }, new object[]
                    {
                        dataById.heroTypeId,
                        int.Parse(voProp.propId) - 14
                    })[0] as DictBaserProp;
                    if (dictBaserProp.blood > 0f)
                    {
                        // Each positive coefficient is multiplied by the extra amount of the
                        // source prop. Example: blood 5 with extroValue 20 adds 100 to prop 1.
                        AddProp(1 + string.Empty, 0f, dictBaserProp.blood * voProp.extroValue, heroBaseProp);
                    }
                    if (dictBaserProp.outerHurt > 0f)
                    {
                        AddProp(3 + string.Empty, 0f, dictBaserProp.outerHurt * voProp.extroValue, heroBaseProp);
                    }
                    if (dictBaserProp.interHurt > 0f)
                    {
                        AddProp(4 + string.Empty, 0f, dictBaserProp.interHurt * voProp.extroValue, heroBaseProp);
                    }
                    if (dictBaserProp.outerDefense > 0f)
                    {
                        AddProp(5 + string.Empty, 0f, dictBaserProp.outerDefense * voProp.extroValue, heroBaseProp);
                    }
                    if (dictBaserProp.boolReply > 0f)
                    {
                        AddProp(7 + string.Empty, 0f, dictBaserProp.boolReply * voProp.extroValue, heroBaseProp);
                    }
                    if (dictBaserProp.interDefense > 0f)
                    {
                        // Unlike the others, interDefense goes into the propValue of prop 6, not
                        // its extroValue.
                        AddProp(6 + string.Empty, dictBaserProp.interDefense * voProp.extroValue, 0f, heroBaseProp);
                    }
                }
            }
        }
        return heroBaseProp;
    }
    /// <summary>
    /// Adds value and extroValue to every entry whose propId equals id, so duplicate entries all
    /// grow. If none matches, it appends a new VoProp named from the DictFightProp row for id.
    /// </summary>
    private static void AddProp(string id, float value, float extroValue, List<VoProp> needList)
    {
        bool flag = false;
        foreach (VoProp vp in needList)
        {
            if (id == vp.propId + string.Empty)
            {
                flag = true;
                vp.propValue += value;
                vp.extroValue += extroValue;
            }
        }
        if (!flag)
        {
            DictFightProp dataById = DictManager.getDataById<DictFightProp>(id);
            VoProp propData = new VoProp();
            propData.propId = id;
            propData.propName = dataById.name;
            propData.propValue = value;
            propData.extroValue = extroValue;
            needList.Add(propData);
        }
    }
}
