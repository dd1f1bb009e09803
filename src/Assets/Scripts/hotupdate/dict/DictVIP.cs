/*
 * Serializable DataObj row whose only own property is an int rechargeNum.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictVIP : DataObj
{
    public DictVIP() { }
    public int rechargeNum { get; set; }
}
