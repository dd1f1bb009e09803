/*
 * Serializable DataObj record of gold, a float prop, thingId and num, without logic.
 */
using UnityEngine;

[System.Serializable]
public class DictBloodPVPReward : DataObj 
{
	public DictBloodPVPReward()
	{
	}
	public  int gold { get; set; }
	public  float prop { get; set; }
	public  int thingId { get; set; }
	public  int num { get; set; }
	public  string version { get; set; }
}
