/*
 * Serializable DataObj record tying an achievementId to one condition triple of two ints and a
 * float.
 */
using System;

[Serializable]
public class DictFriendAchievementReward : DataObj
{
	public int achievementId { get; set; }

	public int conditionTypeId { get; set; }

	public int conditionObj { get; set; }

	public float conditionValue { get; set; }

	public string version { get; set; }
}
