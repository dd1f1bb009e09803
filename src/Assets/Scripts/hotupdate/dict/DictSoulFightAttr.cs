/*
 * Holds playLevel, integer minLevel and maxLevel, float minHard and maxHard, rpId and skillLevel;
 * no check keeps either minimum below its maximum.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSoulFightAttr : DataObj
{
    public DictSoulFightAttr() { }
    public int playLevel { get; set; }
    public int minLevel { get; set; }
    public int maxLevel { get; set; }
    public float minHard { get; set; }
    public float maxHard { get; set; }
    public int rpId { get; set; }
    public int skillLevel { get; set; }
    public string version { get; set; }
}
