/*
 * Serializable DataObj record tying a level to one condition triple of two ints and a float.
 */
using System;

[Serializable]
public class DictKaerLevelUpConsume : DataObj
{
	public int level { get; set; }

	public int conditionTypeId { get; set; }

	public int conditionObj { get; set; }

	public float conditionValue { get; set; }

	public string version { get; set; }
}
