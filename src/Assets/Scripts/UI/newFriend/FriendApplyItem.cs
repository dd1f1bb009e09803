/*
 * Shows one incoming friend request as a row and lets the player accept or refuse it. SetInfo
 * stores the InstFriend and fills the head, VIP, name, fight, club and level labels. A click on
 * either button sends request 200 with the friend's pid and a type of 1 or 2. When the reply has
 * flag 1, FriendHandler.instance refreshes the friend data and SetState hides both buttons and
 * shows the result.
 */
using UnityEngine;
using Y4;

public class FriendApplyItem : I10NLibrary.Extensions.ExtendedMonoBehaviour {

	public  UISprite vipNum;
	public  UITexture mainHead;
	public  UILabel nameLb;
	public  UILabel fightLb;
	public  UILabel clubNameLb;
	public  UILabel levelLb;
	public  GameObject okBtn;
	public  GameObject cancleBtn;
	public  UILabel stateLb;
	
	/// <summary>
	/// Set by SetInfo; ClickHandler reads its pid, so SetInfo must run before either button can be
	/// clicked.
	/// </summary>
	InstFriend instFriend;
	// Use this for initialization
	void Start () {
		UIEventListener.Get (okBtn).onClick = ClickHandler;
		UIEventListener.Get (cancleBtn).onClick = ClickHandler;
		if(okBtn.activeSelf){
			okBtn.GetComponentInChildren<UILabel>().text = @_("同意");
		}
		if(cancleBtn.activeSelf){
			cancleBtn.GetComponentInChildren<UILabel>().text = @_("拒绝");
		}
	}
	
	void ClickHandler(GameObject obj){
		// okBtn gives 1 and any other sender gives 2. The value is sent as the string "1" or "2"
		// and passed on to SetState to pick the result text.
		int type=1;
		if(obj==okBtn){
			type=1;
		}else{
			type=2;
		}
		// Only a reply with flag 1 changes the row; on any other flag the buttons stay visible.
		Common.netRequest("200",delegate(ReponseBody data) {
			if(data.flag==1){
				FriendHandler.instance.UpdateFriendInfo();
				SetState(type);
			}
		},true,instFriend.pid,type+string.Empty);
	}
	
	public void SetInfo(InstFriend inst){
		instFriend=inst;
		mainHead.mainTexture =ResManager.getRes(UrlManager.MainPlayerHead+inst.headPhotoId) as Texture;
		// vipId is parsed as an int and lowered by one for the sprite name, e.g. "3" gives "vip2".
		// int.Parse throws on non-numeric text.
		vipNum.spriteName="vip"+(int.Parse(inst.vipId)-1);
		nameLb.text=ColorManager.getStrColor("FFCC66",inst.name);
		// fightValue is parsed as a float and truncated, e.g. "1234.7" shows 1234.
		fightLb.text = ColorManager.getStrColor("61EA17",CharConfig.Instance.arenaFight+" "+((int)float.Parse(inst.fightValue)));
		// An empty factionName leaves clubNameLb with whatever text it already had.
		if(inst.factionName!=string.Empty){
			clubNameLb.text=ColorManager.getStrColor("EAE0B5",CharConfig.Instance.rankClubName+" "+inst.factionName);
		}
		levelLb.text=ColorManager.getStrColor("EAE0B5",CharConfig.Instance.level+"  "+inst.level);
		stateLb.text=string.Empty;
	}
	
	/// <summary>
	/// FriendApplyView also calls this through SendMessage after a one-key action. Type 2 shows
	/// Refused and any other value shows addEd.
	/// </summary>
	public void SetState(int type){
		okBtn.SetActive(false);
		cancleBtn.SetActive(false);
		stateLb.text=ColorManager.getStrColor("61EA17",type==2?CharConfig.Instance.Refused:CharConfig.Instance.addEd);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
