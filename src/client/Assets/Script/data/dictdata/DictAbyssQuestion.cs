/*
 * Serializable DataObj record of three string properties, with no logic.
 */
using UnityEngine;

[System.Serializable]
public class DictAbyssQuestion : DataObj 
{
	public DictAbyssQuestion()
	{
	}
	public  string name { get; set; }
	public  string description { get; set; }
	public  string version { get; set; }
}
