/*
 * Serializable DataObj record of four string properties: name, sname, description and version.
 */
using UnityEngine;

[System.Serializable]
public class DictConditionType : DataObj 
{
	public DictConditionType()
	{
	}
	public  string name { get; set; }
	public  string sname { get; set; }
	public  string description { get; set; }
	public  string version { get; set; }
}
