/*
 * Groups heroId, fightNpcId, skillId, round and openLevel integers with a version string.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSkillRelease : DataObj
{
    public DictSkillRelease() { }
    public int heroId { get; set; }
    public int fightNpcId { get; set; }
    public int skillId { get; set; }
    public int round { get; set; }
    public int openLevel { get; set; }
    public string version { get; set; }
}
