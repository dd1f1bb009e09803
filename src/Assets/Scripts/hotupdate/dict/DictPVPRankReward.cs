/*
 * Pairs an integer rank with a condition triple whose value is a float, plus text, on a
 * serializable DataObj.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictPVPRankReward : DataObj
{
    public DictPVPRankReward() { }
    public int rank { get; set; }
    public int conditionTypeId { get; set; }
    public int conditionObj { get; set; }
    public float conditionValue { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
