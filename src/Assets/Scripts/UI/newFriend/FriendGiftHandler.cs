/*
 * Gift window with a give tab and a get tab sharing one panel. SetInfo(0, friend) stores the
 * friend and fills giveGrid with one FriendGiftGiveItem per DictFriendGift entry. SetInfo(1, ...,
 * body) fills getGrid from body.instFriendLog. The get button fetches request 206 before building
 * its list. The give button rebuilds from the stored friend, so SetInfo(0) must have run first.
 */
using UnityEngine;

public class FriendGiftHandler : MonoBehaviour {


	public GameObject giveBtn;
	public GameObject getBtn;
	
	public UIGrid giveGrid;
	public GameObject giveItem;
	public UILabel give_lb;
	public UILabel give_lb1;
	
	public UIGrid getGrid;
	public GameObject getItem;
	public UILabel get_lb;
	public UILabel get_lb1;
	/// <summary>
	/// Assigned only in the index-0 branch; the give button reuses it.
	/// </summary>
	Y4.InstFriend instFriend;
	// Use this for initialization
	void Start () {
		UIEventListener.Get (giveBtn).onClick = ClickHandler;
		UIEventListener.Get (getBtn).onClick = ClickHandler;
		
		// Each tab label is set twice, one copy prefixed with the NGUI colour tag [EAE0B5].
		give_lb.text="[EAE0B5]"+CharConfig.Instance.btnName_giveGift;
		give_lb1.text=CharConfig.Instance.btnName_giveGift;
		
		get_lb.text="[EAE0B5]"+CharConfig.Instance.btnName_getGift;
		get_lb1.text=CharConfig.Instance.btnName_getGift;
	}
	
	void ClickHandler(GameObject obj){
		if(obj==giveBtn){
			SetInfo(0,instFriend);
		}else{
			Common.netRequest("206",delegate(Y4.ReponseBody data) {
				if(data.flag==1){
					SetInfo(1,instFriend,data);
				}
			});
		}
	}
	
	/// <summary>
	/// Any index other than 0 is treated as the get tab. That branch needs a non-null body, or
	/// body.instFriendLog throws NullReferenceException.
	/// </summary>
	public void SetInfo(int index,Y4.InstFriend inst=null,Y4.ReponseBody body=null){
		if(index==0){
			instFriend=inst;
			giveGrid.gameObject.SetActive(true);
			getGrid.gameObject.SetActive(false);
			GameUiHandler.instance.RemoveGridAllChild(giveGrid);
			System.Collections.Generic.List<DictFriendGift> list = DictManager.GetObjcetListByClass<DictFriendGift>();
			for(int a=0;a<list.Count;a++){
				DictFriendGift dict =list[a];
				GameObject go= NGUITools.AddChild(giveGrid.gameObject,giveItem);
				go.GetComponent<FriendGiftGiveItem>().SetInfo(instFriend,dict);
			}
			giveGrid.Reposition();
		}else{
			// Only one grid is active at a time, and each branch clears its grid before adding
			// items.
			giveGrid.gameObject.SetActive(false);
			getGrid.gameObject.SetActive(true);
			GameUiHandler.instance.RemoveGridAllChild(getGrid);
			for(int a=0;a<body.instFriendLog.Count;a++){
				GameObject go = NGUITools.AddChild(getGrid.gameObject,getItem);
				go.GetComponent<FriendGiftGetItem>().SetInfo(body.instFriendLog[a]);
			}
			getGrid.Reposition();
		}
	}
}
