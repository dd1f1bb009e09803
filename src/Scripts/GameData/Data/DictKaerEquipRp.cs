/*
 * Serializable DataObj record pairing an integer level with an rpId.
 */
using System;

[Serializable]
public class DictKaerEquipRp : DataObj
{
	public int level { get; set; }

	public int rpId { get; set; }

	public string version { get; set; }
}
