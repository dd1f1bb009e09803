/*
 * Serializable DataObj record tying a heroId to one condition triple and an integer isCanCompound
 * value.
 */
using System;

[Serializable]
public class DictHeroAwaken : DataObj
{
	public int heroId { get; set; }

	public int conditionTypeId { get; set; }

	public int conditionObj { get; set; }

	public float conditionValue { get; set; }

	public int isCanCompound { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
