/*
 * Serializable DataObj record of name, desception, an integer functionId and version.
 */
using UnityEngine;

[System.Serializable]
public class DictDayTask : DataObj 
{
	public DictDayTask()
	{
	}
	public  string name { get; set; }
	public  string desception { get; set; }
	public  int functionId { get; set; }
	public  string version { get; set; }
}
