/*
 * Shared story-battle flags; StoryHeroHandler skips its per-frame work while isPlayingKareSkill is
 * true.
 */
using UnityEngine;


public class Story1Handler : MonoBehaviour {
	
	
	
	
	public bool isOver ;
	


	public static int  isAllSkill = 0;

	public bool isPlayingKareSkill = false;



}
