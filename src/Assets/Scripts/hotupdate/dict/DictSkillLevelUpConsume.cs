/*
 * Keys a float-valued condition triple by skillTypeId and skillLevel, with text fields, on a
 * serializable DataObj.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSkillLevelUpConsume : DataObj
{
    public DictSkillLevelUpConsume() { }
    public int skillTypeId { get; set; }
    public int skillLevel { get; set; }
    public int conditionTypeId { get; set; }
    public int conditionObj { get; set; }
    public float conditionValue { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
