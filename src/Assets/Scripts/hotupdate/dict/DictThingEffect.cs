/*
 * Serializable DataObj row tying a thingId to a float condition value.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictThingEffect : DataObj
{
    public DictThingEffect() { }
    public int thingId { get; set; }
    public float conditionValue { get; set; }
}
