/*
 * Serializable DataObj record holding equipId, level and an integer exp, plus text fields.
 */
using System;

[Serializable]
public class DictEquipMagic : DataObj
{
	public int equipId { get; set; }

	public int level { get; set; }

	public int exp { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
