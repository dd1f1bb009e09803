/*
 * Serializable DataObj record with an integer equipTypeId, an integer imageId and a name.
 */
using System;

[Serializable]
public class DictKaerEquip : DataObj
{
	public int equipTypeId { get; set; }

	public string name { get; set; }

	public int imageId { get; set; }

	public string version { get; set; }
}
