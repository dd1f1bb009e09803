/*
 * Pairs a times count with a condition triple on a serializable DataObj and, unlike most records
 * here, has no description property.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictLoginConsume : DataObj
{
    public DictLoginConsume() { }
    public int times { get; set; }
    public int conditionTypeId { get; set; }
    public int conditionObj { get; set; }
    public float conditionValue { get; set; }
    public string version { get; set; }
}
