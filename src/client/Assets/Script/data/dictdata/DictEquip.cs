/*
 * Serializable DataObj record of name, sname, description, version, three integers and a float
 * fightvalue, stored without computation.
 */
using UnityEngine;

[System.Serializable]
public class DictEquip : DataObj 
{
	public DictEquip()
	{
	}
	public  string name { get; set; }
	public  int rpId { get; set; }
	public  int heroLevel { get; set; }
	public  int thingId { get; set; }
	public  float fightvalue { get; set; }
	public  string sname { get; set; }
	public  string description { get; set; }
	public  string version { get; set; }
}
