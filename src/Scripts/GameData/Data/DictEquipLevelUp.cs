/*
 * Holds one serializable DataObj record of auto-properties: level and rpId, float exp, integer
 * consumeCoin and consumeGold, and float fightValue.
 */
using System;

[Serializable]
public class DictEquipLevelUp : DataObj
{
	public int level { get; set; }

	public int rpId { get; set; }

	public float exp { get; set; }

	public int consumeCoin { get; set; }

	public int consumeGold { get; set; }

	public float fightValue { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
