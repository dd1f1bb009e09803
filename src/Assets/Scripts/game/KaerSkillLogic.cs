/*
 * Static helpers that apply a Kaer skill's effect to a list of battle heroes: damage scaled down
 * by defense, mana drain, buff and debuff entries, and counters for stun, frostbite, silence and
 * bleeding. attack reads defense-related buffs through getAddBufValue and shrinks damage through
 * getDefense before writing hero state. The public static flags and counters hold battle state
 * shared across the game; the methods shown here read only battle and speed from them. getMoveTime
 * and checkIsOver are independent helpers.
 */
using UnityEngine;
using System.Collections.Generic;
using Y4;

/*
 * 卡儿技能相关逻辑
 * */
public class KaerSkillLogic : MonoBehaviour
{
	public static bool isOver = false;

	//是否重新开始
	public static bool isFinish = false;

	//使用的技能数量
	public static int usingSkillNum = 0;

	//场景id
	public static int sceneId;

    //是否使用卡儿技能
    public static bool isUseKareSkill = false;

    //暂停标记
    public static bool isPause = false;

    //正在播放卡儿技能
    public static bool isPlayingKareSkill = false;

    //总杀敌数
    public static int totatlKillCount = 0;

	//战场句柄
	public static BattleHandler battle = null;

	//走路速度
	private static float speed = 10f;

    /// <summary>
    /// 卡儿技能对某人物的攻击
    /// </summary>
    /// <param name="dictKaerSkill">卡儿技能数据</param>
    /// <param name="targetlist">被攻击的人物</param>
    public static void attack(DictKaerSkill dictKaerSkill, List<BattleHeroHandler> targetlist, DictKaerSkillGrowUp grop, bool isEnemy)
    {
        //找出场景中的battle
        BattleHandler battle = GameObject.Find("battle").GetComponent<BattleHandler>();

        //如果被攻击列表人数大于0
        if (null != targetlist && targetlist.Count > 0)
        {
            foreach (BattleHeroHandler h in targetlist)
            {
                if (null == h)
                {
                    return;
                }
                // Dead targets have their markNum cleared and receive no effect.
                if (h.HeroInfo.isDead)
                {
                    h.markNum.Clear();
                    continue;
                }
                #region 卡儿技能效果类型 1: hp, 2: mp, 3: 加buff, 4:减buff, 8:加怒, 7:眩晕, 6:冻伤, 9:沉默 , 18: 去除Buff
                if (grop.skillEffectTypeId == 1)
                {//加减血，加减蓝
                    float showValue = 0;
                    // Damage is the skill value divided by the defense factor, with internal
                    // defense (4) or external defense (3) raised by any active buffs on prop 6 or
                    // 5.
                    if (grop.callPropIdId == 4) //跟内防有关
                    {
                        float defense = getDefense(h.HeroInfo.interDefense + getAddBufValue(6, h.buffs));

                        showValue = BattleKaerHander.GetKaerSkillDescript(grop, isEnemy) / defense;

                    }
                    else if (grop.callPropIdId == 3) //跟外防有关
                    {
                        float defense = getDefense(h.HeroInfo.outerDefense + getAddBufValue(5, h.buffs));

                        showValue = BattleKaerHander.GetKaerSkillDescript(grop, isEnemy) / defense;
                    }
                    else if (grop.effectPropId == 2)
                    {
                        int spitMp = (int)BattleKaerHander.GetKaerSkillDescript(grop, isEnemy);

                        //显示扣血情况
                        h.showMpText(-spitMp);

                        h.power -= spitMp;

                        if (h.power < 0)
                        {
                            h.power = 0;
                        }
                    }

                    if (showValue > 0)
                    {
                        // Taking damage also raises power in proportion to the share of max blood
                        // lost: 50 damage on 1000 blood adds 50 power.
                        h.power += (int)(showValue / h.HeroInfo.blood * 1000);
                        h.NowBlood -= showValue;
                        h.setHit(-(int)showValue);
                        h.hitHp = -(int)showValue;
                        h.nowPlay = "Hurt";
                    }

                }
                else if (grop.skillEffectTypeId == 3 || grop.skillEffectTypeId == 21)
                {//加buff
                    bool isIn = false;
                    // An existing buff with the same type and prop is refreshed in place,
                    // replacing both duration and value instead of stacking. Every matching entry
                    // is updated because the loop does not stop at the first match.
                    foreach (BattleBuffVo bb in h.buffs)
                    {
                        if (bb.type == grop.skillEffectTypeId && bb.prop == grop.effectPropId)
                        {
                            bb.num = grop.times + 1;
                            bb.value = BattleKaerHander.GetKaerSkillDescript(grop, isEnemy);
                            isIn = true;
                        }
                    }
                    if (!isIn)
                    {
                        BattleBuffVo bbvo = new BattleBuffVo();
                        bbvo.type = grop.skillEffectTypeId;
                        bbvo.prop = grop.effectPropId;
                        bbvo.num = grop.times + 1;
                        bbvo.value = BattleKaerHander.GetKaerSkillDescript(grop, isEnemy);
                        h.buffs.Add(bbvo);
                    }

                    // Only this branch resets hitHp, so the other non-damage branches show
                    // whatever hitHp the hero already held.
                    h.hitHp = 0;
                    h.nowPlay = "Idle1";
                }
                else if (grop.skillEffectTypeId == 4)
                {//减buff
                    bool isIn = false;
                    foreach (BattleBuffVo bb in h.buffs)
                    {
                        if (bb.type == grop.skillEffectTypeId && bb.prop == grop.effectPropId)
                        {
                            bb.num = grop.times + 1;
                            bb.value = -BattleKaerHander.GetKaerSkillDescript(grop, isEnemy);
                            isIn = true;
                        }
                    }
                    if (!isIn)
                    {
                        BattleBuffVo bbvo = new BattleBuffVo();
                        bbvo.type = grop.skillEffectTypeId;
                        bbvo.prop = grop.effectPropId;
                        bbvo.num = grop.times + 1;
                        // Debuffs are stored with a negated value, so getAddBufValue subtracts
                        // them when it sums a prop.
                        bbvo.value = -BattleKaerHander.GetKaerSkillDescript(grop, isEnemy);
                        h.buffs.Add(bbvo);
                    }
                }
                else if (grop.skillEffectTypeId == 7)
                {//7:眩晕
                    // Stun rounds add up across hits, whereas frostbite, silence and bleeding
                    // below overwrite their round counts.
                    h.dizzyRound += grop.times;
                    if (!h.isDead)
                    {
                        h.SendMessage("addUIbuffText", "xuanyun");
                    }
                }
                else if (grop.skillEffectTypeId == 6)
                {//6:冻伤
                    if (!h.isDead)
                    {
                        h.SendMessage("addUIbuffText", "bingdong");
                    }
                    h.lnjuredRound = grop.times;
                }
                else if (grop.skillEffectTypeId == 9)
                {//9:沉默
                    h.SendMessage("addUIbuffText", "chenmo");
                    h.silenceRound = grop.times;
                }
                else if (grop.skillEffectTypeId == 17)
                {//17:流血
                    h.bleedingHp = (int)BattleKaerHander.GetKaerSkillDescript(grop, isEnemy);
                    h.bleedingRound = grop.times;
                    h.SendMessage("addUIbuffText", "liuxie");
                }
                #endregion
                //显示扣血情况
                h.showHpText(h.hitHp);
                // This checks h.isDead, not the HeroInfo.isDead flag tested at the top of the
                // loop.
                if (h.isDead)
                {
                    battle.kaerKillReward();
                }
            }
        }
    }

