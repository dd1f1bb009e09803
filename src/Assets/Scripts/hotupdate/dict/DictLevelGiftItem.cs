/*
 * Carries a name, a getLevel integer and text fields on a serializable DataObj, storing whatever
 * is assigned.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictLevelGiftItem : DataObj
{
    public DictLevelGiftItem() { }
    public string name { get; set; }
    public int getLevel { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
