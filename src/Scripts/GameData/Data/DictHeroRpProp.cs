/*
 * Serializable DataObj record for a heroId and rpId pair with float power, agile and wisdom ratios
 * and a float speed.
 */
using System;

[Serializable]
public class DictHeroRpProp : DataObj
{
	public int rpId { get; set; }

	public int heroId { get; set; }

	public float powerRatio { get; set; }

	public float agileRatio { get; set; }

	public float wisdomRatio { get; set; }

	public float speed { get; set; }

	public string version { get; set; }
}
