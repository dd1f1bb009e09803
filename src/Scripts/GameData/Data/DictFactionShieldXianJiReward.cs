/*
 * Serializable DataObj record holding a type and a shieldXianJiId with one condition triple, and
 * no description field.
 */
using System;

[Serializable]
public class DictFactionShieldXianJiReward : DataObj
{
	public int type { get; set; }

	public int shieldXianJiId { get; set; }

	public int conditionTypeId { get; set; }

	public int conditionObj { get; set; }

	public float conditionValue { get; set; }

	public string version { get; set; }
}
