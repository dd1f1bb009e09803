/*
 * Groups name, type, stepId and indexOrder with text on a serializable DataObj; nothing in the
 * class sorts by indexOrder or checks that it is unique.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictLogClickStep : DataObj
{
    public DictLogClickStep() { }
    public string name { get; set; }
    public int type { get; set; }
    public int stepId { get; set; }
    public int indexOrder { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
