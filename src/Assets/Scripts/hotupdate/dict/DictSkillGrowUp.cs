/*
 * Stores skill, scope and effect ids, a float baseHurtRadio, buffValueType, hurtType, hurt and
 * times values with their growth values, skillTargetId, sex and text.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSkillGrowUp : DataObj
{
    public DictSkillGrowUp() { }
    public int skillId { get; set; }
    public int skillScopeId { get; set; }
    public int callPropIdId { get; set; }
    public float baseHurtRadio { get; set; }
    public int effectPropId { get; set; }
    public int skillEffectTypeId { get; set; }
    public int buffValueType { get; set; }
    public int hurtType { get; set; }
    /// <summary>
    /// hurtValue and hurtGrowUpValue are floats, while times and timesGrowUpValue are ints, so only
    /// the hurt pair can hold fractions.
    /// </summary>
    public float hurtValue { get; set; }
    public float hurtGrowUpValue { get; set; }
    public int times { get; set; }
    public int timesGrowUpValue { get; set; }
    public int skillTargetId { get; set; }
    public int sex { get; set; }
    public string desception { get; set; }
    public string version { get; set; }
}
