/*
 * Serializable DataObj row whose only own property is a float conditionValue.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictVIPConcume : DataObj
{
    public DictVIPConcume() { }
    public float conditionValue { get; set; }
}
