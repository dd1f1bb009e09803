/*
 * Serializable DataObj row placing one fight NPC in a sub-checkpoint: its id, level, position,
 * skill level and showType.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSubCheckPointFightNpc : DataObj
{
    public DictSubCheckPointFightNpc() { }
    public int subCheckPointId { get; set; }
    public int fightNpcId { get; set; }
    public int fightNpcLevel { get; set; }
    public int fightNpcPosition { get; set; }
    public int fightNpcSkillLevel { get; set; }
    public int showType { get; set; }
}
