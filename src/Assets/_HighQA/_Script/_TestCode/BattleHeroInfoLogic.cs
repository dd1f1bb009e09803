/*
 * Builds a BattleHeroVo of battle stats for one hero in one of three ways, and keeps no state
 * between calls. readplayerHeroInfo copies the identity fields and then sums ready-made property
 * values, picking the target field by each entry's numeric property id. readHeroInfo and
 * readBloodHeroInfo compute stats instead. They look up a star row and an rp row for the hero and
 * turn the level into three attribute values. Each base-property row for the hero type then scales
 * one of those values into blood, hurt and defense. The last two methods differ only in their
 * input record and in where they read the level.
 */
using System.Collections;
using System.Collections.Generic;
using Y4;

public class BattleHeroInfoLogic
{

    /// <summary>
    /// Every stat field starts at the default of a new BattleHeroVo and only grows through +=. If
    /// several entries share a propId, they add together: two entries with id 15 and values 3 and 4
    /// give power 7.
    /// </summary>
    public static BattleHeroVo readplayerHeroInfo(InstHero instHero, Dictionary<string, VoProp> proList)
    {
        BattleHeroVo tmpHeroVo = new BattleHeroVo();

        DictHero hero = DictManager.getDataById<DictHero>(instHero.heroId);

        int level = int.Parse(instHero.level);
        int rpId = int.Parse(instHero.rpId);

        int star = int.Parse(instHero.star);

        tmpHeroVo.type = 0;
        tmpHeroVo.id = instHero.heroId;
        tmpHeroVo.rpId = int.Parse(instHero.rpId);
        tmpHeroVo.star = int.Parse(instHero.star);
        tmpHeroVo.image = hero.image;
        // Stored positions are shifted down by one, so position "3" becomes positionId 2.
        tmpHeroVo.positionId = int.Parse(instHero.position) - 1;
        tmpHeroVo.level = level;
        tmpHeroVo.sex = hero.sex;
        tmpHeroVo.npcTypeId = hero.heroTypeId;
        tmpHeroVo.zhongZuId = hero.zhongZuId;


        // Only the dictionary values are read and the keys are ignored. Because every case adds,
        // the order of entries does not change the result. Ids with no matching case fall to
        // default and are dropped.
        foreach (var item in proList.Values)
        {
            switch (int.Parse(item.propId))
            {
                //力量
                case 15:
                    tmpHeroVo.power += item.propValue;
                    break;

                case 16:
                    tmpHeroVo.agile += item.propValue;
                    break;

                case 17:
                    tmpHeroVo.intellect += item.propValue;
                    break;

                case 1:
                    tmpHeroVo.blood += item.propValue;
                    break;

                case 9:
                    tmpHeroVo.speed += item.propValue;

                    break;

                case 18:
                    tmpHeroVo.dodge += item.propValue;
                    break;

                case 3:
                    tmpHeroVo.outerHurt += item.propValue;
                    break;

                case 5:
                    tmpHeroVo.outerDefense += item.propValue;
                    break;

                case 4:
                    tmpHeroVo.interHurt += item.propValue;
                    break;

                case 6:
                    tmpHeroVo.interDefense += item.propValue;
                    break;

                // From here on each value is cast to int before it is added, so any fractional
                // part is dropped per entry. For example, two entries of 1.6 add 2, not 3.2.
                case 10:
                    tmpHeroVo.physicsCrit += (int)item.propValue;
                    break;

                case 11:
                    tmpHeroVo.innerCrit += (int)item.propValue;
                    break;

                case 7:
                    tmpHeroVo.boolReply += (int)item.propValue;
                    break;

                case 8:
                    tmpHeroVo.internalReply += (int)item.propValue;
                    break;

                case 12:
                    tmpHeroVo.vampire += (int)item.propValue;
                    break;

                case 13:
                    tmpHeroVo.cure += (int)item.propValue;
                    break;
                //外伤减免
                case 21:
                    tmpHeroVo.outhurtreduce += (int)item.propValue;
                    break;

                //外伤增加
                case 22:
                    tmpHeroVo.outhurtincrease += (int)item.propValue;
                    break;

                //内伤减免
                case 23:
                    tmpHeroVo.innerhurtreduce += (int)item.propValue;
                    break;

                //内伤增加
                case 24:
                    tmpHeroVo.innerhurtincrease += (int)item.propValue;
                    break;

                //内伤抵抗
                case 25:
                    tmpHeroVo.injuryResilience += (int)item.propValue;
                    break;
                //杀死回内伤
                case 20:
                    tmpHeroVo.killinternal += (int)item.propValue;
                    break;
                // Id 19 raises the main skill level and does not touch any combat stat.
                case 19:
                    tmpHeroVo.mainskillLevel += (int)item.propValue;
                    break;
                default:
                    break;
            }
        }
        return tmpHeroVo;
    }

