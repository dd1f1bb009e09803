/*
 * Serializable DataObj record linking heroId, rpId and equipId with an integer indexOrder.
 */
using System;

[Serializable]
public class DictHeroEquip : DataObj
{
	public int heroId { get; set; }

	public int rpId { get; set; }

	public int equipId { get; set; }

	public int indexOrder { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
