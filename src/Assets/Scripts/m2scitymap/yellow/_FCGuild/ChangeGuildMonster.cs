/*
 * Shows one member's name with a button that sends request "148" with that member's pid. On
 * success the current player's own duty type becomes "4", the value GuildConst names levelPT.
 */
using UnityEngine;

public class ChangeGuildMonster : MonoBehaviour {
	public UILabel nameLabel;
	public GameObject btn;
	private Y4.InstFactionMember _meber;
	private GameObject _optionObj;
	public void setData(Y4.InstFactionMember meber,GameObject optionObj){
		_optionObj=optionObj;
		_meber=meber;
		nameLabel.text="[FFDE00]"+meber.playerName;
		UIEventListener.Get(btn).onClick=changeMonster;
	}
	
	void changeMonster(GameObject obj){
        Common.netRequest<Y4.ReponseBody>("148",changeMonsterResult,true, _meber.pid);
    }
	void changeMonsterResult(Y4.ReponseBody data){
		if(data.flag==1){
			GuildHandler.myMember.dutyType="4";
		}
	}
}
