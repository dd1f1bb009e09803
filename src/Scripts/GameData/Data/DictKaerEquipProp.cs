/*
 * Serializable DataObj record laid out like DictKaerEquipBaseProp, but with level in place of rpId
 * and equipfight in place of equipbasefight.
 */
using System;

[Serializable]
public class DictKaerEquipProp : DataObj
{
	public int equipTypeId { get; set; }

	public int level { get; set; }

	public int propId { get; set; }

	public float fightValue { get; set; }

	public int scopeId { get; set; }

	public int equipfight { get; set; }

	public string version { get; set; }
}
