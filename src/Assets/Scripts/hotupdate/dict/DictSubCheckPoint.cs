/*
 * Serializable DataObj row for one sub-checkpoint of checkPointId, ordered by indexOrder, with
 * float ratios for life and outer and inner hurt and defence.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSubCheckPoint : DataObj
{
    public DictSubCheckPoint() { }
    public int checkPointId { get; set; }
    public int indexOrder { get; set; }
    public float lifeRadio { get; set; }
    public float outHurtRadio { get; set; }
    public float outDefenceRadio { get; set; }
    public float innerHurtRadio { get; set; }
    public float innerDefenceRadio { get; set; }
}
