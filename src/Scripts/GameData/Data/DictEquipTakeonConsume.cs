/*
 * Serializable DataObj record tying an equipId to one condition triple: integer conditionTypeId
 * and conditionObj, and float conditionValue.
 */
using System;

[Serializable]
public class DictEquipTakeonConsume : DataObj
{
	public int equipId { get; set; }

	public int conditionTypeId { get; set; }

	public int conditionObj { get; set; }

	public float conditionValue { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
