/*
 * Serializable DataObj row linking an ordering index to a checkpoint id.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictSpaceVoid : DataObj
{
    public DictSpaceVoid() { }
    public int indexOrder { get; set; }
    public int checkPointId { get; set; }
}
