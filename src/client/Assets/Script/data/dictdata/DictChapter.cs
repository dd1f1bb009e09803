/*
 * Serializable DataObj record of chapterName, an image string and three integer checkpoint ids,
 * stored as plain properties with no logic.
 */
using UnityEngine;

[System.Serializable]
public class DictChapter : DataObj 
{
	public DictChapter()
	{
	}
	public  string chapterName { get; set; }
	public  string image { get; set; }
	public  int openCheckPointId { get; set; }
	public  int openEliteCheckPointId { get; set; }
	public  int openHeroCheckPointIdByElite { get; set; }
	public  string description { get; set; }
	public  string version { get; set; }
}
