/*
 * Serializable DataObj record of integer level, levelUpPre, failSubLevel and costGold, plus text.
 */
using System;

[Serializable]
public class DictKaer : DataObj
{
	public int level { get; set; }

	public int levelUpPre { get; set; }

	public int failSubLevel { get; set; }

	public int costGold { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
