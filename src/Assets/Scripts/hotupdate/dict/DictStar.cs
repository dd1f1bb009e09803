/*
 * Serializable DataObj row whose only own property is a float fightValue.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictStar : DataObj
{
    public DictStar() { }
    public float fightValue { get; set; }
}
