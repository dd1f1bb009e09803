/*
 * Serializable DataObj record holding integer buyTimes and goldConsume with a float coinRadio.
 */
using System;

[Serializable]
public class DictGoldToCoin : DataObj
{
	public int buyTimes { get; set; }

	public int goldConsume { get; set; }

	public float coinRadio { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
