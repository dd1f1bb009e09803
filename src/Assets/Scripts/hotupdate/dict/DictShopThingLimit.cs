using System;
using UnityEngine;
using com.ootii.Messages;

[System.Serializable]public class DictShopThingLimit : DataObj
{
    public DictShopThingLimit() { }
    public int shopThingId { get; set; }
    public int shopLimitTypeId { get; set; }
    public float shopLimitValue { get; set; }
    public string version { get; set; }
}
