/*
 * Computes battle positions and picks attack targets for two teams laid out on small grids. The
 * coordinate tables are indexed by team (0 or 1) and slot (0 to 5). getAttackMoveToPosition reads
 * them to find where an attacker should move, given targets it already has. getAttackTarget turns
 * a candidate list into targets using a numeric rule code. Slot ids split into a rank (positionId
 * / LIN_NUM) and a lane (positionId % LIN_NUM). getAttackTarget sorts the caller's list in place,
 * and rules 15, 29 and 30 remove items from it, so callers see those changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

public class PositionHandler
{
    /// <summary>
    /// Divisor that splits a slot id into rank and lane: positionId 5 gives rank 2 and lane 1. The
    /// loops over i &lt; 3 in getAttackTarget only recognise ranks 0 to 2, which are slots 0 to 5,
    /// matching the six columns of positions.
    /// </summary>
    public const int LIN_NUM = 2;

    /// <summary>
    /// Read as playNearOffset[nowSceneId, 0], so nowSceneId must be 0 or 1 or the lookup throws
    /// IndexOutOfRangeException.
    /// </summary>
    public readonly static Vector3[,] playNearOffset = new Vector3[2, 3]{
        { new Vector3(1f, 0, 0), new Vector3(1f, 0, 0),  new Vector3(1f, 0, 0)  },
        { new Vector3(1f, 0, 0), new Vector3(0, 0, 1f),  new Vector3(0f, 0, 0)  }
    };

    /// <summary>
    /// positions[team, slot] gives world coordinates. Team 0 sits on negative x and team 1 on
    /// positive x. z alternates +1 and -1 by slot, and |x| grows by one every two slots, so
    /// positions[1, 3] is (2, 0, -1). Team and slot values from heroes are used directly as
    /// indices, so they must stay in 0..1 and 0..5.
    /// </summary>
    public static Vector3[,] positions = new Vector3[2, 6]{
            {new Vector3(-1f, 0, 1), new Vector3(-1, 0f, -1) ,new Vector3(-2f, 0, 1), new Vector3(-2f, 0, -1),new Vector3(-3f, 0, 1), new Vector3(-3, 0f, -1)},
            {new Vector3(1f,  0f, 1), new Vector3(1f,0f,  -1), new Vector3(2f, 0, 1), new Vector3(2f, 0f, -1), new Vector3(3f, 0, 1), new Vector3(3f , 0f, -1)}
    };

    /// <summary>
    /// Holds the same values as positions, but is declared readonly.
    /// </summary>
    public readonly static Vector3[,] positions_pint = new Vector3[2, 6]{
            {new Vector3(-1f, 0, 1), new Vector3(-1, 0f, -1) ,new Vector3(-2f, 0, 1), new Vector3(-2f, 0, -1),new Vector3(-3f, 0, 1), new Vector3(-3, 0f, -1)},
            {new Vector3(1f,  0f, 1), new Vector3(1f,0f,  -1), new Vector3(2f, 0, 1), new Vector3(2f, 0f, -1), new Vector3(3f, 0, 1), new Vector3(3f , 0f, -1)}
    };

    /// <summary>
    /// 获取攻击时攻击者的移动位置
    /// </summary>
    /// <param name="attackTeam"></param>
    /// <param name="attackType"></param>
    /// <param name="targetList"></param>
    /// <returns></returns>
    public static Vector3 getAttackMoveToPosition(int attackTeam, int attackType, List<BattleHeroHandler> targetList, int skillScopeTypeId, bool isNeedOffset, int nowSceneId, int myPos)
    {
        // With no targets this default is returned unchanged: slot 1 of the other team, e.g.
        // attackTeam 0 gives (1, 0, -1).
        Vector3 targetPos = positions[attackTeam == 0 ? 1 : 0, 1];
        Vector3 offset = Vector3.zero;
        if (isNeedOffset)
        {
            // The offset is mirrored per team: team 0 gets -1 and any other team value gets +1.
            int offsetDirection = 0;
            if (attackTeam == 0)
            {
                offsetDirection = -1;
            }
            else
            {
                offsetDirection = 1;
            }
            offset = playNearOffset[nowSceneId, 0];
            // When BattleConst.isNotMoveBattle is set, the scene offset is replaced by a push of
            // 100 along z. The sign is still applied below, so team 0 gets (0, 0, -100).
            if (BattleConst.isNotMoveBattle)
            {
                offset = new Vector3(0, 0, 100);
            }
            // Only x and z are mirrored, so y keeps its table value. For team 0, (1, 0, 0) becomes
            // (-1, 0, 0), and a target at (1, 0, 1) yields (0, 0, 1).
            offset.x *= offsetDirection;
            offset.z *= offsetDirection;
        }
        // A null or empty list skips all branches and returns the default slot without the offset.
        if (targetList != null && targetList.Count > 0)
        {
            //前后移动
            if (skillScopeTypeId == AttackPositionType.playFar)
            {
                // playFar ignores which heroes were hit and uses the midpoint of slots 2 and 3 of
                // the first target's team. For team 1 that is (2, 0, 0). No offset is added here.
                Vector3 target1 = positions[targetList[0].Team, 2];
                Vector3 target2 = positions[targetList[0].Team, 3];

                targetPos = new Vector3(target1.x, target1.y, (target1.z + target2.z) / 2);
            }
            else if (skillScopeTypeId == AttackPositionType.playSkill)
            {
                // One target gives its own slot. With two or more, x comes from the first target
                // and z is the midpoint of the first two: team 1 slots 0 and 1 give (1, 0, 0). Any
                // further targets are ignored.
                if (targetList.Count == 1)
                {
                    targetPos = positions[targetList[0].Team, targetList[0].Postion];
                }
                else
                {
                    Vector3 target1 = positions[targetList[0].Team, targetList[0].Postion];
                    Vector3 target2 = positions[targetList[1].Team, targetList[1].Postion];

                    targetPos = new Vector3(target1.x, target1.y, (target1.z + target2.z) / 2);
                }
                // The offset is added only here and in the playNear case below.
                targetPos += offset;

            }
            else
            {
                // 追步： 目标游击

                BattleHeroHandler target = null;

                targetPos = positions[targetList[0].Team, targetList[0].Postion];

                // Picks the target whose Postion is closest to myPos. The comparison is strict, so
                // ties keep the earlier item: myPos 3 with Postions 1 and 5 picks the first.
                foreach (var item in targetList)
                {
                    if (null == target
                        || Mathf.Abs(target.Postion - myPos) > Mathf.Abs(item.Postion - myPos)
                        )
                    {
                        target = item;
                    }
                }
                targetPos = positions[target.Team, target.Postion];

                // This test reads attackType, not skillScopeTypeId, so the offset depends on both
                // parameters.
                if (attackType == AttackPositionType.playNear)
                {
                    targetPos += offset;
                }

            }

        }
        return targetPos;
    }
    /// <summary>
    ///根据 攻击者所在的位置 和 被攻击的 目标类型获取 应攻击 的目标
    /// </summary>
    /// <param name="myPosition">攻击者当前的位置</param>
    /// <param name="type">被攻击目标类型</param>
    /// <param name="list">候选目标列表</param>
    /// <returns></returns>
    public static List<BattleHeroHandler> getAttackTarget(int myPosition, int type, List<BattleHeroHandler> list, BattleHeroHandler self)
    {
        // An empty list comes back as the same instance, and the Debug.Log below is skipped. A
        // null list throws here.
        if (list.Count == 0)
        {
            return list;
        }
        //按照位置进行排序
        SortPositionId sortHandler = new SortPositionId();

        // Sorting changes the caller's list order. Every later rule relies on ascending positionId
        // order, which also sets the order of the result.
        list.Sort(sortHandler);

        List<BattleHeroHandler> targetList = new List<BattleHeroHandler>();
        // Rule 1 returns a single target: the first item in the attacker's lane whose rank is not
        // behind the fallback's rank. Because the list is sorted, ranks only rise along it, so the
        // fallback stays the first item. For myPosition 1 and ids 1 and 2, it returns [1]. For ids
        // 0, 2 and 3 it returns [0]. This return skips the Distinct at the end.
        if (type == 1)
        {
            BattleHeroHandler defaultTartget = null;

            foreach (BattleHeroHandler item in list)
            {
                if (defaultTartget == null)
                {
                    defaultTartget = item;
                }
                // This loop only finds the item's own rank and stops there, whether or not the
                // lane test passes. Ranks above 2 never enter it.
                for (int i = 0; i < 3; i++)
                {
                    if ((item.HeroInfo.positionId / PositionHandler.LIN_NUM) == i)
                    {
                        if ((item.HeroInfo.positionId % PositionHandler.LIN_NUM == myPosition % PositionHandler.LIN_NUM)
                            && (defaultTartget.HeroInfo.positionId / PositionHandler.LIN_NUM >= item.HeroInfo.positionId / PositionHandler.LIN_NUM))
                        {
                            targetList.Add(item);
                            return targetList;
                        }
                        else
                        {
                            break;
                        }
                    }

                }

				if (defaultTartget.HeroInfo.positionId / PositionHandler.LIN_NUM > item.HeroInfo.positionId / PositionHandler.LIN_NUM)
				{
					defaultTartget = item;
				}

            }

            // Reached when no item matched. The fallback is non-null because the list is known to
            // be non-empty.
            if (targetList.Count == 0)
            {
                targetList.Add(defaultTartget);
            }

            return targetList;

        }

        // Rule 2 returns the sorted caller list itself, not a copy.
        if (type == 2)
        {
            return list;
        }

        if (type == 3)
        {
            // Rule 3 scans ranks from 0 upward and returns the first rank that has anyone. If no
            // candidate has a rank in 0..2, control falls through and ends with an empty result.
            List<BattleHeroHandler> range = new List<BattleHeroHandler>();

            for (int i = 0; i < 3; i++)
            {
                foreach (BattleHeroHandler item in list)
                {
                    if (item.HeroInfo.positionId / PositionHandler.LIN_NUM == i)
                    {
                        range.Add(item);
                    }
                }
                if (range.Count > 0)
                {
                    return range;
                }
            }
        }
        else if (type == 4)
        {
            // Rule 4 keeps only rank 2 (slots 4 and 5). If nobody is there, it falls through to
            // the empty-result log.
            List<BattleHeroHandler> range = new List<BattleHeroHandler>();
            foreach (BattleHeroHandler item in list)
            {
                if ((item.HeroInfo.positionId / PositionHandler.LIN_NUM) == 2)
                {
                    range.Add(item);
                }
            }
            if (range.Count > 0)
            {
                return range;
            }
        }
        else if (type == 26)
        {
            // Rule 26 keeps only rank 1 (slots 2 and 3), falling through to an empty result if
            // nobody is there.
            List<BattleHeroHandler> range = new List<BattleHeroHandler>();
            foreach (BattleHeroHandler item in list)
            {
                if ((item.HeroInfo.positionId / PositionHandler.LIN_NUM) == 1)
                {
                    range.Add(item);
                }
            }
            if (range.Count > 0)
            {
                return range;
            }
        }
        else if (type == 11)
        {
            // Rule 11 first chooses one hero, taking the first item in the attacker's lane that
            // passes the rank test and otherwise the fallback. It then returns everyone sharing
            // that hero's rank.
            BattleHeroHandler defaultTartget = null;

            BattleHeroHandler finalTarget = null;

            foreach (BattleHeroHandler item in list)
            {
                if (defaultTartget == null)
                {
                    defaultTartget = item;
                }

                if (defaultTartget.HeroInfo.positionId % PositionHandler.LIN_NUM > item.HeroInfo.positionId / PositionHandler.LIN_NUM)
                {
                    defaultTartget = item;
                }

                for (int i = 0; i < 3; i++)
                {
                    if ((item.HeroInfo.positionId / PositionHandler.LIN_NUM == i)
                        && (item.HeroInfo.positionId % PositionHandler.LIN_NUM == myPosition % PositionHandler.LIN_NUM)
                        && (defaultTartget.HeroInfo.positionId / PositionHandler.LIN_NUM >= item.HeroInfo.positionId / PositionHandler.LIN_NUM))
                    {
                        finalTarget = item;

                        break;
                    }
                }
                if (finalTarget != null)
                {
                    break;
                }
            }
            if (finalTarget == null)
            {
                finalTarget = defaultTartget;
            }

            // Widens the chosen hero to its whole rank: a choice of id 3 (rank 1) returns ids 2
            // and 3.
            foreach (BattleHeroHandler item in list)
            {
                if (item.HeroInfo.positionId / PositionHandler.LIN_NUM == finalTarget.HeroInfo.positionId / PositionHandler.LIN_NUM)
                {
                    targetList.Add(item);
                }
            }

            return targetList;
        }
        else if (type == 5)
        {
            // Rule 5 makes the same single choice as rule 11, but widens it along the lane instead
            // of the rank.
            BattleHeroHandler defaultTartget = null;

            BattleHeroHandler finalTarget = null;

            foreach (BattleHeroHandler item in list)
            {
                if (defaultTartget == null)
                {
                    defaultTartget = item;
                }

                if (defaultTartget.HeroInfo.positionId % PositionHandler.LIN_NUM > item.HeroInfo.positionId / PositionHandler.LIN_NUM)
                {
                    defaultTartget = item;
                }

                for (int i = 0; i < 3; i++)
                {
                    if ((item.HeroInfo.positionId / PositionHandler.LIN_NUM == i)
                        && (item.HeroInfo.positionId % PositionHandler.LIN_NUM == myPosition % PositionHandler.LIN_NUM)
                        && (defaultTartget.HeroInfo.positionId / PositionHandler.LIN_NUM >= item.HeroInfo.positionId / PositionHandler.LIN_NUM))
                    {
                        finalTarget = item;

                        break;
                    }
                }
                if (finalTarget != null)
                {
                    break;
                }
            }
            if (finalTarget == null)
            {
                finalTarget = defaultTartget;
            }

            // Collects everyone in the chosen hero's lane: a choice of id 1 returns ids 1, 3 and 5
            // when present.
            foreach (BattleHeroHandler item in list)
            {
                if (item.HeroInfo.positionId % PositionHandler.LIN_NUM == finalTarget.HeroInfo.positionId % PositionHandler.LIN_NUM)
                {
                    targetList.Add(item);
                }
            }

            return targetList;
        }
        else if (type == 6)
        {
            // Scales Random.value by the count and truncates to pick one index.
            float position = UnityEngine.Random.value * list.Count;
            targetList.Add(list[(int)position]);
        }
        else if (type == 7)
        {
            // Rule 7 seeds with the first item even at full health. After that, only damaged items
            // (NowBlood differing from blood) can replace it, and only with a strictly lower
            // NowBlood. For items at 100 (full) and then 80 (damaged), it picks the second.
            BattleHeroHandler tmpH = null;

            foreach (BattleHeroHandler item in list)
            {
                if (tmpH == null)
                {
                    tmpH = item;
                    continue;
                }

                else if (item.NowBlood != item.HeroInfo.blood)
                {
                    if (item.NowBlood < tmpH.NowBlood)
                    {
                        tmpH = item;
                    }
                }

            }

            targetList.Add(tmpH);
        }
        else if (type == 8)
        {
            // Rule 8 keeps the item with the larger power / 1000. Ties keep the earlier,
            // lower-slot item.
            BattleHeroHandler tmpH = null;

            foreach (BattleHeroHandler item in list)
            {
                if (tmpH == null)
                {
                    tmpH = item;
                    continue;
                }
                if (item.power / 1000 > tmpH.power / 1000)
                {
                    tmpH = item;
                }

            }

            targetList.Add(tmpH);
        }
        else if (type == 9)
        {
            // Rule 9 keeps the largest NowSpeedLength. Ties keep the earlier item.
            BattleHeroHandler tmpH = null;

            foreach (BattleHeroHandler item in list)
            {
                if (tmpH == null)
                {
                    tmpH = item;
                    continue;
                }
                if (item.NowSpeedLength > tmpH.NowSpeedLength)
                {
                    tmpH = item;
                }

            }

            targetList.Add(tmpH);
        }
        else if (type == 10)
        {
            // Rule 10 reuses rule 1 to find a centre, which always yields one item because the
            // list is non-empty here. It then adds the centre's rank plus its lane within one
            // rank. A centre at id 2 with all six present gives ids 0, 2, 3 and 4 after Distinct.
            List<BattleHeroHandler> normalList = getAttackTarget(myPosition, 1, list, self);

            BattleHeroHandler normal = normalList[0];

            foreach (BattleHeroHandler item in list)
            {
                if ((item.HeroInfo.positionId / PositionHandler.LIN_NUM == normal.HeroInfo.positionId / PositionHandler.LIN_NUM)
                    && Mathf.Abs(item.HeroInfo.positionId / PositionHandler.LIN_NUM - normal.HeroInfo.positionId / PositionHandler.LIN_NUM) <= 1)
                {
                    targetList.Add(item);
                }
                if ((item.HeroInfo.positionId % PositionHandler.LIN_NUM == normal.HeroInfo.positionId % PositionHandler.LIN_NUM)
                    && Mathf.Abs(item.HeroInfo.positionId / PositionHandler.LIN_NUM - normal.HeroInfo.positionId / PositionHandler.LIN_NUM) <= 1)
                {
                    targetList.Add(item);
                }
            }
        }
        else if (type == 15)
        {
            // Rule 15 keeps at most three. Beyond that it deletes random entries from the caller's
            // list itself until three remain.
            if (null != list && list.Count <= 3)
            {
                targetList.AddRange(list);
            }
            else
            {
                int count = list.Count;
                while (count > 3)
                {
                    count--;
                    list.RemoveAt(UnityEngine.Random.Range(0, count));
                }

                targetList.AddRange(list);
            }
        }
        else if (type == 12)
        {
            // Rule 12 targets the caster and ignores the candidate list.
            targetList.Add(self);
        }
        else if (type == 16)
        {
            // Rule 16 is the same cross pattern as rule 10, centred on self. The centre matches
            // both tests and is added twice, and the Distinct at the end removes the repeat.
            foreach (BattleHeroHandler item in list)
            {
                if ((item.HeroInfo.positionId / LIN_NUM == self.HeroInfo.positionId / LIN_NUM)
                    && Mathf.Abs(item.HeroInfo.positionId / LIN_NUM - self.HeroInfo.positionId / LIN_NUM) <= 1)
                {
                    targetList.Add(item);
                }
                if ((item.HeroInfo.positionId % LIN_NUM == self.HeroInfo.positionId % LIN_NUM)
                    && Mathf.Abs(item.HeroInfo.positionId / LIN_NUM - self.HeroInfo.positionId / LIN_NUM) <= 1)
                {
                    targetList.Add(item);
                }
            }
        }
        else if (type == 23)
        {
            // Rule 23 puts damaged heroes first, then tops up with full-health ones until there
            // are three. It sorts ascending by NowBlood and takes up to three. OrderBy is stable,
            // so equal NowBlood keeps list order.
            List<BattleHeroHandler> hList = new List<BattleHeroHandler>();
            foreach (BattleHeroHandler item in list)
            {
                if (item.NowBlood != item.HeroInfo.blood)
                {
                    hList.Add(item);
                }
            }

            if (hList.Count < 3)
            {
                foreach (BattleHeroHandler item in list)
                {
                    if (item.NowBlood == item.HeroInfo.blood)
                    {
                        hList.Add(item);
                    }

                    if (hList.Count >= 3)
                    {
                        break;
                    }
                }
            }

            hList = hList.OrderBy(s => s.NowBlood).ToList();

            for (int i = 0; i < list.Count; i++)
            {
                if (i >= 3)
                {
                    break;
                }
                targetList.Add(hList[i]);
            }
        }

        else if (type == 27)
        {
            // Random.Range with int bounds returns 1 or 2. With 1, every id is divisible, so all
            // go to targetList. With 2, even ids go to targetList and odd ids to targetList2. If
            // either side is empty, they merge into the whole list. For ids 0, 1 and 3 with a roll
            // of 2, it returns [0].
            int ranRet = UnityEngine.Random.Range(1, 3);
            List<BattleHeroHandler> targetList2 = new List<BattleHeroHandler>();
            foreach (var item in list)
            {
                if (item.HeroInfo.positionId % ranRet == 0)
                {
                    targetList.Add(item);
                }
                else
                {
                    targetList2.Add(item);
                }
            }

            if (targetList.Count <= 0 || targetList2.Count <= 0)
            {
                targetList.AddRange(targetList2);
            }
        }

        // This opens a new if-chain, but none of its codes repeat ones above, so only one rule
        // runs. Rules 3, 4 and 26 also reach here after finding nobody.
        if (type == 17)
        {
            foreach (var item in list)
            {
                // Rules 17, 18 and 19 keep npcTypeId 1, 2 and 3 respectively. Rules 22, 21 and 20
                // keep everyone except those types.
                if (item.HeroInfo.npcTypeId == 1)
                {
                    targetList.Add(item);
                }
            }
        }
        else if (type == 18)
        {
            foreach (var item in list)
            {
                if (item.HeroInfo.npcTypeId == 2)
                {
                    targetList.Add(item);
                }
            }
        }
        else if (type == 19)
        {
            foreach (var item in list)
            {
                if (item.HeroInfo.npcTypeId == 3)
                {
                    targetList.Add(item);
                }
            }
        }

        else if (type == 22)
        {
            foreach (var item in list)
            {
                if (item.HeroInfo.npcTypeId != 1)
                {
                    targetList.Add(item);
                }
            }
        }
        else if (type == 21)
        {
            foreach (var item in list)
            {
                if (item.HeroInfo.npcTypeId != 2)
                {
                    targetList.Add(item);
                }
            }
        }
        else if (type == 20)
        {
            foreach (var item in list)
            {
                if (item.HeroInfo.npcTypeId != 3)
                {
                    targetList.Add(item);
                }
            }
        }

        else if (type == 13)
        {
            foreach (var item in list)
            {
                // Rules 13 and 14 filter on sex values 1 and 2.
                if (item.HeroInfo.sex == 1)
                {
                    targetList.Add(item);
                }
            }
        }
        else if (type == 14)
        {
            foreach (var item in list)
            {
                if (item.HeroInfo.sex == 2)
                {
                    targetList.Add(item);
                }
            }
        }
        else if (type == 24)
        {
            foreach (var item in list)
            {
                // Rule 24 keeps heroes in the caster's lane no more than one rank away, including
                // the caster if present in the list.
                if ((item.HeroInfo.positionId) % LIN_NUM == self.HeroInfo.positionId % LIN_NUM && Mathf.Abs((item.HeroInfo.positionId) / LIN_NUM - self.HeroInfo.positionId / LIN_NUM) <= 1)
                    targetList.Add(item);
            }
        }
        if (type == 30)
        {
            // Rule 30 trims the caller's list to four at random, the same way rule 15 trims to
            // three.
            if (null != list && list.Count <= 4)
            {
                targetList.AddRange(list);
            }
            else
            {
                int count = list.Count;
                while (count > 4)
                {
                    count--;
                    list.RemoveAt(UnityEngine.Random.Range(0, count));
                }

                targetList.AddRange(list);
            }
        }
        if (type == 29)
        {
            // Rule 29 trims the caller's list to two at random.
            if (null != list && list.Count <= 2)
            {
                targetList.AddRange(list);
            }
            else
            {
                int count = list.Count;
                while (count > 2)
                {
                    count--;
                    list.RemoveAt(UnityEngine.Random.Range(0, count));
                }

                targetList.AddRange(list);
            }
        }

        // Unknown codes, and rules whose filters matched nobody, end here with an empty list.
        if (targetList.Count == 0)
        {
            Debug.Log("目标没找到");
        }

        // Returns a new list with repeats removed, which rules 10 and 16 rely on. The early
        // returns above bypass this step.
        return targetList.Distinct().ToList();

    }

    /// <summary>
    /// Ascending comparer on positionId, computed by subtraction. It is used only to sort
    /// candidates in getAttackTarget.
    /// </summary>
    private class SortPositionId : IComparer<BattleHeroHandler>
    {
        public int Compare(BattleHeroHandler a, BattleHeroHandler b)
        {
            return a.HeroInfo.positionId - b.HeroInfo.positionId;
        }
    }
}
