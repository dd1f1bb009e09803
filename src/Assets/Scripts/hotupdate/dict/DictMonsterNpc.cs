/*
 * Groups typeId, fightNpcId, positionId and bossId integers with text; any id that is never set
 * reads as 0.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictMonsterNpc : DataObj
{
    public DictMonsterNpc() { }
    public int typeId { get; set; }
    public int fightNpcId { get; set; }
    public int positionId { get; set; }
    public int bossId { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
