/*
 * Serializable DataObj record of changeTimes plus the conditionTypeId, conditionObj and float
 * conditionValue triple, with no logic.
 */
using UnityEngine;

[System.Serializable]
public class DictChangeNameConsume : DataObj 
{
	public DictChangeNameConsume()
	{
	}
	public  int changeTimes { get; set; }
	public  int conditionTypeId { get; set; }
	public  int conditionObj { get; set; }
	public  float conditionValue { get; set; }
	public  string description { get; set; }
	public  string version { get; set; }
}
