/*
 * Entry panel for the TT mode. One click handler dispatches on which of four buttons was pressed.
 * The entry, rank and shop buttons each send a server request and open their panel only when the
 * reply's flag is 1. SetInfo fills the title and today's attack count from a reply, and UpDateView
 * requests the data again and reapplies it; TTDetailHandler calls UpDateView after a duel returns
 * to town.
 */
using UnityEngine;
using Y4;

public class TTEnterHandler : MonoBehaviour {
	//进入按钮。
	public GameObject enterBtn;

	//规则按钮。
	public GameObject ruleBtn;

	//排行按钮。
	public GameObject rankBtn;

	//商店按钮。
	public GameObject shopBtn;

	//每日开放时间。
	public UILabel titleLb;

	//开放时间label。
	public UILabel openTimeLb;

	//攻击次数label。
	public UILabel attackTimeLb;

	//玩家封天榜的信息。
	InstLadder instLadder;

	//服务端返回的数据。
	public static ReponseBody repData;

	//初始化方法。
	void Start () {
		//按钮监听方法初始化。
		UIEventListener.Get(enterBtn).onClick = ClickHandler;
		// All four buttons share ClickHandler, which tells them apart by comparing the clicked
		// object against each field.
		UIEventListener.Get(ruleBtn).onClick = ClickHandler;
		UIEventListener.Get(rankBtn).onClick = ClickHandler;
		UIEventListener.Get(shopBtn).onClick = ClickHandler;
		//按钮文字赋值。
		ruleBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.rules;
		rankBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_Rank;
		shopBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_ttshop;
	}

	/// <summary>
	/// Clicks the handler.
	/// </summary>
	/// <param name="obj">Object.</param>
	void ClickHandler(GameObject obj){
		if (obj == enterBtn) {
			Common.netRequest_s("168",(ReponseBody data)=>{
				if(data.flag == 1){
					// The detail panel's SetInfo takes this reply and builds the enemy side before
					// its turn timers need it.
					GameObject detail = GameUiHandler.instance.AddToGameUi (ResManager.getRes ("MUI/tt/ttDetailPanel") as GameObject, 0, true);
					detail.GetComponent<TTDetailHandler>().SetInfo(data);
				}
			},true);
		} else if (obj == ruleBtn) {
			// The rule panel needs no request; it is set up with the TT function index.
			GameObject panel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/soulTry/rulePanel") as GameObject,0,false);
			panel.GetComponent<RulePanelHandler>().SetInfo((int)FunctionIndex.tt);
		} else if (obj == rankBtn) {
			Common.netRequest_s ("170",(ReponseBody data)=>{
				if(data.flag == 1){
					GameObject panel = GameUiHandler.instance.AddToGameUi (ResManager.getRes ("MUI/tt/ttWinRank") as GameObject, 0, false);
					panel.GetComponent<TTRankHandler>().SetInfo(data);
				}
			},true,"2");
		}else if(obj == shopBtn){
			Common.netRequest_s ("110",(ReponseBody data)=>{
				if(data.flag == 1){
					GameObject panel = GameUiHandler.instance.AddToGameUi (ResManager.getRes("MUI/tt/ttShopPanel") as GameObject,0,true);
					panel.GetComponent<TTShopHandler>().SetInfo(data);
				}
			},true,"11");
		}
	}

	/// <summary>
	/// Sets the info.
	/// </summary>
	/// <param name="data">Data.</param>
	public void SetInfo(ReponseBody data){
		repData = data;
		if(data.singleParam.Count > 0){
			titleLb.text = "[FFDE00]" + string.Format(CharConfig.Instance.ttNo,data.singleParam[0].indexOrder);
		}

		// Shows 0 first, and replaces it with the first instLadder entry's ladderTimes when the
		// reply carries one.
		attackTimeLb.text = "[FFFFFF]" + CharConfig.Instance.ttTodayAttackTime + " [FFDE00]" + 0 + "[-][-]";

		if(data.instLadder.Count > 0){
			instLadder = data.instLadder[0];
			attackTimeLb.text = "[FFFFFF]" + CharConfig.Instance.ttTodayAttackTime + " [FFDE00]" + instLadder.ladderTimes + "[-][-]";
		}
	}

	/// <summary>
	/// Ups the date view.
	/// </summary>
	public void UpDateView(){
		// A reply whose flag is not 1 leaves the labels unchanged.
		Common.netRequest_s("167",(ReponseBody data)=>{
			if(data.flag == 1){
				SetInfo(data);
			}
		},true);
	}
}
