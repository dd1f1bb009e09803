/*
 * Keeps name, star, monsterTypeId and randomPre with text on a serializable DataObj; randomPre is
 * an int, so it cannot hold fractions.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictMonster : DataObj
{
    public DictMonster() { }
    public string name { get; set; }
    public int star { get; set; }
    public int monsterTypeId { get; set; }
    public int randomPre { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
