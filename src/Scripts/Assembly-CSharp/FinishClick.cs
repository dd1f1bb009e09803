/*
 * Ends a story on click. It destroys the story UI, the pop, the battle UI and the object named w,
 * re-enables the story camera if one is set, and then loads the town scene.
 */
using UnityEngine;


public class FinishClick : MonoBehaviour
{

	void OnClick ()
	{
		Destroy(GameObject.Find("StoryUI"));
		if(StoryShowKaer.uiCamera != null){
			
			StoryShowKaer.uiCamera.enabled = true;
		}
		GameObject storyPop = GameObject.Find ("StoryPop");		
		if (storyPop != null) {
			Destroy (storyPop);
		}

		
		GameObject battleUI = GameObject.Find ("BattleUI");		
		if (battleUI != null) {
			Destroy (battleUI);
		}
		
		GameObject ww = GameObject.Find ("w");		
		if (ww != null) {
			Destroy (ww);
		}


		SceneManager.LoadScene (SceneName.town, null, true, true);
	}
}
