/*
 * Serializable DataObj record of a name string and an integer functionId.
 */
using System;

[Serializable]
public class DictHeroAwakenTaskType : DataObj
{
	public string name { get; set; }

	public int functionId { get; set; }

	public string version { get; set; }
}
