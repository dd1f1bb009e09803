/*
 * Serializable DataObj record holding one condition triple of two ints and a float, plus text.
 */
using System;

[Serializable]
public class DictFirstRechargeReward : DataObj
{
	public int conditionTypeId { get; set; }

	public int conditionObj { get; set; }

	public float conditionValue { get; set; }

	public string description { get; set; }

	public string version { get; set; }
}
