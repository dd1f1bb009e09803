/*
 * Serializable DataObj row keyed by thingId, holding condition type, object and float value.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictThingSynthesis : DataObj
{
    public DictThingSynthesis() { }
    public int thingId { get; set; }
    public int conditionTypeId { get; set; }
    public int conditionObj { get; set; }
    public float conditionValue { get; set; }
}
