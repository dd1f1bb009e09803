/*
 * Fills one friend-list row from a Y4.InstFriend record and handles its two buttons. SetInfo
 * stores the record and sets the head texture, labels, friendship progress and the give button's
 * look and visibility. The click handler reads that stored record, so SetInfo must run before any
 * click. The give button sends request "209" with the friend's pid, and the other button opens the
 * interflow panel with the same record.
 */
using UnityEngine;
using System.Collections;

public class FriendListItem : I10NLibrary.Extensions.ExtendedMonoBehaviour {

	//实例
	Y4.InstFriend instFriend;
	//vip等级
	public UISprite vipNum;
	//主页头像
	public UITexture mainHead;
	//玩家名字
	public UILabel nameLb;
	//战力
	public UILabel fightLb;
	//俱乐部名字
	public UILabel clubNameLb;
	//友好度的提升比率
	public UILabel friendRateLb;
	//友好度等级
	public UILabel friendLevelLb;
	//友好等级滑动条
	public UISlider slider;
	//滑动条的值
	public UILabel sliderValue;
	//玩家等级
	public UILabel levelLb;
	//赠送label（赠送 或者  回赠 的状态的文字）
	public UILabel zsLb;
	//赠送btn
	public GameObject zsBtn;
	//赠送sprite(赠送 回赠  的icon)
	public UISprite zsSp;
	//交流btn
	public GameObject jlBtn;

	// Use this for initialization
	void Start () {
		// Both buttons share one handler, which tells them apart by comparing the clicked object
		// with zsBtn; any other object takes the interflow branch.
		UIEventListener.Get (zsBtn).onClick = ClickHandler;
		UIEventListener.Get (jlBtn).onClick = ClickHandler;

		jlBtn.GetComponentInChildren<UILabel> ().text = _("交流");
	}

	/**点击事件*/
	void ClickHandler(GameObject obj){
		//赠送
		if (obj == zsBtn) {
			Common.netRequest ("209",(data)=>{
				if(data.flag == 1){
					// Only a reply flag of 1 hides the button; any other flag leaves it visible.
					zsBtn.SetActive(false);
				}
			},true,instFriend.pid);
		} else {
			//跳转到交流主页面
			FriendInterflowHandler handler = GameUiHandler.instance.AddToGameUi<FriendInterflowHandler>(ResManager.getRes ("MUI/friend/friendInterflowPanel") as GameObject, 0, false);
			//设置交流主页面的信息
			handler.SetInfo(instFriend);
		}
	}

	//设置玩家信息如name,fightValue...
	public void SetInfo(Y4.InstFriend inst){
		this.instFriend = inst;
		//设置主页头像
		mainHead.mainTexture = ResManager.getRes(UrlManager.MainPlayerHead + inst.headPhotoId) as Texture;
		//设置vip等级
		vipNum.spriteName = "vip" + (int.Parse (inst.vipId) - 1);
		//设置名字
		nameLb.text = ColorManager.getStrColor ("FFCC66", inst.name);

		//设置战力
		fightLb.text = ColorManager.getStrColor ("61EA17", CharConfig.Instance.arenaFight + " " + (int)float.Parse(inst.fightValue));
		//设置俱乐部名字
		if (inst.factionName != string.Empty) {
			// The club label is set only when factionName is non-empty; otherwise it keeps
			// whatever text it already had.
			clubNameLb.text = ColorManager.getStrColor("EAE0B5",CharConfig.Instance.rankClubName + " " + inst.factionName);
		}
		friendRateLb.text = ColorManager.getStrColor("EAE0B5",CharConfig.Instance.friendAddRate);
		friendLevelLb.text = ColorManager.getStrColor("EAE0B5",CharConfig.Instance.level + "  " + inst.friendlyLevel);

		//设置等级
		levelLb.text = ColorManager.getStrColor("EAE0B5",CharConfig.Instance.level + "  " + inst.level);

		// Looks up the friend-level config whose level equals friendlyLevel and uses the first
		// match; with no match, the slider and its text stay unchanged. For example, exp 30 with
		// needExp 120 gives a slider value of 0.25 and the text "30/120".
		ArrayList arrList = DictManager.findData<DictFriendLevel> (new string[]{"level"},new object[]{inst.friendlyLevel});
		if (arrList.Count > 0) {
			DictFriendLevel config = arrList[0] as DictFriendLevel;
			//设置slider
			slider.value = float.Parse(inst.friendlyExp) / config.needExp;
			//设置slider.text
			sliderValue.text = ColorManager.getStrColor("EAE0B5",int.Parse(inst.friendlyExp) + "/" + config.needExp);	
		}
		/// isOnline 为1表示在线，为0表示玩家离线
		if(inst.isOnline == "0"){
			//玩家头像变灰色
			mainHead.color = Color.gray;
			zsBtn.GetComponent<UIButton>().enabled = false;

			//赠送文字label变灰色
			zsBtn.GetComponent<UISprite>().spriteName = "mainBlackBtn1";
			zsBtn.GetComponentInChildren<UILabel>().color = Color.grey;
		}

		/// isBeGivenGift  为0表示未赠送，为1表示已经赠送过了 （别人触发的）
		if(inst.isBeGivenGift == "1"){
			//回赠
			zsSp.spriteName = "friendType1";
			zsLb.text = CharConfig.Instance.inReturn;
		}else{
			//赠送
			zsSp.spriteName = "friendType2";
			zsLb.text = CharConfig.Instance.give;
		}
		// Reactivated on every call so the row starts visible, then hidden again when isGiveGift
		// is anything other than "0".
		zsBtn.SetActive (true);
		//如果自己赠送过体力，隐藏赠送按钮
		if(inst.isGiveGift != "0"){
			zsBtn.SetActive(false);
		}
	}

	/// <summary>
	/// Wraps str in NGUI colour tags, e.g. ("FFCC66", "abc") gives "[FFCC66]abc[-]".
	/// </summary>
	string getColor(string color,string str){
		return "[" + color + "]" + str + "[-]";
	}
}
