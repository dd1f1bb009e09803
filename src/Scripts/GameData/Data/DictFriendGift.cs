/*
 * Serializable DataObj record giving a thingId its integer addFriendlyNum and price, plus name and
 * descption.
 */
using System;

[Serializable]
public class DictFriendGift : DataObj
{
	public int thingId { get; set; }

	public int addFriendlyNum { get; set; }

	public string name { get; set; }

	public int price { get; set; }

	public string descption { get; set; }

	public string version { get; set; }
}
