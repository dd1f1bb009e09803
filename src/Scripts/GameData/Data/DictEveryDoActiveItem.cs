/*
 * Serializable DataObj record of auto-properties: name and sname strings, integer openLevel and
 * functionId, and description and version text.
 */
using System;

[Serializable]
public class DictEveryDoActiveItem : DataObj
{
	public string name { get; set; }

	public int openLevel { get; set; }

	public int functionId { get; set; }

	public string description { get; set; }

	public string sname { get; set; }

	public string version { get; set; }
}
