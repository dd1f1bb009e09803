/*
 * Serializable DataObj record pairing equipMagicId and propId with a float fightValue.
 */
using System;

[Serializable]
public class DictEquipMagicProp : DataObj
{
	public int equipMagicId { get; set; }

	public int propId { get; set; }

	public float fightValue { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
