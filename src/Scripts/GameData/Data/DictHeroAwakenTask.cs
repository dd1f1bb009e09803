/*
 * Serializable DataObj record tying a heroId to a targetTypeId, two integer target conditions and
 * a needNum.
 */
using System;

[Serializable]
public class DictHeroAwakenTask : DataObj
{
	public int heroId { get; set; }

	public int targetTypeId { get; set; }

	public int targetConditionA { get; set; }

	public int targetConditionB { get; set; }

	public int needNum { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
