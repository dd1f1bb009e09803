/*
 * Holds round, buyVipId, indexOrder and buyConcume integers with text fields on a serializable
 * DataObj, all settable without validation.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictMagicBook : DataObj
{
    public DictMagicBook() { }
    public int round { get; set; }
    public int buyVipId { get; set; }
    public int indexOrder { get; set; }
    public int buyConcume { get; set; }
    public string description { get; set; }
    public string version { get; set; }
}
