/*
 * Serializable DataObj record of integer level, needExp and givePhyNum, plus version.
 */
using System;

[Serializable]
public class DictFriendLevel : DataObj
{
	public int level { get; set; }

	public int needExp { get; set; }

	public int givePhyNum { get; set; }

	public string version { get; set; }
}
