/*
 * Serializable DataObj record of auto-properties: a name, integer type, level, stateNum, time and
 * prob, then description and version text.
 */
using System;

[Serializable]
public class DictFactionLiLian : DataObj
{
	public string name { get; set; }

	public int type { get; set; }

	public int level { get; set; }

	public int stateNum { get; set; }

	public int time { get; set; }

	public int prob { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
