/*
 * Serializable DataObj record linking bottleId and group to a conditionTypeId, conditionObj and
 * float conditionValue triple, with integer prop and showOrder; it holds data only.
 */
using UnityEngine;

[System.Serializable]
public class DictBottleReward : DataObj 
{
	public DictBottleReward()
	{
	}
	public  int bottleId { get; set; }
	public  int group { get; set; }
	public  int conditionTypeId { get; set; }
	public  int conditionObj { get; set; }
	public  float conditionValue { get; set; }
	public  int prop { get; set; }
	public  int showOrder { get; set; }
	public  string description { get; set; }
	public  string version { get; set; }
}
