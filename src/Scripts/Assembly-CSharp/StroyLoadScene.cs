/*
 * Story step that starts asynchronous loading of the scene named sceneName.
 */
using UnityEngine;

public class StroyLoadScene : StoryHeroShowBase
{
	public string sceneName;
	public override void action ()
	{
		Application.LoadLevelAsync(sceneName);
	}
}
