/*
 * Stores heroId, a flag int, the ints attackBloodX, attackFightValueX, attackedBloodX and
 * attackedFightValueX, and a version string.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSoulHero : DataObj
{
    public DictSoulHero() { }
    public int heroId { get; set; }
    public int flag { get; set; }
    public int attackBloodX { get; set; }
    public int attackFightValueX { get; set; }
    public int attackedBloodX { get; set; }
    public int attackedFightValueX { get; set; }
    public string version { get; set; }
}
