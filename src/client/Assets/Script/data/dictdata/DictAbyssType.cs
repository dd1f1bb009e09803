/*
 * Serializable DataObj record holding a name, a minLevel and maxLevel pair and four fightNpc
 * integers; values are stored as given, with no range checks.
 */
using UnityEngine;

[System.Serializable]
public class DictAbyssType : DataObj 
{
	public DictAbyssType()
	{
	}
	public  string name { get; set; }
	public  int minLevel { get; set; }
	public  int maxLevel { get; set; }
	public  int fightNpcId { get; set; }
	public  int fightNpcLevel { get; set; }
	public  int fightNpcPosition { get; set; }
	public  int fightNpcSkillLevel { get; set; }
	public  string version { get; set; }
}
