/*
 * Serializable DataObj row mapping a team level to a coin count.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictTeamLevelCoin : DataObj
{
    public DictTeamLevelCoin() { }
    public int teamLevel { get; set; }
    public int coin { get; set; }
}
