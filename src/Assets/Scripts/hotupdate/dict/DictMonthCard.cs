using System;
using UnityEngine;
using com.ootii.Messages;

[System.Serializable]public class DictMonthCard : DataObj
{
    public DictMonthCard() { }
    public string name { get; set; }
    public int buyGold { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
