/*
 * Serializable DataObj record of name, sname, a float valve and a version string.
 */
using UnityEngine;

[System.Serializable]
public class DictConstant : DataObj 
{
	public DictConstant()
	{
	}
	public  string name { get; set; }
	public  string sname { get; set; }
	public  float valve { get; set; }
	public  string version { get; set; }
}
