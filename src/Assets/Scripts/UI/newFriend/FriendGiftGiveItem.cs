/*
 * Shows one gift the player can give to a friend. SetInfo looks up the DictThing and the player's
 * owned stack of it. type 0 means nothing is owned and the button reads buy; 1 means it is owned
 * and reads give. In buy mode a confirm box leads to request 205 with the gift id. In give mode
 * request 214 sends the friend's pid and the gift id, then the row and the friend data are
 * refreshed.
 */
using UnityEngine;
using Y4;

public class FriendGiftGiveItem : I10NLibrary.Extensions.ExtendedMonoBehaviour {

	public NormalThingItem item;
	public UILabel nameLb;
	public UILabel detailLb;
	public GameObject btn;
	
	InstFriend instFriend;
	DictFriendGift dictGift;
	DictThing thing;
	/// <summary>
	/// 0 = buy mode (none owned), 1 = give mode; set by SetInfo and by a successful purchase.
	/// </summary>
	int type;
	// Use this for initialization
	void Start () {
		UIEventListener.Get (btn).onClick = ClickHandler;
		btn.GetComponentInChildren<UILabel>().text=CharConfig.Instance.give;
	}
	
	void ClickHandler(GameObject obj){
		if(type==0){
			// Request 205 is sent only from the confirm callback; the prompt shows dictGift.price
			// and the thing's name.
			MessageBox.Show(delegate() {
				Common.netRequest("205",delegate(ReponseBody data) {
					if(data.flag==1){
						type=1;
						btn.GetComponentInChildren<UILabel>().text=CharConfig.Instance.give;
						// Re-reads the owned stack after buying so the item shows the new count.
						InstPlayerThing t=DataLogic.getThingById(dictGift.thingId+string.Empty);
						item.SetInfo(thing,int.Parse(t.num));
					}
				},true,dictGift.id);
			},string.Format(@_("确定花费[FFFF00]{0}[-]钻石购买[FFFF00]{1}[-]"),dictGift.price,thing.name));
		}else{
			Common.netRequest("214",delegate(ReponseBody data) {
				if(data.flag==1){
					// Re-running SetInfo recomputes type, so if getThingById now returns null the
					// row switches back to buy mode.
					SetInfo(instFriend,dictGift);
					FriendHandler.instance.UpdateFriendInfo();
				}
			},true,instFriend.pid,dictGift.id);
		}
	}
	
	public void SetInfo(InstFriend inst,DictFriendGift dict){
		dictGift=dict;
		instFriend =inst;
		thing=DictManager.getDataById<DictThing>(dict.thingId+string.Empty);
		
		nameLb.text=ColorManager.getStrColor("FFCC66",thing.name);
		detailLb.text=ColorManager.getStrColor("EAE0B5",thing.name+CharConfig.Instance.addFriendDu)+ColorManager.getStrColor("61EA17",dict.addFriendlyNum+string.Empty);
		InstPlayerThing iptThing = DataLogic.getThingById(dict.thingId+string.Empty);
		if(iptThing==null){
			type=0;
			btn.GetComponentInChildren<UILabel>().text=CharConfig.Instance.buy;
			item.SetInfo(thing,0);
		}else{
			item.SetInfo(thing,int.Parse(iptThing.num));
			type=1;
			btn.GetComponentInChildren<UILabel>().text=CharConfig.Instance.give;
		}
	}
}
