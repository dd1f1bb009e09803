/*
 * Carries a name, integer time and indexOrder, and text fields on a serializable DataObj.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictOldYears : DataObj
{
    public DictOldYears() { }
    public string name { get; set; }
    public int time { get; set; }
    public int indexOrder { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
