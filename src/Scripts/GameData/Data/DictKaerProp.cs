/*
 * Serializable DataObj record of level, propId and type integers with two floats, fightValue and
 * kaerfight.
 */
using System;

[Serializable]
public class DictKaerProp : DataObj
{
	public int level { get; set; }

	public int propId { get; set; }

	public float fightValue { get; set; }

	public float kaerfight { get; set; }

	public int type { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
