/*
 * Holds an integer day plus description, sname and version strings on a serializable DataObj.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSevenDayLogin : DataObj
{
    public DictSevenDayLogin() { }
    public int day { get; set; }
    public string description { get; set; }
    public string sname { get; set; }
    public string version { get; set; }
}
