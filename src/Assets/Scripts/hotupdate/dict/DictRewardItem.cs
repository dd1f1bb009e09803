/*
 * Links rewardId to one condition triple with a float value; unlike most records here it has no
 * description.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictRewardItem : DataObj
{
    public DictRewardItem() { }
    public int rewardId { get; set; }
    public int conditionTypeId { get; set; }
    public int conditionObj { get; set; }
    public float conditionValue { get; set; }
    public string version { get; set; }
}
