/*
 * Keeps integer level and id properties plus star and text on a serializable DataObj; the run from
 * skillLevel through rpId has the same names and types as in DictRobot.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictLadderRobot : DataObj
{
    public DictLadderRobot() { }
    /// <summary>
    /// An int property that is never assigned reads as 0, so a level left unset looks the same as
    /// level zero.
    /// </summary>
    public int skillLevel { get; set; }
    public int rootLevel { get; set; }
    public int huoLevel { get; set; }
    public int leiLevel { get; set; }
    public int bingLevel { get; set; }
    public int kaerLevel { get; set; }
    public int kaerequipRpid { get; set; }
    public int kaerequipLevel { get; set; }
    public int rpId { get; set; }
    public int zhuanShuLevel { get; set; }
    public int yellowPointLi { get; set; }
    public int yellowPointMin { get; set; }
    public int yellowPointZhi { get; set; }
    public int star { get; set; }
    public string desception { get; set; }
    public string version { get; set; }
}
