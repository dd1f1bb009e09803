/*
 * Serializable DataObj row whose only own property is a thingId.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictThingPrice : DataObj
{
    public DictThingPrice() { }
    public int thingId { get; set; }
}
