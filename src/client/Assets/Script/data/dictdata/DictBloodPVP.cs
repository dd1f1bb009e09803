/*
 * Serializable DataObj record of an integer fightK and five float ratio fields, stored as given
 * with no computation.
 */
using UnityEngine;

[System.Serializable]
public class DictBloodPVP : DataObj 
{
	public DictBloodPVP()
	{
	}
	public  int fightK { get; set; }
	public  float lifeRadio { get; set; }
	public  float outHurtRadio { get; set; }
	public  float innerHurtRadio { get; set; }
	public  float outDefenceRadio { get; set; }
	public  float innerDefenceRadio { get; set; }
	public  string version { get; set; }
}
