/*
 * startShow launches every step's startWaitTime coroutine in the same frame, so steps run side by
 * side, each paced by its own wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StoryHeroShowSteps:MonoBehaviour{
	public string tip;

	public int storyIndex;

	public List<StoryHeroShowBase> steps = new List<StoryHeroShowBase>();

	public void startShow(){
		StartCoroutine(startAction());
	}

	IEnumerator startAction(){
		foreach(StoryHeroShowBase step in steps){
			StartCoroutine(step.startWaitTime());
		}
		yield return 0;
	}

	void Update(){
	}
}
