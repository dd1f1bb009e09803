using UnityEngine;

public class StoryHeroBloodEvent : MonoBehaviour
{
	public int blood = 0;
	
	public int startNewStoryIndex = 0;

	void Update()
	{
		if(GetComponent<StoryHeroVo>().blood <= blood){
			if(startNewStoryIndex != 0){
				GameObject.Find("StoryCtrl").GetComponent<StoryCtrl>().startStory(startNewStoryIndex);
			}
		}
	}
}
