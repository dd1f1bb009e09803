/*
 * Serializable DataObj record tying a bossId and bossLevel to an integer type, an integer prob and
 * one condition triple (conditionTypeId, conditionObj, conditionValue).
 */
using System;

[Serializable]
public class DictFactionBossReward : DataObj
{
	public int bossId { get; set; }

	public int bossLevel { get; set; }

	public int type { get; set; }

	public int conditionTypeId { get; set; }

	public int conditionObj { get; set; }

	public float conditionValue { get; set; }

	public int prob { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
