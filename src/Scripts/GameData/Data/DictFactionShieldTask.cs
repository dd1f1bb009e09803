/*
 * Serializable DataObj record of a name with integer type, targetTypeId, finishNum and
 * doFuctionId, plus description and version.
 */
using System;

[Serializable]
public class DictFactionShieldTask : DataObj
{
	public string name { get; set; }

	public int type { get; set; }

	public int targetTypeId { get; set; }

	public int finishNum { get; set; }

	public int doFuctionId { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
