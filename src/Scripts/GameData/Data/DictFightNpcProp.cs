/*
 * Serializable DataObj record of stat values for one fightNpcId, where most base stats have a
 * matching GrowUp field, all as plain auto-properties.
 */
using System;

[Serializable]
public class DictFightNpcProp : DataObj
{
	public int fightNpcId { get; set; }

	/// <summary>
	/// The GrowUp partners of powerRatio, agileRatio and wisdomRatio come after all three ratios
	/// rather than next to each one.
	/// </summary>
	public float powerRatio { get; set; }

	public float agileRatio { get; set; }

	public float wisdomRatio { get; set; }

	public float powerGrowUp { get; set; }

	public float agileGrowUp { get; set; }

	public float wisdomGrowUp { get; set; }

	/// <summary>
	/// Neither bloodRecover nor interForceRecover has a GrowUp partner, and jointAttackLevel below
	/// has none either.
	/// </summary>
	public float bloodRecover { get; set; }

	public float interForceRecover { get; set; }

	public float speed { get; set; }

	public float speedGrowUp { get; set; }

	public float interCrit { get; set; }

	public float interCritGrowUp { get; set; }

	public float outerCrit { get; set; }

	public float outerCritGrowUp { get; set; }

	/// <summary>
	/// innerDefense, outerDefense and the Level stats below are ints while their GrowUp partners
	/// are floats, so arithmetic mixing them is done in float.
	/// </summary>
	public int innerDefense { get; set; }

	public float innerDefenseGrowUp { get; set; }

	public int outerDefense { get; set; }

	public float outerDefenseGrowUp { get; set; }

	public int suckBloodLevel { get; set; }

	public float suckBloodLevelGrowUp { get; set; }

	public int cureLevel { get; set; }

	public float cureLevelGrowUp { get; set; }

	public int dodgeLevel { get; set; }

	public float dodgeLevelGrowUp { get; set; }

	/// <summary>
	/// hp and hpGrowUp are both ints, unlike every other GrowUp field, which is a float.
	/// </summary>
	public int hp { get; set; }

	public int hpGrowUp { get; set; }

	public int jointAttackLevel { get; set; }

	public string version { get; set; }
}
