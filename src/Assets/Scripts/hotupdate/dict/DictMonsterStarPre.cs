/*
 * Stores star, name, float min and max hard values, float baseHpPre and baseAttackPre, integer
 * levelDiff and skillDiff, and text.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictMonsterStarPre : DataObj
{
    public DictMonsterStarPre() { }
    public int star { get; set; }
    public string name { get; set; }
    public float maxHardValue { get; set; }
    /// <summary>
    /// The class does not keep minHardValue at or below maxHardValue; that ordering can only come
    /// from the assigned data.
    /// </summary>
    public float minHardValue { get; set; }
    public float baseHpPre { get; set; }
    public float baseAttackPre { get; set; }
    public int levelDiff { get; set; }
    public int skillDiff { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
