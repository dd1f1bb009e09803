/*
 * Serializable DataObj row linking a zhuanShuId to a propId, with float fightValue and rpId.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictZhuanShuProp : DataObj
{
    public DictZhuanShuProp() { }
    public int zhuanShuId { get; set; }
    public int propId { get; set; }
    public float fightValue { get; set; }
    public int rpId { get; set; }
}
