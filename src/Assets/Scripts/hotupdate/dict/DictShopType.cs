/*
 * Holds only name, description and version strings on a serializable DataObj.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictShopType : DataObj
{
    public DictShopType() { }
    public string name { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
