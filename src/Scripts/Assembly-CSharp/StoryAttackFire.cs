/*
 * Flies one skill projectile from its attacker to a target point and then resolves the hit.
 * StoryHeroHandler creates it, sets attackHero and attackPosition, and calls loader with the skill
 * id. loader picks an effect prefab, and show tweens it either straight or in an arc through a
 * raised midpoint. When iTween finishes, it calls attackEnd on this object, which spawns hit
 * effects, lowers target marks, shakes the battle root, returns the attacker to idle and destroys
 * both the effect and this object.
 */
using UnityEngine;
using System.Collections.Generic;
using Y4;
using System;
using ProtoBuf;

using LitJson;

public class StoryAttackFire :MonoBehaviour
{
	public StoryHeroHandler attackHero;
	public List<StoryHeroHandler> targetlist;
	public Vector3 attackPosition;
	public Transform effTransform;
	
	
	
	/// <summary>
	/// Tries battle/skill/&lt;id&gt;_eff_1, then the Sphere resource, and falls back to an empty
	/// GameObject, so show always gets an object to move.
	/// </summary>
	public void loader(string url)
	{
		
		
		GameObject obj;
		UnityEngine.Object attackFire = Resources.Load("battle/skill/" +url+"_eff_1");

		if (attackFire == null)
		{
			attackFire = Resources.Load("Sphere");
		}
	
		if (attackFire != null)
		{
			obj = Instantiate(attackFire) as GameObject;
		}
		else
		{
			obj = new GameObject();
		}
		
		this.show(obj);
	}
	void show(GameObject eff){
		effTransform =eff.transform;
		eff.transform.parent = GameObject.Find("battle").transform;
		
		// Puts this helper at the attacker's x and z, one unit above the new effect's height; its
		// position is the start point for both the arc and the move time.
		this.transform.position = new Vector3(attackHero.transform.position.x,eff.transform.position.y+1,attackHero.transform.position.z);
		// Keeps a reference to the attacker's target list, so attackEnd still has the list after
		// the attacker's property is set to null.
		this.targetlist = attackHero.NowTargetList;
		
			
		// The effect is reset, then placed on the attacker, turned the same way and aimed at the
		// target point.
		eff.transform.position = Vector3.zero;
		eff.transform.localPosition = Vector3.zero;		

		eff.transform.localRotation = attackHero.transform.localRotation;
		Vector3 cc = attackHero.transform.position;
		eff.transform.position = cc;
		
		eff.transform.LookAt(attackPosition);
		if( attackHero.attackingSkill.dictSkil.fireAttackPlayType ==2){
			// The arc midpoint lies halfway along x and z at an absolute height of 2: from (0,_,0)
			// to (4,0,2) it is (2,2,1).
			Vector3 zp = attackPosition- this.transform.position;
			zp.y =2;
			zp.x *=0.5f;
			zp.z *=0.5f;
			zp.x+=this.transform.position.x;
			zp.z+=this.transform.position.z;
			
			
			Vector3[] path = new Vector3[]{zp,attackPosition};
			// Both tweens take their duration from BattleLogic.getMoveTime over the same start and
			// end points, and both call attackEnd on this helper's object, not on the effect.
			iTween.MoveTo(eff,iTween.Hash(
				"path",path,
				"time",  BattleLogic.getMoveTime(this.transform.position,attackPosition),
				"oncomplete", "attackEnd",
				"oncompletetarget", gameObject,
				"easetype", iTween.EaseType.easeInOutQuad
				));
		}else{
			
		
		iTween.MoveTo(eff,iTween.Hash(
			"position", attackPosition,
			"time",  BattleLogic.getMoveTime(this.transform.position,attackPosition),
			"oncomplete", "attackEnd",
			"oncompletetarget", gameObject,
			"easetype", iTween.EaseType.easeInOutQuad
			));
		}
		
	}
	
	/// <summary>
	/// Runs once when the tween ends. The hit effect battle/skill/&lt;skill id&gt;_eff_2 is
	/// optional; hitEffPlayType 2 places one copy on each target instead of one at the area point.
	/// </summary>
	void attackEnd ()
	{
		UnityEngine.Object tex = Resources.Load("battle/skill/" +attackHero.attackingSkill.dictSkil.id+"_eff_2");	
		bool e =false;
		
		if(attackHero.attackingSkill.dictSkil.hitEffPlayType ==2){
			e = true;
		}
		
		foreach (StoryHeroHandler heroItems in targetlist) {
			// The mark is lowered before the dead check, so dead targets lose it too, but only
			// living targets are clamped back to zero.
			heroItems.markNum --;
			
			if (heroItems.isDead == true) {
				continue;
			}
			
			if (heroItems.markNum < 0) {
				heroItems.markNum = 0;
			}
			// Per-target hit effect, parented under battle and removed after 3 seconds.
			if(tex != null && e){
				GameObject effEnd = Instantiate(tex) as GameObject;
				effEnd.transform.parent = GameObject.Find("battle").transform;
				effEnd.transform.position = new Vector3(heroItems.transform.position.x,heroItems.transform.position.y,heroItems.transform.position.z);
				effEnd.transform.localRotation = attackHero.transform.localRotation;
				
				Destroy(effEnd,3f);
			}
				
		}
		if(tex != null && !e){
			GameObject effEnd = Instantiate(tex) as GameObject;
			effEnd.transform.localRotation = this.transform.localRotation;
			effEnd.transform.parent = GameObject.Find("battle").transform;

			Vector3 moveToPostion = Vector3.zero;
				
				// This reads attackHero.NowTargetList, which is only set to null further down;
				// moving that line above this call would hand it null.
				moveToPostion = StoryPositionHandler.getAttackMoveToPosition(attackHero.Team,attackHero.attackingSkill.dictSkil.playPosition,attackHero.NowTargetList,attackHero.inRound,attackHero.attackingSkill.dictSkil.scopeId,false);
				effEnd.transform.position = moveToPostion;
				Destroy(effEnd,3f);
			

		}
		
		iTween.ShakePosition(GameObject.Find("battle"),new Vector3(0.2f,0.2f,0.2f),0.2f);
		

		// Frees the attacker for its next action, turns it back to its default facing and lets
		// BattleLogic decide whether the fight is over.
		attackHero.NowTargetList = null;		
		attackHero.isAttack = false;
		attackHero.initLookAt ();
		
		
		
		BattleLogic.checkIsOver ();
		attackHero.play ("Idle1");
		// Removes the travelled effect and this helper; any hit effects are removed on their own
		// 3-second timers.
		Destroy(effTransform.gameObject);
		Destroy(this.gameObject);
		
	}
	
}
