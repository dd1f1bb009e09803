/*
 * On Start, opens the enter-fight panel in the game UI and builds its tiles. setData opens the
 * arena panel with the response when the flag is 1, then destroys this object either way.
 */
using UnityEngine;
using Y4;

public class OpenEnterFightLogic : MonoBehaviour
{

	// Use this for initialization
	void Start () {
        GameObject obj = GameUiHandler.instance.AddToGameUi(ResManager.getRes("fightResult/enterFightPanel") as GameObject);
        obj.GetComponent<EnterFightHandler>().SetInfo();
	}
	
    public void setData(ReponseBody data)
    {
        if (data.flag == 1)
        {
            GameObject obj = GameUiHandler.instance.AddToGameUi(ResManager.getRes("arena/arenaPanel") as GameObject);
            obj.GetComponent<ArenaPanelHandler>().SetInfo(data);
        }
        // Runs whatever the flag, so this object is removed even when no arena panel opens.
        Destroy(gameObject);
    }
}
