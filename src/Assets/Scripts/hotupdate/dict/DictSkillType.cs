/*
 * Keeps name and sname strings, a float fightValue, and description and version text.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSkillType : DataObj
{
    public DictSkillType() { }
    public string name { get; set; }
    public string sname { get; set; }
    public float fightValue { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
