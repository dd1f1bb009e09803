/*
 * Carries name and sname strings, skillTypeId, integer rpColor and rpInnerColor, a float
 * fightValue and text.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictRp : DataObj
{
    public DictRp() { }
    public string name { get; set; }
    public string sname { get; set; }
    public int skillTypeId { get; set; }
    public int rpColor { get; set; }
    public int rpInnerColor { get; set; }
    public float fightValue { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
