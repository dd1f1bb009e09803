/*
 * Serializable DataObj record with only name, description and version strings.
 */
using System;

[Serializable]
public class DictFactionShieldTaskType : DataObj
{
	public string name { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
