/*
 * Serializable DataObj record giving a named raffle its integer contributeConsume, goldConsume and
 * times values.
 */
using System;

[Serializable]
public class DictFactionRaffle : DataObj
{
	public string name { get; set; }

	public int contributeConsume { get; set; }

	public int goldConsume { get; set; }

	public int times { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
