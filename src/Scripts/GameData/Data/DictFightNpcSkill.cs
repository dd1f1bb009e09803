/*
 * Serializable DataObj record linking a fightNpcId and skillId with an integer dValue.
 */
using System;

[Serializable]
public class DictFightNpcSkill : DataObj
{
	public int fightNpcId { get; set; }

	public int skillId { get; set; }

	public int dValue { get; set; }

	public string version { get; set; }
}
