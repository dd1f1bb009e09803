/*
 * Serializable DataObj record relating heroTypeId to targetHeroTypeId with a float addValue and
 * integer validLevel and myLevel.
 */
using System;

[Serializable]
public class DictHeroTypeRestrain : DataObj
{
	public int heroTypeId { get; set; }

	public int validLevel { get; set; }

	public int targetHeroTypeId { get; set; }

	public float addValue { get; set; }

	public int myLevel { get; set; }

	public string version { get; set; }
}
