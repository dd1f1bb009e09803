/*
 * Serializable DataObj row of float combat modifiers for one level: dodge, outer and inner hurt
 * increase and reduce, physics and magic crit Pre and Multiplying, injury resilience, moreHeal,
 * and physics and skill hemophagia values.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSpecialProp : DataObj
{
    public DictSpecialProp() { }
    public int level { get; set; }
    public float dodge { get; set; }
    public float outhurtincrease { get; set; }
    public float outhurtreduce { get; set; }
    public float innerhurtincrease { get; set; }
    public float innerhurtreduce { get; set; }
    public float physicsCritPre { get; set; }
    public float physicsCritMultiplying { get; set; }
    public float magicCritPre { get; set; }
    public float magicCritMultiplying { get; set; }
    public float injuryResilience { get; set; }
    public float moreHeal { get; set; }
    public float physicsHemophagiaPre { get; set; }
    public float skillHemophagiaPre { get; set; }
}
