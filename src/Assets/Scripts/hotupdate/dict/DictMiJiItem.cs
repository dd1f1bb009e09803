/*
 * Carries a name, an integer imageId and description and version text on a serializable DataObj.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictMiJiItem : DataObj
{
    public DictMiJiItem() { }
    public string name { get; set; }
    public int imageId { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
