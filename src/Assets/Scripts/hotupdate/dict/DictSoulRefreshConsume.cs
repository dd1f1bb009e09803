/*
 * Serializable DataObj row: refresh count and flush type paired with a float condition value.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSoulRefreshConsume : DataObj
{
    public DictSoulRefreshConsume() { }
    public int refreshTimes { get; set; }
    public int flushType { get; set; }
    public float conditionValue { get; set; }
}
