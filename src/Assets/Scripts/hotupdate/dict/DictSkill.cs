/*
 * Carries skillName, scopeId, string image and effectImage, type and target ids, playPosition, a
 * float readyTimeValue, weaponTypeId, two play-type ints and text.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSkill : DataObj
{
    public DictSkill() { }
    public string skillName { get; set; }
    public int scopeId { get; set; }
    /// <summary>
    /// image is a string here, while image fields on other records such as DictLadderRank are ints.
    /// </summary>
    public string image { get; set; }
    public string effectImage { get; set; }
    public int skillTypeId { get; set; }
    public int skillTargetId { get; set; }
    public int playPosition { get; set; }
    public float readyTimeValue { get; set; }
    public int weaponTypeId { get; set; }
    public int hitEffPlayType { get; set; }
    public int fireAttackPlayType { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
