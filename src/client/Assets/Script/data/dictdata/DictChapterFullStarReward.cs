/*
 * Serializable DataObj record tying chapterId and checkPointType to a conditionTypeId,
 * conditionObj and float conditionValue triple; it holds data only.
 */
using UnityEngine;

[System.Serializable]
public class DictChapterFullStarReward : DataObj 
{
	public DictChapterFullStarReward()
	{
	}
	public  int chapterId { get; set; }
	public  int checkPointType { get; set; }
	public  int conditionTypeId { get; set; }
	public  int conditionObj { get; set; }
	public  float conditionValue { get; set; }
	public  string description { get; set; }
	public  string version { get; set; }
}
