/*
 * Serializable DataObj row keyed by zhuanShuLevel, holding a condition object and float value.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictZhuanShuConsume : DataObj
{
    public DictZhuanShuConsume() { }
    public int zhuanShuLevel { get; set; }
    public int conditionObj { get; set; }
    public float conditionValue { get; set; }
}
