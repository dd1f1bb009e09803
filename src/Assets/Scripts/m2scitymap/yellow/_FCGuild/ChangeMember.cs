/*
 * Member management dialog. setData fills in the member's details and sets up the buttons from the
 * viewer's duty. Promote and demote send "146" with type "1" or "2". The reply updates both this
 * dialog and the GuildMemberManagerHandler on _optionObj. Kick sends "134"; on success it hides
 * _optionObj, re-lays its grid, lowers the member count and closes this dialog.
 */
using UnityEngine;
using I10NLibrary.Extensions;

public class ChangeMember : ExtendedMonoBehaviour {
	public GameObject changeBtn;
	public UILabel nameLabel;
	public UILabel gongxianLabel;
	public UILabel onlineLabel;
	public GameObject outMember;
	public UITexture tx;
	public GameObject LevelBg;
	public UILabel ptLabel;
	public UILabel TeamLevel;
	private Y4.InstFactionMember _member;
	private GameObject _optionObj;
	public void setData(Y4.InstFactionMember member,GameObject optionObj){
		_member=member;
		setLevel(member.dutyType);
		_optionObj=optionObj;
		nameLabel.text="[FFDE00]"+member.playerName;
		TeamLevel.text=ColorManager.getStrColor("FFDE00",member.playerLevel);
		gongxianLabel.text="[EAE0B5]"+ExtendedMonoBehaviour._("个人贡献")+member.totalContributeValue;
		// lastInTime is parsed as a long; a non-numeric value throws.
		onlineLabel.text="[869fa6]("+Common.TimeParseBySeco(long.Parse(member.lastInTime))+ExtendedMonoBehaviour._("在线")+")";
		tx.mainTexture=ResManager.getRes(UrlManager.MainPlayerHead+member.playerHeadPhoto) as Texture;
		setBtn();
	}
	public void setLevel(string dutyType){
		// Ordinary members get a text label. Other duties get a sprite named "level" plus the duty
		// code, for example "level3" for levelFHZ.
		if(dutyType==GuildConst.levelPT){
			LevelBg.SetActive(false);
			ptLabel.gameObject.SetActive(true);
			ptLabel.text="普通成员";
		}else{
			ptLabel.gameObject.SetActive(false);
			LevelBg.SetActive(true);
			LevelBg.GetComponent<UISprite>().spriteName="level"+dutyType;
			LevelBg.GetComponent<UISprite>().MakePixelPerfect();
		}
	}
	void setBtn(){
		// Only a viewer with duty levelHZ gets promote or demote, which moves an ordinary member
		// up to levelFHZ or a levelFHZ member back down. Other viewers lose the button, and the
		// kick button moves to x = 0.
		if(GuildHandler.myMember.dutyType==GuildConst.levelHZ){
			if(_member.dutyType==GuildConst.levelPT){
				changeBtn.GetComponentInChildren<UILabel>().text="升为副会";
				UIEventListener.Get(changeBtn).onClick=changeToFhz;
			}else if(_member.dutyType==GuildConst.levelFHZ){
				UIEventListener.Get(changeBtn).onClick=changeToPt;
				changeBtn.GetComponentInChildren<UILabel>().text="降为普通";
			}
		}else{
			outMember.transform.localPosition=new Vector3(0,outMember.transform.localPosition.y,outMember.transform.localPosition.z);
			changeBtn.SetActive(false);
		}
		// The kick handler is wired in every case.
		UIEventListener.Get(outMember).onClick=outMemberFromGuild;
	}
	public void changeToFhz(GameObject obj){
		change("1");
	}
	public void changeToPt(GameObject obj){
		change("2");
	}
	public void change(string type){
        Common.netRequest<Y4.ReponseBody>("146", changResult, true, _member.pid, type);
	}
	public void changResult(Y4.ReponseBody data){
		if(data.flag==1){
			// The duty the server returns goes to the list row and its stored member. setBtn then
			// rebuilds this dialog so the button flips between promote and demote.
			_optionObj.GetComponent<GuildMemberManagerHandler>().setLevel(data.instFactionMember[0].dutyType);
			_optionObj.GetComponent<GuildMemberManagerHandler>()._member.dutyType=data.instFactionMember[0].dutyType;
			setLevel(data.instFactionMember[0].dutyType);
			setBtn();
		}
	}
	public void outMemberFromGuild(GameObject o){
        Common.netRequest<Y4.ReponseBody>("134", outResult, true, _member.pid);
	}
	public void outResult(Y4.ReponseBody data){
		if(data.flag==1){
			_optionObj.SetActive(false);
			_optionObj.transform.parent.GetComponent<UIGrid>().Reposition();
			// The count never drops below zero: "5" becomes "4", and both "1" and "0" become "0".
			GuildHandler.myFaction.nowMemberNum=int.Parse(GuildHandler.myFaction.nowMemberNum)-1>0?(int.Parse(GuildHandler.myFaction.nowMemberNum)-1).ToString():0.ToString();
			GameUiHandler.instance.RemoveToGameUi(gameObject);
		}
	}
}
