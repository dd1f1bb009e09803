/*
 * Serializable DataObj record of four strings and one integer doTypeId, with no logic.
 */
using UnityEngine;

[System.Serializable]
public class DictDoWay : DataObj 
{
	public DictDoWay()
	{
	}
	public  string name { get; set; }
	public  int doTypeId { get; set; }
	public  string description { get; set; }
	public  string sname { get; set; }
	public  string version { get; set; }
}
