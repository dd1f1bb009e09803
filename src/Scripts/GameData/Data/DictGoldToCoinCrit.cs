/*
 * Serializable DataObj record holding integer critValue and critProp, plus text.
 */
using System;

[Serializable]
public class DictGoldToCoinCrit : DataObj
{
	public int critValue { get; set; }

	public int critProp { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
