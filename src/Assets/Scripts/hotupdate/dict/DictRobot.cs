/*
 * Holds robotName, the same level and id properties as DictLadderRobot from skillLevel to rpId,
 * rank bounds, index1, rankBase, goldBase and topScore.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictRobot : DataObj
{
    public DictRobot() { }
    public string robotName { get; set; }
    public int skillLevel { get; set; }
    public int rootLevel { get; set; }
    public int huoLevel { get; set; }
    public int leiLevel { get; set; }
    public int bingLevel { get; set; }
    public int kaerLevel { get; set; }
    public int kaerequipRpid { get; set; }
    public int kaerequipLevel { get; set; }
    public int rpId { get; set; }
    /// <summary>
    /// rankMin and rankMax are independent ints; nothing here requires rankMin to be at most
    /// rankMax.
    /// </summary>
    public int rankMin { get; set; }
    public int rankMax { get; set; }
    public int index1 { get; set; }
    public int rankBase { get; set; }
    public int goldBase { get; set; }
    public int topScore { get; set; }
    public string version { get; set; }
}
