/*
 * Holds one combatant's stats and identity for the story battle. StoryHeroHandler treats blood as
 * full health: assigning HeroInfo copies it into current blood, and the health bar shows current
 * blood over this value. The id is the key for the skill and release table lookups in initSkill,
 * and team 0 also uses it to pick the death sound.
 */
using UnityEngine;


public  class BattleHeroVo
{
	public string name;
	public float blood;
	public float speed;
	public int attack;
	
	public int level;
	public int type;
	public int positionId;
	public int attackType;
	public int fightNpcSkillLevel;
	public int npcTypeId;
	public int zhongZuId;
	public int team;
	public int indexOrder;
	public string image;
	public string id;
	public float outerHurt;
	public float interHurt;
	public float outerDefense;
	public float interDefense;
	public int physicsCrit;
	public float innerCrit;
	public float dodge;

	
	//battle hero
	public bool isDead;
	//robot

	public int rpId;
	public int star;

	//real hero;
	public int sex;
	public int lastPower;
	public int lastBlood;
	public int killinternal;//刺杀对手内功
	public int mainskillLevel;//主力技能等级
	public int boolReply;//出手回血
	public int internalReply;//内功再生
	public int vampire;//吸血
	public int cure;//治疗
	public int outhurtreduce;//外功伤害减免
	public int outhurtincrease;//外功伤害加深
	public int innerhurtreduce;//内功伤害减免
	public int innerhurtincrease;//内功伤害加深
	public int injuryResilience;//受伤隐忍

	public float power;//力量
	public float agile;
	public float intellect;//智慧

    public int heroId;


	/// <summary>
	/// The int blood widens to float on assignment; every field not passed here keeps its default
	/// value.
	/// </summary>
	public BattleHeroVo(string name, int blood, float speed, int attack )
	{
		this.name = name;
		this.blood = blood;
		this.speed = speed;
		this.attack = attack;
	}
	public BattleHeroVo ()
	{
		
	}
}
