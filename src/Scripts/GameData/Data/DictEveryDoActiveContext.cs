/*
 * Serializable DataObj record giving an everyDoActiveItemId a finishTimes count, plus text fields.
 */
using System;

[Serializable]
public class DictEveryDoActiveContext : DataObj
{
	public int everyDoActiveItemId { get; set; }

	public int finishTimes { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