    /// <summary>
    /// 初始化玩家的英雄
    /// </summary>
    /// <param name="instHero"></param>
    public static BattleHeroVo readHeroInfo(InstHero instHero)
    {

        // The level, rpId and star strings from the instance record select the dictionary rows
        // below, and the level also multiplies the growth rates.
        DictHero hero = DictManager.getDataById<DictHero>(instHero.heroId);

        int level = int.Parse(instHero.level);
        int rpId = int.Parse(instHero.rpId);

        int star = int.Parse(instHero.star);

        BattleHeroVo tmpHeroVo = new BattleHeroVo();


        tmpHeroVo.type = 0;
        tmpHeroVo.id = instHero.heroId;
        tmpHeroVo.rpId = int.Parse(instHero.rpId);
        tmpHeroVo.star = int.Parse(instHero.star);
        tmpHeroVo.image = hero.image;
        tmpHeroVo.positionId = int.Parse(instHero.position) - 1;
        tmpHeroVo.level = level;
        tmpHeroVo.sex = hero.sex;

        // Every step from here down reads rows tied to this hero's dictionary id and type.
        if (hero != null)
        {

            tmpHeroVo.npcTypeId = hero.heroTypeId;
            tmpHeroVo.zhongZuId = hero.zhongZuId;
            // The skill level used in fights is simply the hero's level.
            tmpHeroVo.fightNpcSkillLevel = int.Parse(instHero.level);
            // findData matches the field names against the values position by position, and the
            // first match is used. The star row gives per-level growth rates. The rp row found
            // next gives flat additions and the speed.
            DictHeroStar dhs = DictManager.findData<DictHeroStar>(new string[] { "heroId", "starId" }, new object[] { hero.id, star })[0] as DictHeroStar;

            DictHeroRpProp dhrp = DictManager.findData<DictHeroRpProp>(new string[] { "heroId", "rpId" }, new object[] { hero.id, rpId })[0] as DictHeroRpProp;

            //力量
            float powerProp = level * dhs.powerGrowUp + dhrp.powerRatio;

            //敏捷
            float agileProp = level * dhs.agileGrowUp + dhrp.agileRatio;

            //智力
            float intellectProp = level * dhs.wisdomGrowUp + dhrp.wisdomRatio;

            //速度
            tmpHeroVo.speed = dhrp.speed;

            //查出基础属性表对应的内容
            ArrayList baserPropList = DictManager.findData<DictBaserProp>(new string[] { "heroAndNpcTypeId" }, new string[] { hero.heroTypeId + "" });

            // Each attribute is level times its growth rate plus the rp ratio. For example, level
            // 10, powerGrowUp 2.5 and powerRatio 5 give powerProp 30. Each base row for the hero
            // type multiplies one attribute, chosen by propTypeId: 1 is power, 2 is agile, 3 is
            // intellect. A row of type 1 with blood 10 therefore adds 300 blood. Rows of other
            // types add nothing. Several rows add up, so a type can draw its stats from more than
            // one attribute.
            foreach (DictBaserProp item in baserPropList)
            {
                if (item.propTypeId == 1)
                {
                    tmpHeroVo.blood += powerProp * item.blood;

                    tmpHeroVo.outerHurt += powerProp * item.outerHurt;

                    tmpHeroVo.interHurt += powerProp * item.interHurt;

                    tmpHeroVo.outerDefense += powerProp * item.outerDefense;

                    tmpHeroVo.interDefense += powerProp * item.interDefense;
                }
                else if (item.propTypeId == 2)
                {
                    tmpHeroVo.blood += agileProp * item.blood;

                    tmpHeroVo.outerHurt += agileProp * item.outerHurt;

                    tmpHeroVo.interHurt += agileProp * item.interHurt;

                    tmpHeroVo.outerDefense += agileProp * item.outerDefense;

                    tmpHeroVo.interDefense += agileProp * item.interDefense;
                }
                else if (item.propTypeId == 3)
                {
                    tmpHeroVo.blood += intellectProp * item.blood;

                    tmpHeroVo.outerHurt += intellectProp * item.outerHurt;

                    tmpHeroVo.interHurt += intellectProp * item.interHurt;

                    tmpHeroVo.outerDefense += intellectProp * item.outerDefense;

                    tmpHeroVo.interDefense += intellectProp * item.interDefense;
                }
            }
        }

        return tmpHeroVo;
    }



