/*
 * Serializable DataObj record keyed by heroAndNpcTypeId and propTypeId, carrying six float stat
 * values; it stores them as given and computes nothing.
 */
using UnityEngine;

[System.Serializable]
public class DictBaserProp : DataObj 
{
	public DictBaserProp()
	{
	}
	public  int heroAndNpcTypeId { get; set; }
	public  int propTypeId { get; set; }
	public  float blood { get; set; }
	public  float outerHurt { get; set; }
	public  float interHurt { get; set; }
	public  float outerDefense { get; set; }
	public  float interDefense { get; set; }
	public  float boolReply { get; set; }
	public  string version { get; set; }
}
