/*
 * Serializable DataObj record of a name string with integer level, isChat and isPlayerName values.
 */
using System;

[Serializable]
public class DictFilterWords : DataObj
{
	public string name { get; set; }

	public int level { get; set; }

	public int isChat { get; set; }

	public int isPlayerName { get; set; }

	public string version { get; set; }
}
