/*
 * Serializable DataObj record holding one factionLevel with its exp, memberNum and other integer
 * counts and ids.
 */
using System;

[Serializable]
public class DictFactionLevel : DataObj
{
	public int factionLevel { get; set; }

	public int exp { get; set; }

	public int memberNum { get; set; }

	public int factionShopNum { get; set; }

	public int xianJiTimes { get; set; }

	public int shieldTaskNum { get; set; }

	public int openLiLianId { get; set; }

	/// <summary>
	/// This is the only float among these settings; every other non-string value in the record is
	/// an int.
	/// </summary>
	public float liLianRewardPercent { get; set; }

	public int openLiLianSeatId { get; set; }

	public int liLianQiangJieTimes { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
