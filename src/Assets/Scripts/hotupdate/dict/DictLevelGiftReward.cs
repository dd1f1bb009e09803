/*
 * Links an itemId to one condition triple whose value is a float, with description and version
 * text, on a serializable DataObj.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictLevelGiftReward : DataObj
{
    public DictLevelGiftReward() { }
    public int itemId { get; set; }
    public int conditionTypeId { get; set; }
    public int conditionObj { get; set; }
    public float conditionValue { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
