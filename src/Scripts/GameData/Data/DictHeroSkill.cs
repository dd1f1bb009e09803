/*
 * Serializable DataObj record linking heroId, skillId and skillTypeId integers.
 */
using System;

[Serializable]
public class DictHeroSkill : DataObj
{
	public int heroId { get; set; }

	public int skillId { get; set; }

	public int skillTypeId { get; set; }

	public string version { get; set; }
}
