/*
 * Combines star, a float-valued condition triple, prob, isVisible and otherReward with text on a
 * serializable DataObj.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictMonsterReward : DataObj
{
    public DictMonsterReward() { }
    public int star { get; set; }
    public int conditionTypeId { get; set; }
    public int conditionObj { get; set; }
    public float conditionValue { get; set; }
    public int prob { get; set; }
    /// <summary>
    /// isVisible is an int, not a bool, so any integer can be stored here, not just 0 and 1.
    /// </summary>
    public int isVisible { get; set; }
    public int otherReward { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
