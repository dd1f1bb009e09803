/*
 * Serializable DataObj row linking a vipId to a vipFunctionId, with isOpen and openTimes.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictVIPOpenFunction : DataObj
{
    public DictVIPOpenFunction() { }
    public int vipId { get; set; }
    public int vipFunctionId { get; set; }
    public int isOpen { get; set; }
    public string openTimes { get; set; }
}
