/*
 * Stores refreshTimes and shopType integers, a condition triple whose value is a float, and text
 * fields.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictShopRefreshConsume : DataObj
{
    public DictShopRefreshConsume() { }
    public int refreshTimes { get; set; }
    public int shopType { get; set; }
    public int conditionTypeId { get; set; }
    public int conditionObj { get; set; }
    public float conditionValue { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
