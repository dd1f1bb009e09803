/*
 * Serializable DataObj row for one step of a story script, keyed by heroId and stepId with an int
 * type selecting the kind of step. Timing values are floats, while positions, paths, targets and
 * camera settings are held as raw strings that this class stores without parsing.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictStorySteps : DataObj
{
    public DictStorySteps() { }
    public int heroId { get; set; }
    public int stepId { get; set; }
    public int type { get; set; }
    public float waitTime { get; set; }
    public float startNewStoryIndex { get; set; }
    public int logClickId { get; set; }
    public int logStepId { get; set; }
    public int playSoundId { get; set; }
    /// <summary>
    /// inEff, initPos, lookAtPos and path are plain strings; any inner format is left to the reader
    /// of the row.
    /// </summary>
    public string inEff { get; set; }
    public float time { get; set; }
    public string initPos { get; set; }
    public string lookAtPos { get; set; }
    public int isLookAtTarget { get; set; }
    public string path { get; set; }
    public string playName { get; set; }
    public int addBuffType { get; set; }
    public float addBuffTime { get; set; }
    public string talkName { get; set; }
    public string talkText { get; set; }
    /// <summary>
    /// The attack fields from attackSkillId to attackHitAddPowers hold a step's attack data; the
    /// multi-value ones are strings.
    /// </summary>
    public int attackSkillId { get; set; }
    public string attackPlayName { get; set; }
    public string url { get; set; }
    public int selfMagic { get; set; }
    public string attackGoPos { get; set; }
    public string attackBackPos { get; set; }
    public string attackTargets { get; set; }
    public string attackHitNums { get; set; }
    public string attackHitAddPowers { get; set; }
    public string sceneName { get; set; }
    public string cameraFollowRot { get; set; }
    public string cameraFollowPos { get; set; }
    public string cameraFollowFloatPos { get; set; }
    public string cameraFollowName { get; set; }
    public string thingName { get; set; }
}
