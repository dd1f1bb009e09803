/*
 * Requests arena data when started, opens the arena panel with that data if the reply's flag is 1,
 * and destroys its own object either way.
 */
using UnityEngine;

public class OpenArenaLogic : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		Common.netRequest("48",setData,true);
		
	}
	
	public void setData(Y4.ReponseBody data)
	{
		if(data.flag == 1){
			GameObject go =GameUiHandler.instance.AddToGameUi( ResManager.getRes("MUI/arena/arenaPanel") as GameObject, 1, true);
			ArenaPanelHandler handler = go.GetComponent<ArenaPanelHandler>();
			handler.SetInfo(data);
		}
		Destroy(this.gameObject);
	}
	
}
