/*
 * Builds the friend list panel from a server response: one grid item per friend, sorted so friends
 * whose isOnline is "0" come before those with "1", plus labels for strength already received and
 * the friend count, written as NGUI color-tagged text. Start wires the two buttons before any
 * click can be handled. The one-key send button sends request "210" and, when the reply has flag
 * 1, asks FriendHandler to update friend info.
 */
using UnityEngine;
using System;

public class FriendListView : MonoBehaviour {

	//item
	public GameObject item;
	//好友数量的label
	public UILabel friendNum;
	//已经领取了的strength的label
	public UILabel getNumLb;
	//一键赠送btn
	public GameObject oneKeyZsBtn;
	//一键领取btn
	public GameObject oneKeyGetBtn;
	//grid
	public UIGrid grid;
	//没有朋友时，显示加入的方式
	public UILabel statLb;
	
	// Use this for initialization
	void Start () {
		UIEventListener.Get (oneKeyZsBtn).onClick = ClickHandler;
		UIEventListener.Get (oneKeyGetBtn).onClick = ClickHandler;
		oneKeyZsBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_OneKeySend;
	}

	void ClickHandler(GameObject obj){
		//一键赠送
		if (obj == oneKeyZsBtn) {
			Common.netRequest ("210",(data)=>{
				if(data.flag == 1){
					//刷新 好友界面(包括体力值)
					FriendHandler.instance.UpdateFriendInfo();
				}
			},true);
		}
	}

	//设置
	public void SetInfo(Y4.ReponseBody body){
		statLb.text = string.Empty;
		// An empty friend list shows how to add friends; otherwise statLb stays cleared by the
		// line above.
		if(body.instFriend.Count == 0){
			statLb.text = CharConfig.Instance.addFriendWay;
		}
		//清除之前
		GameUiHandler.instance.RemoveGridAllChild (grid);
		//给List排序
		body.instFriend.Sort (SortList);
		//生成item
		for (int i = 0; i < body.instFriend.Count; i++) {
			GameObject listItem = NGUITools.AddChild(grid.gameObject,item);
			//每个item中设置信息
			listItem.GetComponent<FriendListItem>().SetInfo(body.instFriend[i]);
		}
		//重新排一下grid
		grid.Reposition ();
		//设置已经获取了的strength值
		if (body.instFriendProp.Count > 0) {
			// Only the first instFriendProp entry gives today's received count; if that list is
			// empty the label keeps its old text.
			getNumLb.text = getColor("EAE0B5",CharConfig.Instance.getedPhysical) + getColor("61EA17",body.instFriendProp[0].todayGetPhyNum);
		}
		//更新好友的数量
		UpdateFriendNum ();
		// Points the interflow view's friend at the matching pid in the new list; Find returns
		// null if that friend is gone.
		if (FriendInterflowHandler.instFriend != null) {
			//交流后 取得交流界面的朋友Inst
			FriendInterflowHandler.instFriend = body.instFriend.Find((Y4.InstFriend inst)=>{
				return inst.pid == FriendInterflowHandler.instFriend.pid;
			});
		}
	}

	//刷新好友的数量
	public void UpdateFriendNum(){
		friendNum.text = getColor("EAE0B5",CharConfig.Instance.friendNum) + getColor ("61EA17",FriendHandler.friendNum + "/50");
	}

	int SortList(Y4.InstFriend aa, Y4.InstFriend bb)
	{
		// Returns -1 when aa is "0" and bb is "1", and 1 for the reverse; every other pair,
		// including unknown values, ties at 0. List.Sort is not stable, so tied friends may change
		// order.
		if(aa.isOnline == "0" && bb.isOnline =="1")
		{
			return -1;
		}
		if(aa.isOnline == "1" && bb.isOnline =="0")
		{
			return 1;
		}
		return 0;
	}

	string getColor(string color,string str){
		// For example, getColor("61EA17","3") returns "[61EA17]3[-]", where "[-]" closes the NGUI
		// color tag.
		return "[" + color + "]" + str + "[-]";
	}

}
