/*
 * Action menu for one selected friend. Six buttons are labelled from btnName by index, and each
 * index opens a panel or starts a fight. The static instFriend, set by SetInfo, is read by every
 * action and by ArrayHandler. The fight path checks fightTimes, moves this panel and the friend
 * window to (0,9000,0) and opens the deploy panel. DeploySystem is given ArrayHandler, which loads
 * the friend's heroes, Kaer, elements and equipment into BattleConst before loading the battle.
 */
using UnityEngine;
using Y4;

public class FriendInterflowHandler : MonoBehaviour {
	
	public GameObject[] btnList;
	/// <summary>
	/// Names must follow btnList order, since the same index sets a button's label and picks its
	/// action.
	/// </summary>
	string[] btnName=new string[]{CharConfig.Instance.btnName_infoBtn,CharConfig.Instance.btnName_giveGift,CharConfig.Instance.btnName_chatBtn,CharConfig.Instance.btnName_throw,CharConfig.Instance.btnName_jj,CharConfig.Instance.btnName_fight};
	/// <summary>
	/// Static, so every instance and ArrayHandler's callback read the same friend.
	/// </summary>
	public static InstFriend instFriend;
	// Use this for initialization
	void Start () {
		for (int a = 0; a < btnList.Length; a++) {
			UIEventListener.Get(btnList[a]).onClick = ClickHandler;
			btnList[a].GetComponentInChildren<UILabel>().text=btnName[a];
		}
	}
	
	void ClickHandler(GameObject obj){
		for (int a = 0; a < btnList.Length; a++) {
			if(obj==btnList[a]){
				if(a == 0){
					// Request 216 with the friend's pid; the info panel gets the returned heroes
					// and the rank string in singleParam[0].indexOrder.
					Common.netRequest("216",delegate(ReponseBody data) {
						if(data.flag==1){
							FriendInfoView infoView = GameUiHandler.instance.AddToGameUi<FriendInfoView>(ResManager.getRes("MUI/friend/friendInfoPanel") as GameObject,0);
							infoView.SetInfo(instFriend,data.instHero,data.singleParam[0].indexOrder);
						}
					},true,instFriend.pid);
				}else if(a == 1){
					FriendGiftHandler giftView = GameUiHandler.instance.AddToGameUi<FriendGiftHandler>(ResManager.getRes("MUI/friend/friendGiftPanel") as GameObject,0);
					giftView.SetInfo(0,instFriend);
				}else if(a==2){
					// The chat branch removes all UI before adding the chat panel, and passes 1
					// where the others pass 0.
					GameUiHandler.instance.RemoveAllUI();
					ChatSystem chatView = GameUiHandler.instance.AddToGameUi<ChatSystem>(ResManager.getRes("MUI/town/chatPanel") as GameObject,1);
					chatView.OpenPrivateChat(instFriend.targetUserId);
				}else if(a==3){
					FriendThrowHandler throwView = GameUiHandler.instance.AddToGameUi<FriendThrowHandler>(ResManager.getRes("MUI/friend/friendThrowPanel") as GameObject,0);
					throwView.SetInfo(instFriend);
				}else if(a==4){
					FriendJJHandler jjVew = GameUiHandler.instance.AddToGameUi<FriendJJHandler>(ResManager.getRes("MUI/friend/friendJjPanel") as GameObject,0);
					jjVew.SetInfo(instFriend);
				}else if(a==5){
					// fightTimes "1" blocks the fight with fightTimeFull; any other value goes on
					// to deploy.
					if(instFriend.fightTimes==1+string.Empty){
						MessageBox.ShowSingle(CharConfig.Instance.fightTimeFull);
						return;
					}
					FriendHandler.instance.transform.localPosition=new Vector3(0,9000,0);
					this.transform.localPosition=new Vector3(0,9000,0);
					GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/DeployPanel") as GameObject,0,true);
					// ArrayHandler is handed over as the callback that runs the fight request.
					DeploySystem.Instance.SetInfo(23,ArrayHandler,true);
				}
			}
		}
	}
	
	private void ArrayHandler(){
		Common.netRequest("216",delegate(ReponseBody data) {
			if(data.flag==1){
				BattleConst.pvpHeroItems=data.instHero;
				BattleConst.playerPVPHeroInfo=data.playerPVPHeroInfo;
				ReponseBody rbody = data;
				for(int a =0;a<rbody.instKaer.Count;a++){
					// If several Kaer entries match the friend's userId, the last one wins.
					if(rbody.instKaer[a].userId==instFriend.userId){
						BattleConst.instKaer=rbody.instKaer[a];
					}
				}
				// Both lists are emptied before refilling so entries from an earlier fight do not
				// remain.
				BattleConst.kaerElementList.RemoveRange(0,BattleConst.kaerElementList.Count);
				for(int a =0;a<rbody.instKaerElement.Count;a++){
					if(rbody.instKaerElement[a].userId==instFriend.userId){
						BattleConst.kaerElementList.Add(rbody.instKaerElement[a]);
					}
				}
				
				BattleConst.kaerEqipList.RemoveRange(0,BattleConst.kaerEqipList.Count);
				for(int a =0;a<rbody.instKaerEquip.Count;a++){
					if(rbody.instKaerEquip[a].userId==instFriend.userId){
						BattleConst.kaerEqipList.Add(rbody.instKaerEquip[a]);
					}
				}
				// The whole reply is also kept in BattleConst before the battle is loaded.
				BattleConst.reponseBody=data;
				BattleHandler.loadBattle(0,23);
			}
		},true,instFriend.pid);
	}
	
	public void SetInfo(InstFriend inst){
		instFriend = inst;
	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnDestory(){
		instFriend =null;
	}
}
