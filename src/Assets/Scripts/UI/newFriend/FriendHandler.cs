/*
 * Main friend window that coordinates four tab views. Start registers the static instance, hooks
 * the tab buttons and polls RequestAddInfo every 5 seconds after a 5-second delay. TabBtnClick
 * maps a tab index to a request code and passes the reply to SetInfo. SetInfo moves the chosen
 * view to the origin, moves the others to (1000,1000,0) and hands the reply to that view's own
 * SetInfo. Sub-views call UpdateFriendInfo, which refreshes the static friendNum and the list
 * view.
 */
using UnityEngine;
using Y4;
using System.Collections.Generic;

public class FriendHandler : MonoBehaviour {
	
	public GameObject[] viewList;
	public List<GameObject> btnList;
	public UILabel btnList_lb;
	public UILabel btnList_lb1;
	
	public UILabel btnApply_lb;
	public UILabel btnApply_lb1;
	
	public UILabel btnRecomment_lb;
	public UILabel btnRecomment_lb1;
	
	public UILabel btnSize_lb;
	public UILabel btnSize_lb1;
	
	public InstFriendProp instProp;
	/// <summary>
	/// Static so views can read it without a reference; written by SetInfo for tab 0 and by
	/// UpdateFriendInfo.
	/// </summary>
	public static int friendNum = 0;
	/// <summary>
	/// Assigned in Start; sub-views reach UpdateFriendInfo through it, so it is valid only after
	/// this Start has run.
	/// </summary>
	public static FriendHandler instance;
	// Use this for initialization
	void Start () {
		instance = this;
		for(int a = 0; a<btnList.Count;a++){
			UIEventListener.Get(btnList[a]).onClick = TabBtnClick;
		}
		InvokeRepeating("RequestAddInfo",5,5);
		
		btnList_lb.text="[EAE0B5]"+CharConfig.Instance.btnName_friendList;
		btnList_lb1.text=CharConfig.Instance.btnName_friendList;
		
		btnApply_lb.text="[EAE0B5]"+CharConfig.Instance.btnName_friendApply;
		btnApply_lb1.text=CharConfig.Instance.btnName_friendApply;
		
		btnRecomment_lb.text="[EAE0B5]"+CharConfig.Instance.btnName_friendRecomment;
		btnRecomment_lb1.text=CharConfig.Instance.btnName_friendRecomment;
		
		btnSize_lb.text="[EAE0B5]"+CharConfig.Instance.btnName_friendSize;
		btnSize_lb1.text=CharConfig.Instance.btnName_friendSize;
	}
	
	private void RequestAddInfo(){
		Common.netRequest("213",delegate(ReponseBody data) {
			if(data.flag==1){
				for(int a=0;a<data.singleParam.Count;a++){
					// indexOrder is split on commas. Field 0 starts the message, and field 1 equal
					// to "2" picks agree, otherwise refuse, e.g. "X,2" gives X+agree+friendInfo1.
					string[] result=data.singleParam[a].indexOrder.Split(',');

					SystemManager.ShowWarnInfo(new infoVo(result[0]+(result[1]==2+string.Empty?CharConfig.Instance.agree:CharConfig.Instance.refuse)+CharConfig.Instance.friendInfo1,"EAE0B5",true));
				}
			}
		},false);
	}
	
	public void TabBtnClick(GameObject obj){
		// btnList order must match the switch cases and viewList order, since the same index picks
		// the request code and the view.
		int index = btnList.IndexOf(obj);
		string pop = string.Empty;
		switch (index) {
		case 0:
			pop = "198";
			break;
		case 1:
			pop = "202";
			break;
		case 2:
			pop = "199";
			break;
		case 3:
			pop = "215";
			break;
		default:
			break;
		}
		Common.netRequest(pop,delegate(ReponseBody data) {
			if(data.flag==1){
				SetInfo(index, data);
			}
		});
	}
	
	public void SetInfo(int index ,ReponseBody body){
		// E.g. index 2 puts viewList[2] at zero and every other view at (1000,1000,0).
		for(int a=0;a<viewList.Length;a++){
			if(a==index){
				viewList[a].transform.localPosition = Vector3.zero;
			}else{
				viewList[a].transform.localPosition = new Vector3(1000,1000,0);
			}
		}
		switch (index) {
		case 0:
			// The tab-0 reply also carries instFriendProp; its first entry is kept and friendNum
			// is taken from the list length.
			instProp=body.instFriendProp[0];
			friendNum=body.instFriend.Count;
			viewList[index].GetComponent<FriendListView>().SetInfo(body);
			break;
		case 1:
			viewList[index].GetComponent<FriendApplyView>().SetInfo(body);
			break;
		case 2:
			viewList[index].GetComponent<FriendRecommendView>().SetInfo(body);
			break;
		case 3:
			viewList[index].GetComponent<FriendSizeView>().SetInfo(body);
			break;
		default:
			break;
		}
	}
	
	void OnDestory(){
		CancelInvoke("RequestAddInfo");
	}
	/// <summary>
	/// 用于各个子界面调用方法，从服务器端更新好友信息
	/// </summary>
	public void UpdateFriendInfo(){
		// Uses the same request code as tab 0. It broadcasts UpdateFriendNum to every view, then
		// reloads the list view whichever tab is showing.
		Common.netRequest("198",delegate(ReponseBody data) {
			if(data.flag==1){
				friendNum=data.instFriend.Count;
				for(int a=0;a<viewList.Length;a++){
					viewList[a].SendMessage("UpdateFriendNum");
				}
				viewList[0].GetComponent<FriendListView>().SetInfo(data);
			}
		},false);
	}
}
