/*
 * Serializable DataObj record of a name with integer state, level and maxExp, plus text.
 */
using System;

[Serializable]
public class DictFactionShield : DataObj
{
	public string name { get; set; }

	public int state { get; set; }

	public int level { get; set; }

	public int maxExp { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
