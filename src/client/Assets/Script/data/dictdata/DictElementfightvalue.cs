/*
 * Serializable DataObj record pairing an integer level with an integer elementfightvalue, plus two
 * strings.
 */
using UnityEngine;

[System.Serializable]
public class DictElementfightvalue : DataObj 
{
	public DictElementfightvalue()
	{
	}
	public  int level { get; set; }
	public  int elementfightvalue { get; set; }
	public  string description { get; set; }
	public  string version { get; set; }
}
