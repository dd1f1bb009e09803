/*
 * Serializable DataObj record tying a friendlyLevel to one condition triple of two ints and a
 * float.
 */
using System;

[Serializable]
public class DictFriendGameReward : DataObj
{
	public int friendlyLevel { get; set; }

	public int conditionTypeId { get; set; }

	public int conditionObj { get; set; }

	public float conditionValue { get; set; }

	public string version { get; set; }
}
