/*
 * Serializable DataObj record with only heroTypeName, description and version strings.
 */
using System;

[Serializable]
public class DictHeroAndNpcType : DataObj
{
	public string heroTypeName { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
