/*
 * Pairs a skilleffecttypeid with an integer index and description and version text.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSkillDescription : DataObj
{
    public DictSkillDescription() { }
    public int skilleffecttypeid { get; set; }
    public int index { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
