/*
 * Keeps conditionTypeId, conditionObj and a float conditionValie with description and version
 * text.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSecLoginReward : DataObj
{
    public DictSecLoginReward() { }
    public int conditionTypeId { get; set; }
    public int conditionObj { get; set; }
    public float conditionValie { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
