/*
 * Groups thingId, num, iconTypeId, showLevel, shopType and shopPage integers with text; shopType
 * also appears on DictShopRefreshConsume.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictShopThing : DataObj
{
    public DictShopThing() { }
    public int thingId { get; set; }
    public int num { get; set; }
    public int iconTypeId { get; set; }
    public int showLevel { get; set; }
    public int shopType { get; set; }
    public int shopPage { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
