/*
 * Lists every pending friend request and offers one-key accept or refuse. SetInfo rebuilds the
 * grid with one FriendApplyItem per instFriend entry, then refreshes the count. A one-key click
 * sends request 203 with 1 or 2. On flag 1 it pushes SetState to every row and asks FriendHandler
 * to refresh. UpdateFriendNum reads the static FriendHandler.friendNum and is also reached by
 * FriendHandler's SendMessage broadcast.
 */
using UnityEngine;
using Y4;

public class FriendApplyView : MonoBehaviour {

	public GameObject item;
	public UILabel friendNum;
	public GameObject oneKeyOKBtn;
	public GameObject oneKeyCancleBtn;
	public UIGrid grid;
	
	private ReponseBody redata;
	// Use this for initialization
	void Start () {
		UIEventListener.Get (oneKeyOKBtn).onClick = ClickHandler;
		UIEventListener.Get (oneKeyCancleBtn).onClick = ClickHandler;
		oneKeyOKBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_OneKeyOk;
		oneKeyCancleBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_OneKeyRefuse;
	}
	
	void ClickHandler(GameObject obj){
		int type=1;
		if(obj==oneKeyOKBtn){
			type=1;
		}else{
			type=2;
		}
		Common.netRequest("203",delegate(ReponseBody data) {
			if(data.flag==1){
				// SendMessage reaches each row's FriendApplyItem.SetState, so every row hides its
				// buttons at once.
				for(int a=0;a<grid.GetChildList().Count;a++){
					grid.GetChildList()[a].SendMessage("SetState",type);
				}
				FriendHandler.instance.UpdateFriendInfo();
			}
		},true,type+string.Empty);
	}
	
	public void SetInfo(ReponseBody body){
		redata=body;
		// Clearing first keeps repeated SetInfo calls from stacking duplicate rows.
		GameUiHandler.instance.RemoveGridAllChild(grid);
		for(int a=0;a<body.instFriend.Count;a++){
			GameObject go=NGUITools.AddChild(grid.gameObject,item);
			go.GetComponent<FriendApplyItem>().SetInfo(body.instFriend[a]);
		}
		grid.Reposition();
		UpdateFriendNum();
	}
	
	public void UpdateFriendNum(){
		// The limit of 50 is fixed here, e.g. friendNum 12 shows "12/50".
		friendNum.text=ColorManager.getStrColor("EAE0B5",CharConfig.Instance.friendNum)+ColorManager.getStrColor("61EA17",FriendHandler.friendNum+"/"+50);
	}
}
