/*
 * Serializable DataObj record with the largest field set of these classes: names, ordering
 * integers, three powerConsume values, float x and y, reward-count bounds and image ids, all held
 * without logic.
 */
using UnityEngine;

[System.Serializable]
public class DictCheckPoint : DataObj 
{
	/// <summary>
	/// The empty constructor leaves every property at its default, so strings are null and numbers
	/// zero until the caller assigns them.
	/// </summary>
	public DictCheckPoint()
	{
	}
	public  string checkPointName { get; set; }
	public  int checkPointType { get; set; }
	public  string image { get; set; }
	public  int chapterId { get; set; }
	public  int indexOrder { get; set; }
	public  int typeOrder { get; set; }
	public  int powerConsumeNeed { get; set; }
	public  int powerConsumeSuccess { get; set; }
	public  int powerConsumeFail { get; set; }
	public  int fightNum { get; set; }
	public  float x { get; set; }
	public  float y { get; set; }
	public  int fightRepeatTimes { get; set; }
	public  int minRewardTimes { get; set; }
	public  int maxRewardTimes { get; set; }
	public  int heroLevel { get; set; }
	public  int checkPointImg { get; set; }
	public  int rpId { get; set; }
	public  int bossImgId { get; set; }
	public  string description { get; set; }
	public  string version { get; set; }
}
