/*
 * Serializable DataObj row holding a firstName and secondName string pair.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictTeamName : DataObj
{
    public DictTeamName() { }
    public string firstName { get; set; }
    public string secondName { get; set; }
}
