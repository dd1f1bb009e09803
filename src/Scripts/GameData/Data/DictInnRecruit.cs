/*
 * Serializable DataObj record with a recruitTypeId, one condition triple, and integer prob,
 * rewardLevel and heroStar, plus text.
 */
using System;

[Serializable]
public class DictInnRecruit : DataObj
{
	public int recruitTypeId { get; set; }

	public int conditionTypeId { get; set; }

	public int conditionObj { get; set; }

	public float conditionValue { get; set; }

	public int prob { get; set; }

	public int rewardLevel { get; set; }

	public int heroStar { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
