/*
 * Serializable object holding a string id and class name.
 */
using UnityEngine;

[System.Serializable]
public class DataObj
{
    public string id { get; set; }
    public string className { get; set; }
}
