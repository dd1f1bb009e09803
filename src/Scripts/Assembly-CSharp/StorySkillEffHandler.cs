/*
 * Story step whose action only runs the base StoryHeroShowBase action.
 */
using UnityEngine;

public class StorySkillEffHandler : StoryHeroShowBase {

	public override void action ()
	{

		base.action ();
	}
}
