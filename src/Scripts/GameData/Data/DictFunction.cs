/*
 * Serializable DataObj record of name and sname with integer openLevel, openDay, isShow and
 * fightTypeId values.
 */
using System;

[Serializable]
public class DictFunction : DataObj
{
	public string name { get; set; }

	public int openLevel { get; set; }

	public int openDay { get; set; }

	public int isShow { get; set; }

	public int fightTypeId { get; set; }

	public string sname { get; set; }

	public string version { get; set; }
}
