/*
 * Serializable DataObj row with a string pid and a string isOpen.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSpecialCp : DataObj
{
    public DictSpecialCp() { }
    public string pid { get; set; }
    public string isOpen { get; set; }
}
