/*
 * Serializable DataObj row for a ZhuanShu entry of a hero: name, level, rpId, image id and float
 * prob.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictZhuanShu : DataObj
{
    public DictZhuanShu() { }
    public int heroId { get; set; }
    public string name { get; set; }
    public int level { get; set; }
    public int rpId { get; set; }
    public int imageId { get; set; }
    public float prob { get; set; }
}