    //获得闪避率
    private static float getDefense(float defense)
    {
        // The result is the divisor applied to damage. Unity's Mathf.Sign returns 1 for 0, so the
        // slope is 0.003 per point up to defense 100 and 0.005 above it. For example, 0 gives 1,
        // 100 gives 1.3 and 200 gives 2.0.
        return 1f + (2f * Mathf.Sign(defense) - 0.5f * Mathf.Sign(100 - defense)) * 0.0005f * (Mathf.Sign(defense) + 3f) * defense;
    }

    /**返回加上buff对应的伤害力**/
    public static float getAddBufValue(int propType, List<BattleBuffVo> buffss)
    {
        // Sums the value of every buff on the given prop that still has rounds left (num > 0). An
        // empty list returns 0.
        float v = 0;
        foreach (BattleBuffVo bb in buffss)
        {
            if (bb.prop == propType)
            {
                if (bb.num > 0)
                {
                    v += bb.value;
                }
            }
        }
        return v;
    }
	
	//求走路的时间
	public static float getMoveTime(Vector3 myPosition, Vector3 targetPosition) {
		float dx = Mathf.Abs(myPosition.x - targetPosition.x);
		float dy = Mathf.Abs(myPosition.y - targetPosition.y);
		// Distance uses only x and y, divided by the fixed speed of 10; from (0,0) to (30,40) the
		// result is 50 / 10 = 5.
		return Mathf.Sqrt(Mathf.Pow(dx, 2) + Mathf.Pow(dy, 2)) / speed;
	}

	//检查战场是否结战斗
	public static void checkIsOver() {
		// This does nothing until the static battle field has been assigned.
		if (battle != null) {
			battle.checkIsOver();
		}
	}
}
