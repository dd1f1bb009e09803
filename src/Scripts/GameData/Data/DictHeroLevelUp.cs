/*
 * Serializable DataObj record giving one level a float exp and four integer skill level limits,
 * one active and three passive.
 */
using System;

[Serializable]
public class DictHeroLevelUp : DataObj
{
	public int level { get; set; }

	public float exp { get; set; }

	public int activeSkillLevelLimit { get; set; }

	public int passiveSkillLevelLimit1 { get; set; }

	public int passiveSkillLevelLimit2 { get; set; }

	public int passiveSkillLevelLimit3 { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
