/*
 * Starts story segment startNewStoryIndex once the hero's blood falls to or below blood, at most
 * once.
 */
using UnityEngine;

public class StoryHeroBloodEvent : MonoBehaviour
{
	public int blood = 0;
	
	public int startNewStoryIndex = 0;

	private bool triggered = false;

	void Update()
	{
		if(!triggered && GetComponent<StoryHeroVo>().blood <= blood){
			if(startNewStoryIndex != 0){
				triggered = true;
				GameObject.Find("StoryCtrl").GetComponent<StoryCtrl>().startStory(startNewStoryIndex);
			}
		}
	}
}
