/*
 * Serializable DataObj record for one hero: name and sname strings plus integer ids,
 * defaultPosition, sex, initStar and armorType.
 */
using System;

[Serializable]
public class DictHero : DataObj
{
	public string name { get; set; }

	public int heroTypeId { get; set; }

	public int zhongZuId { get; set; }

	public int zhenYingId { get; set; }

	/// <summary>
	/// This is a string here, as in DictFightNpc.
	/// </summary>
	public string image { get; set; }

	public int defaultPosition { get; set; }

	public int sex { get; set; }

	public int initStar { get; set; }

	public int deadSoundId { get; set; }

	public int armorType { get; set; }

	public string sname { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
