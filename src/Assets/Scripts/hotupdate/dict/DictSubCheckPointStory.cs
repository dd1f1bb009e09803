/*
 * Serializable DataObj row linking a sub-checkpoint to a talk id under a talkCondition.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSubCheckPointStory : DataObj
{
    public DictSubCheckPointStory() { }
    public int subCheckPointId { get; set; }
    public int talkCondition { get; set; }
    public int talkId { get; set; }
}
