/*
 * Serializable DataObj row tying a heroId to a condition object and float value.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictYellowPointConsume : DataObj
{
    public DictYellowPointConsume() { }
    public int heroId { get; set; }
    public int conditionObj { get; set; }
    public float conditionValue { get; set; }
}
