/*
 * Serializable DataObj record carrying a single integer inLevel, plus description and version
 * text.
 */
using System;

[Serializable]
public class DictFactionCondition : DataObj
{
	public int inLevel { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
