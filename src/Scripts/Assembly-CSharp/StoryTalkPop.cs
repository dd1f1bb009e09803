/*
 * Shows a speech sprite on the game UI for time seconds, either at the fixed world point inisPos
 * or following the object named thingName. The world point plus offSet is projected through the
 * battle camera to the screen and back through the story UI camera, with z set to 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
public class StoryTalkPop : StoryHeroShowBase
{
	public float time;
	public string url;
	public string thingName;
	public Vector3 offSet;
	public Vector3 inisPos;
	bool isFinish;
	Transform  pop;
	Transform parent;
	public override void action ()
	{
		Vector3 moveToPostion = Vector3.zero;
		pop = NGUITools.AddChild (GlobalDataManager.gameUI.gameObject, ResManager.getRes ("battle/StoryPop") as GameObject).transform;
		// With no thingName, the pop stays in place and is destroyed after time; otherwise
		// followHero moves it and destroys it.
		if (thingName == null || thingName == string.Empty) {
				
						moveToPostion = inisPos;
			UnityEngine.Object.Destroy (pop.gameObject,time);

				} else {
			parent = GameObject.Find(thingName).transform;
			StartCoroutine (followHero ());	
			moveToPostion = parent.position;
		}

		UISprite tsp = pop.GetComponent<UISprite> ();
		tsp.spriteName = url;
		// pop1, pop2 and pop3 get fixed sizes; any other sprite keeps the prefab's size.
		if (url == "pop1") {
						tsp.width = 280;
						tsp.height = 208;
				} else if (url == "pop2") {
				tsp.width = 188;
				tsp.height = 128;
						
				} else if (url == "pop3") {
				tsp.width = 158;
				tsp.height = 140;
				
		}

		Vector3 p = StoryLoadInfo.battleCamera.WorldToScreenPoint (new Vector3 (moveToPostion.x, moveToPostion.y, moveToPostion.z) + offSet);

		Camera uiCam = StoryCtrl.NOWUICAMERA;
		Vector3 p3 = uiCam.ScreenToWorldPoint (p);
		p3.z= 0;
		pop.transform.position =p3;
		


	}
	/// <summary>
	/// Moves the pop every 0.1 seconds until time has passed, then stops and destroys it.
	/// </summary>
	IEnumerator followHero(){
		InvokeRepeating("updatePos",0.1f,0.1f);
		yield return new WaitForSeconds(time);
		
		CancelInvoke("updatePos");

		Destroy(pop.gameObject);
	}
	void updatePos(){
		// Following uses a fixed offset of one unit in x and y instead of offSet, and converts
		// through the camera on the object named UICamera.
		Vector3 p = StoryLoadInfo.battleCamera.WorldToScreenPoint (new Vector3 (parent.position.x+1, parent.position.y+1, parent.position.z));
		Vector3 p2=  GameObject.Find("UICamera").GetComponent<Camera>().ScreenToWorldPoint(p);
		p2.z = 0;
		pop.transform.position =p2;
		
	}
}
