/*
 * Serializable DataObj record of a name and sname with a float fightValue, plus text.
 */
using System;

[Serializable]
public class DictFightProp : DataObj
{
	public string name { get; set; }

	public float fightValue { get; set; }

	public string sname { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
