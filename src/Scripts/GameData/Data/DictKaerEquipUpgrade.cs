/*
 * Serializable DataObj record of equipTypeId, type, level and rpId integers plus one condition
 * triple, without a description.
 */
using System;

[Serializable]
public class DictKaerEquipUpgrade : DataObj
{
	public int equipTypeId { get; set; }

	public int type { get; set; }

	public int level { get; set; }

	public int rpId { get; set; }

	public int conditionTypeId { get; set; }

	public int conditionObj { get; set; }

	public float conditionValue { get; set; }

	public string version { get; set; }
}
