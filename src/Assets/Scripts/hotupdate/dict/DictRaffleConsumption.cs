/*
 * Groups userId, number and a condition triple with text fields on a serializable DataObj.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictRaffleConsumption : DataObj
{
    public DictRaffleConsumption() { }
    public int userId { get; set; }
    public int number { get; set; }
    public int conditionTypeId { get; set; }
    public int conditionObj { get; set; }
    /// <summary>
    /// This is an int here and in DictRaffleReward, but a float in most other condition triples.
    /// </summary>
    public int conditionValue { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
