/*
 * Serializable DataObj record with only name, sname and version strings.
 */
using System;

[Serializable]
public class DictFightType : DataObj
{
	public string name { get; set; }

	public string sname { get; set; }

	public string version { get; set; }
}
