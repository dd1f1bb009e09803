/*
 * Serializable DataObj record holding shieldState and shieldLevel, integer type and typeFunction,
 * and one condition triple of two ints and a float.
 */
using System;

[Serializable]
public class DictFactionShieldAddition : DataObj
{
	public int shieldState { get; set; }

	public int shieldLevel { get; set; }

	public int type { get; set; }

	public int typeFunction { get; set; }

	public int conditionTypeId { get; set; }

	public int conditionObj { get; set; }

	public float conditionValue { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
