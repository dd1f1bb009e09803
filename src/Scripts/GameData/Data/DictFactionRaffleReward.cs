/*
 * Serializable DataObj record tying a raffleId to an integer prob, one condition triple and an
 * integer showIndex.
 */
using System;

[Serializable]
public class DictFactionRaffleReward : DataObj
{
	public int raffleId { get; set; }

	public int prob { get; set; }

	public int conditionTypeId { get; set; }

	public int conditionObj { get; set; }

	public float conditionValue { get; set; }

	public int showIndex { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
