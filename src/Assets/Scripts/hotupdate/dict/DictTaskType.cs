/*
 * Serializable DataObj row linking a function id to an openLevel.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictTaskType : DataObj
{
    public DictTaskType() { }
    public int functionId { get; set; }
    public int openLevel { get; set; }
}
