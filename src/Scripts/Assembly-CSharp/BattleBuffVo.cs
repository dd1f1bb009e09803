/*
 * One buff entry; StoryHeroHandler destroys its gobj when it clears buffs at the start of each
 * attack.
 */
using UnityEngine;


public  class BattleBuffVo
{
	public int type;
	public int num ;
	public int prop;
	public float value;
	
	
	
	public GameObject gobj;
}
