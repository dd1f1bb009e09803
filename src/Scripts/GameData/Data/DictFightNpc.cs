/*
 * Serializable DataObj record of auto-properties for one fight NPC, with integer star, type, sex,
 * zhongZuId, zhenYingId and sound ids.
 */
using System;

[Serializable]
public class DictFightNpc : DataObj
{
	public string npcName { get; set; }

	public int npcStar { get; set; }

	public int rpId { get; set; }

	public int npcTypeId { get; set; }

	/// <summary>
	/// This is a string here, whereas DictFactionBoss.image is an int.
	/// </summary>
	public string image { get; set; }

	public int sex { get; set; }

	public int zhongZuId { get; set; }

	public int zhenYingId { get; set; }

	public int deadSoundId { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
