/*
 * Stores month, day and vipId integers with a float-valued condition triple and text; month and
 * day are plain ints, not range-checked dates.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictLoginReward : DataObj
{
    public DictLoginReward() { }
    public int month { get; set; }
    public int day { get; set; }
    public int vipId { get; set; }
    public int conditionTypeId { get; set; }
    public int conditionObj { get; set; }
    public float conditionValue { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
