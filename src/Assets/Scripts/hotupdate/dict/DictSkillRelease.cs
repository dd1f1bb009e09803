using System;
using UnityEngine;
using com.ootii.Messages;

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
