/*
 * Serializable DataObj record of a name, an integer image and getLevel, plus text.
 */
using System;

[Serializable]
public class DictGoldHand : DataObj
{
	public string name { get; set; }

	public int image { get; set; }

	public int getLevel { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
