/*
 * Serializable DataObj record with name, desception and version strings only.
 */
using System;

[Serializable]
public class DictFactionShieldAdditionType : DataObj
{
	public string name { get; set; }

	public string desception { get; set; }

	public string version { get; set; }
}
