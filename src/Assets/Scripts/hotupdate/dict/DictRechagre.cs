/*
 * Stores type, a float rechargeMoney, rechargeName, isRecommend, a condition triple, firstGoldNum,
 * goldNum, img, a string platFormItemId and text on a serializable DataObj.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictRechagre : DataObj
{
    public DictRechagre() { }
    public int type { get; set; }
    public float rechargeMoney { get; set; }
    public string rechargeName { get; set; }
    /// <summary>
    /// isRecommend is an int rather than a bool, so any integer value is accepted.
    /// </summary>
    public int isRecommend { get; set; }
    public int conditionTypeId { get; set; }
    public int conditionObj { get; set; }
    public float conditionValue { get; set; }
    public int firstGoldNum { get; set; }
    public int goldNum { get; set; }
    public int img { get; set; }
    public string platFormItemId { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
