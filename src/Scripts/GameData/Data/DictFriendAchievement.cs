/*
 * Serializable DataObj record of integer type and needNum with name, descption and version
 * strings.
 */
using System;

[Serializable]
public class DictFriendAchievement : DataObj
{
	public int type { get; set; }

	public string name { get; set; }

	public int needNum { get; set; }

	public string descption { get; set; }

	public string version { get; set; }
}
