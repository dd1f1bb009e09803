/*
 * Holds a ladderRankId and playerRank next to a condition triple (conditionTypeId, conditionObj,
 * float conditionValue) and text, as a serializable DataObj built through its empty constructor.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictLadderRankReward : DataObj
{
    public DictLadderRankReward() { }
    public int ladderRankId { get; set; }
    public int playerRank { get; set; }
    public int conditionTypeId { get; set; }
    public int conditionObj { get; set; }
    public float conditionValue { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
