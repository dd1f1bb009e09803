/*
 * Pairs a prob integer with a condition triple whose value, as in DictRaffleConsumption, is an
 * int.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictRaffleReward : DataObj
{
    public DictRaffleReward() { }
    public int prob { get; set; }
    public int conditionTypeId { get; set; }
    public int conditionObj { get; set; }
    public int conditionValue { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
