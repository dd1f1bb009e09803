/*
 * Serializable DataObj row holding dialogue content text and a head photo id.
 */
using System;
using UnityEngine;

[System.Serializable]public class DictStoryTalk : DataObj
{
    public DictStoryTalk() { }
    public string content { get; set; }
    public int headPhotoId { get; set; }
}
