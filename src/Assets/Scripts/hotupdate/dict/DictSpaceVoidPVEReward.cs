/*
 * Serializable DataObj reward row keyed by spaceVoidId, holding condition type, object and float
 * value.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSpaceVoidPVEReward : DataObj
{
    public DictSpaceVoidPVEReward() { }
    public int spaceVoidId { get; set; }
    public int conditionTypeId { get; set; }
    public int conditionObj { get; set; }
    public float conditionValue { get; set; }
}
