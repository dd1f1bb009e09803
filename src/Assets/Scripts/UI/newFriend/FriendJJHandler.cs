/*
 * Confirmation dialog that sends request 204 with a friend's pid. SetInfo stores the friend and
 * builds the two-line message, so it must run before OK is clicked. On flag 1, OK refreshes the
 * friend data and removes both the object named "friendInterflowPanel" and this dialog. Cancel
 * only removes this dialog.
 */
using UnityEngine;
using Y4;

public class FriendJJHandler : MonoBehaviour {


	public UILabel infoLb;
	public GameObject okBtn;
	public GameObject cancleBtn;
	private InstFriend instFriend;
	// Use this for initialization
	void Start () {
		UIEventListener.Get(okBtn).onClick = ClickHandler;
		UIEventListener.Get(cancleBtn).onClick = ClickHandler;
		okBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_ok;
		cancleBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_cancle;
	}
	
	void ClickHandler(GameObject obj){
		if(obj ==okBtn){
			Common.netRequest("204",delegate(ReponseBody data) {
				if(data.flag==1){
					FriendHandler.instance.UpdateFriendInfo();
					// Relies on the menu's GameObject being named exactly "friendInterflowPanel",
					// because GameObject.Find only matches active objects by name.
					GameUiHandler.instance.RemoveToGameUi(GameObject.Find("friendInterflowPanel"));
					GameUiHandler.instance.RemoveToGameUi(this.gameObject);
				}
			},true,instFriend.pid);
		}else{
			GameUiHandler.instance.RemoveToGameUi(this.gameObject);
		}
	}
	
	public void SetInfo(InstFriend inst){
		instFriend=inst;
		// The first line holds the question with the name in green. The second holds friendInfo5,
		// then friendInfo6 in red.
		infoLb.text=ColorManager.getStrColor("EAE0B5",CharConfig.Instance.areYouSure)+ColorManager.getStrColor("61EA17",inst.name)+ColorManager.getStrColor("EAE0B5",CharConfig.Instance.breakWith)
			+"\n"+ColorManager.getStrColor("EAE0B5",CharConfig.Instance.friendInfo5)+ColorManager.getStrColor("FF0000",CharConfig.Instance.friendInfo6);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
