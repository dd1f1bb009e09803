/*
 * Holds name, sname, description and version strings and nothing else.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSkillEffectType : DataObj
{
    public DictSkillEffectType() { }
    public string name { get; set; }
    public string sname { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
