/*
 * Keeps name, invokeType, sname, text and a startTime that stays a raw string; nothing in the
 * class parses it.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictQuartz : DataObj
{
    public DictQuartz() { }
    public string name { get; set; }
    public int invokeType { get; set; }
    public string startTime { get; set; }
    public string sname { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
