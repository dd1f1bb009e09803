/*
 * Holds a hero's steps and starts every step whose storyIndex matches the given segment, including
 * several with the same index.
 */
using System.Collections.Generic;
using UnityEngine;
//剧情中的单个英雄脚本
public class StoryHeroCtrl:MonoBehaviour{

	public List<StoryHeroShowSteps> allStep = new List<StoryHeroShowSteps>();
    //开始剧情行动 index表示当前的剧情段
    public void heroStartStory(int storyIndex){
		foreach(StoryHeroShowSteps step in allStep){
			if(storyIndex == step.storyIndex){
				step.startShow();
			}
		}
	}
}
