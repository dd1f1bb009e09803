/*
 * Ties oldYearsId and a type integer to a condition triple whose value is a float, with text.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictOldYearsReward : DataObj
{
    public DictOldYearsReward() { }
    public int oldYearsId { get; set; }
    public int type { get; set; }
    public int conditionTypeId { get; set; }
    public int conditionObj { get; set; }
    public float conditionValue { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
