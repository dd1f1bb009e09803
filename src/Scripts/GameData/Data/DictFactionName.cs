/*
 * Serializable DataObj record holding a factionFirstName and factionLastName string pair.
 */
using System;

[Serializable]
public class DictFactionName : DataObj
{
	public string factionFirstName { get; set; }

	public string factionLastName { get; set; }

	public string version { get; set; }
}
