/*
 * Serializable DataObj record pairing rewardItemId with a conditionTypeId, conditionObj and float
 * conditionValue triple; it holds data only.
 */
using UnityEngine;

[System.Serializable]
public class DictAbyssReward : DataObj 
{
	public DictAbyssReward()
	{
	}
	public  int rewardItemId { get; set; }
	public  int conditionTypeId { get; set; }
	public  int conditionObj { get; set; }
	public  float conditionValue { get; set; }
	public  string version { get; set; }
}
