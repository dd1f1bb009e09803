/*
 * Serializable DataObj reward row keyed by vipId, holding condition type, object and float value.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictVIPReward : DataObj
{
    public DictVIPReward() { }
    public int vipId { get; set; }
    public int conditionTypeId { get; set; }
    public int conditionObj { get; set; }
    public float conditionValue { get; set; }
}
