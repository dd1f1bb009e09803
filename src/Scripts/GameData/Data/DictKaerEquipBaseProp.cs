/*
 * Serializable DataObj record for equipTypeId, rpId and propId with a float fightValue, and
 * integer scopeId and equipbasefight.
 */
using System;

[Serializable]
public class DictKaerEquipBaseProp : DataObj
{
	public int equipTypeId { get; set; }

	public int rpId { get; set; }

	public int propId { get; set; }

	public float fightValue { get; set; }

	public int scopeId { get; set; }

	public int equipbasefight { get; set; }

	public string version { get; set; }
}
