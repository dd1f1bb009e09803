/*
 * Serializable DataObj row for one hero in a story: hero id, level, rp, star, team, blood and
 * isCamera.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictStoryHeros : DataObj
{
    public DictStoryHeros() { }
    public int storyId { get; set; }
    public int isCamera { get; set; }
    public int heroId { get; set; }
    public int heroLevel { get; set; }
    public int rp { get; set; }
    public int star { get; set; }
    public int team { get; set; }
    public int blood { get; set; }
}
