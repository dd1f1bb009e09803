/*
 * Serializable DataObj record holding only name and version strings.
 */
using System;

[Serializable]
public class DictHeroType : DataObj
{
	public string name { get; set; }

	public string version { get; set; }
}
