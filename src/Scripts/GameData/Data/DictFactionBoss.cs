/*
 * Serializable DataObj record of auto-properties where image is an int, alongside integer
 * fightNpcId, indexOrder, maxLevel and openFactionLevel settings.
 */
using System;

[Serializable]
public class DictFactionBoss : DataObj
{
	public string name { get; set; }

	public int image { get; set; }

	public int fightNpcId { get; set; }

	public int indexOrder { get; set; }

	public int maxLevel { get; set; }

	public int openFactionLevel { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
