/*
 * On start, plays the animations of the object named 200 one after another, four seconds apart,
 * from Idle1 through to Die.
 */
using UnityEngine;
using System.Collections.Generic;
using Y4;
using System.Collections;
using ProtoBuf;
using LitJson;



public class tempBossScript : MonoBehaviour
{
	
	
	
	private Transform boss;
	void Start(){
		// An object named 200 must exist when Start runs, because its transform is read straight
		// from the find.
		boss = GameObject.Find("200").transform;
		StartCoroutine(showInfo());
	}
	
	private IEnumerator showInfo()
	{
		boss.animation.Play("Idle1");
		yield return new WaitForSeconds(4f);
		boss.animation.Play("Idle3");
		yield return new WaitForSeconds(4f);
		boss.animation.Play("Ready");
		yield return new WaitForSeconds(4f);
		boss.animation.Play("Attack");
		yield return new WaitForSeconds(4f);
		boss.animation.Play("Skill1");
		yield return new WaitForSeconds(4f);
		boss.animation.Play("Skill2");
		yield return new WaitForSeconds(4f);
		boss.animation.Play("Skill3");
		yield return new WaitForSeconds(4f);
		boss.animation.Play("Skill4");
		yield return new WaitForSeconds(4f);
		boss.animation.Play("Hurt");
		yield return new WaitForSeconds(4f);
		// The coroutine ends after Die, so the sequence plays once and does not repeat.
		boss.animation.Play("Die");
		

		
	}
}
