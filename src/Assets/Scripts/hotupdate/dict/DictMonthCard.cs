/*
 * Holds a name, an integer buyGold and description and version text on a serializable DataObj.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictMonthCard : DataObj
{
    public DictMonthCard() { }
    public string name { get; set; }
    public int buyGold { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
