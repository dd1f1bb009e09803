/*
 * Ties an itemId to a name, an integer imageId, a functionId and text on a serializable DataObj.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictMiJiInfo : DataObj
{
    public DictMiJiInfo() { }
    public int itemId { get; set; }
    public string name { get; set; }
    public int imageId { get; set; }
    public int functionId { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
