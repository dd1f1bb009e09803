/*
 * Ends the story by removing the BattleUI object if it exists and loading the town scene.
 */
using UnityEngine;

public class StoryFinish : StoryHeroShowBase
{

    public override void action()
    {
        GameObject battleUI = GameObject.Find("BattleUI");
        if (battleUI != null)
        {
            Destroy(battleUI);
        }
        SceneManager.LoadScene(SceneName.town, null, true, true);
    }
}
