/*
 * Serializable DataObj record of three integers and a version string, without logic.
 */
using UnityEngine;

[System.Serializable]
public class DictAbyssRewardItem : DataObj 
{
	public DictAbyssRewardItem()
	{
	}
	public  int abyssTypeId { get; set; }
	public  int type { get; set; }
	public  int limitNum { get; set; }
	public  string version { get; set; }
}
