/*
 * Serializable DataObj record for a heroId and starId pair with float power, agile and wisdom
 * GrowUp values.
 */
using System;

[Serializable]
public class DictHeroStar : DataObj
{
	public int heroId { get; set; }

	public int starId { get; set; }

	public float powerGrowUp { get; set; }

	public float agileGrowUp { get; set; }

	public float wisdomGrowUp { get; set; }

	public string version { get; set; }
}
