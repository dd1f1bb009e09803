/*
 * Serializable DataObj row placing a checkpoint within cpId by indexOrder, with an openTeamLevel
 * value.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSpecialCpCheckPoint : DataObj
{
    public DictSpecialCpCheckPoint() { }
    public int cpId { get; set; }
    public int checkPointId { get; set; }
    public int indexOrder { get; set; }
    public int openTeamLevel { get; set; }
}
