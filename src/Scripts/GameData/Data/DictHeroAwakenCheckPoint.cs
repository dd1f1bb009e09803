/*
 * Serializable DataObj record of integer settings under a robotName: skillLevel, level, huoLevel,
 * leiLevel, bingLevel, kaerLevel, the kaerequip rpId and level, rpId and functionId.
 */
using System;

[Serializable]
public class DictHeroAwakenCheckPoint : DataObj
{
	public string robotName { get; set; }

	public int skillLevel { get; set; }

	public int level { get; set; }

	public int huoLevel { get; set; }

	public int leiLevel { get; set; }

	public int bingLevel { get; set; }

	public int kaerLevel { get; set; }

	public int kaerequipRpid { get; set; }

	public int kaerequipLevel { get; set; }

	public int rpId { get; set; }

	public int functionId { get; set; }

	public string descption { get; set; }

	public string version { get; set; }
}
