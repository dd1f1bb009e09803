/*
 * Serializable DataObj record holding friendlyLevel, type and minLevel integers, one condition
 * triple and an integer prob, with no description field.
 */
using System;

[Serializable]
public class DictFriendFightReward : DataObj
{
	public int friendlyLevel { get; set; }

	public int type { get; set; }

	public int minLevel { get; set; }

	public int conditionTypeId { get; set; }

	public int conditionObj { get; set; }

	public float conditionValue { get; set; }

	public int prob { get; set; }

	public string version { get; set; }
}
