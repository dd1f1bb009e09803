/*
 * Serializable DataObj row per team level: float exp plus hero level and power limits.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictTeamLevelUp : DataObj
{
    public DictTeamLevelUp() { }
    public int teamLevel { get; set; }
    public float exp { get; set; }
    public int heroLevelLimit { get; set; }
    public int powerLimit { get; set; }
}
