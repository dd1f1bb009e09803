/*
 * Ties a shopThingId to a shopLimitTypeId and a float shopLimitValue, plus a version string.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictShopThingLimit : DataObj
{
    public DictShopThingLimit() { }
    public int shopThingId { get; set; }
    public int shopLimitTypeId { get; set; }
    public float shopLimitValue { get; set; }
    public string version { get; set; }
}