    /// <summary>
    /// The stat formula is the same as in readHeroInfo, but the level comes from heroLevel on a
    /// blood PVP attribute record. Any change to the formula has to be made in both methods to keep
    /// the two paths equal.
    /// </summary>
    public static BattleHeroVo readBloodHeroInfo(Y4.InstBloodPVPAttr instHero)
    {

        DictHero hero = DictManager.getDataById<DictHero>(instHero.heroId);

        int level = int.Parse(instHero.heroLevel);
        int rpId = int.Parse(instHero.rpId);

        int star = int.Parse(instHero.star);

        BattleHeroVo tmpHeroVo = new BattleHeroVo();


        tmpHeroVo.type = 0;
        tmpHeroVo.id = instHero.heroId;
        tmpHeroVo.rpId = int.Parse(instHero.rpId);
        tmpHeroVo.star = int.Parse(instHero.star);
        tmpHeroVo.image = hero.image;
        tmpHeroVo.positionId = int.Parse(instHero.position) - 1;
        tmpHeroVo.level = level;
        tmpHeroVo.sex = hero.sex;

        if (hero != null)
        {

            tmpHeroVo.npcTypeId = hero.heroTypeId;
            tmpHeroVo.zhongZuId = hero.zhongZuId;
            // As in readHeroInfo, the fight skill level follows the hero level.
            tmpHeroVo.fightNpcSkillLevel = int.Parse(instHero.heroLevel);
            // The lookups are the same as in readHeroInfo: the first matching star row and rp row
            // for this hero.
            DictHeroStar dhs = DictManager.findData<DictHeroStar>(new string[] { "heroId", "starId" }, new object[] { hero.id, star })[0] as DictHeroStar;

            DictHeroRpProp dhrp = DictManager.findData<DictHeroRpProp>(new string[] { "heroId", "rpId" }, new object[] { hero.id, rpId })[0] as DictHeroRpProp;

            //力量
            float powerProp = level * dhs.powerGrowUp + dhrp.powerRatio;

            //敏捷
            float agileProp = level * dhs.agileGrowUp + dhrp.agileRatio;

            //智力
            float intellectProp = level * dhs.wisdomGrowUp + dhrp.wisdomRatio;

            //速度
            tmpHeroVo.speed = dhrp.speed;

            //查出基础属性表对应的内容
            ArrayList baserPropList = DictManager.findData<DictBaserProp>(new string[] { "heroAndNpcTypeId" }, new string[] { hero.heroTypeId + "" });

            // The same accumulation runs here, with propTypeId choosing power, agile or intellect
            // as the multiplier.
            foreach (DictBaserProp item in baserPropList)
            {
                if (item.propTypeId == 1)
                {
                    tmpHeroVo.blood += powerProp * item.blood;

                    tmpHeroVo.outerHurt += powerProp * item.outerHurt;

                    tmpHeroVo.interHurt += powerProp * item.interHurt;

                    tmpHeroVo.outerDefense += powerProp * item.outerDefense;

                    tmpHeroVo.interDefense += powerProp * item.interDefense;
                }
                else if (item.propTypeId == 2)
                {
                    tmpHeroVo.blood += agileProp * item.blood;

                    tmpHeroVo.outerHurt += agileProp * item.outerHurt;

                    tmpHeroVo.interHurt += agileProp * item.interHurt;

                    tmpHeroVo.outerDefense += agileProp * item.outerDefense;

                    tmpHeroVo.interDefense += agileProp * item.interDefense;
                }
                else if (item.propTypeId == 3)
                {
                    tmpHeroVo.blood += intellectProp * item.blood;

                    tmpHeroVo.outerHurt += intellectProp * item.outerHurt;

                    tmpHeroVo.interHurt += intellectProp * item.interHurt;

                    tmpHeroVo.outerDefense += intellectProp * item.outerDefense;

                    tmpHeroVo.interDefense += intellectProp * item.interDefense;
                }
            }
        }
        return tmpHeroVo;
    }
}
