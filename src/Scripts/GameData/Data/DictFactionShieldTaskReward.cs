/*
 * Serializable DataObj record tying a shieldTaskId to one condition triple: conditionTypeId,
 * conditionObj and float conditionValue.
 */
using System;

[Serializable]
public class DictFactionShieldTaskReward : DataObj
{
	public int shieldTaskId { get; set; }

	public int conditionTypeId { get; set; }

	public int conditionObj { get; set; }

	public float conditionValue { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
