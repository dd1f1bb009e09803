/*
 * Stores a name, score, topLimit, image number and text on a serializable DataObj, with a
 * parameterless constructor and no checks on assigned values.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictLadderRank : DataObj
{
    public DictLadderRank() { }
    public string name { get; set; }
    public int score { get; set; }
    public int topLimit { get; set; }
    public int image { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
