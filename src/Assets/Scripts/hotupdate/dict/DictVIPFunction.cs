/*
 * Serializable DataObj row whose only own property is a string name.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictVIPFunction : DataObj
{
    public DictVIPFunction() { }
    public string name { get; set; }
}
