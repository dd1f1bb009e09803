/*
 * Links sevenDayLoginId to a float-valued condition triple with sname and version strings, and has
 * no description.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSevenDayLoginReward : DataObj
{
    public DictSevenDayLoginReward() { }
    public int sevenDayLoginId { get; set; }
    public int conditionTypeId { get; set; }
    public int conditionObj { get; set; }
    public float conditionValue { get; set; }
    public string sname { get; set; }
    public string version { get; set; }
}
