/*
 * Serializable DataObj item definition; NormalThingItem appends image to UrlManager.ThingsUrl and
 * maps rpId to quality sprites.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictThing : DataObj
{
    public DictThing() { }
    public string name { get; set; }
    public int thingTypeId { get; set; }
    public int rpId { get; set; }
    public string image { get; set; }
    public float exp { get; set; }
    public int usedInBag { get; set; }
    public string getWayFunctionId { get; set; }
    public string description { get; set; }
}
