/*
 * Serializable DataObj record of a name with integer type, thingId, rpId, level, exp and
 * fenJieExp, plus text.
 */
using System;

[Serializable]
public class DictKaerElement : DataObj
{
	public string name { get; set; }

	public int type { get; set; }

	public int thingId { get; set; }

	public int rpId { get; set; }

	public int level { get; set; }

	public int exp { get; set; }

	public int fenJieExp { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
