/*
 * Serializable DataObj reward row keyed by levelId, holding condition type, object and float
 * value.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSpaceVoidPVPReward : DataObj
{
    public DictSpaceVoidPVPReward() { }
    public int levelId { get; set; }
    public int conditionTypeId { get; set; }
    public int conditionObj { get; set; }
    public float conditionValue { get; set; }
}
