/*
 * Serializable DataObj record of name, description, version and five integer fields such as
 * thingId and keyThingId, holding data only.
 */
using UnityEngine;

[System.Serializable]
public class DictBottle : DataObj 
{
	public DictBottle()
	{
	}
	public  string name { get; set; }
	public  int image { get; set; }
	public  int thingId { get; set; }
	public  int keyThingId { get; set; }
	public  int useKeyThingNum { get; set; }
	public  int oneKeyGoldNum { get; set; }
	public  string description { get; set; }
	public  string version { get; set; }
}
