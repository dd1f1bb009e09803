/*
 * Serializable DataObj record matching times, liLianTypeId and time to one int, int, float
 * condition triple, with no description field.
 */
using System;

[Serializable]
public class DictFactionLiLianQuickFinishConcume : DataObj
{
	public int times { get; set; }

	public int liLianTypeId { get; set; }

	public int time { get; set; }

	public int conditionTypeId { get; set; }

	public int conditionObj { get; set; }

	public float conditionValue { get; set; }

	public string version { get; set; }
}
