/*
 * Serializable DataObj reward row keyed by taskItemId, holding condition type, object and float
 * value.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictTaskReward : DataObj
{
    public DictTaskReward() { }
    public int taskItemId { get; set; }
    public int conditionTypeId { get; set; }
    public int conditionObj { get; set; }
    public float conditionValue { get; set; }
}
