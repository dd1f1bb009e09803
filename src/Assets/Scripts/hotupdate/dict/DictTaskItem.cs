/*
 * Serializable DataObj row for a task item: name, type id, ordering index and description.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictTaskItem : DataObj
{
    public DictTaskItem() { }
    public string name { get; set; }
    public int taskItemTypeId { get; set; }
    public int indexOrder { get; set; }
    public string description { get; set; }
}
