/*
 * Runs the main screen's header bar: Start finds the labels, buttons and head and VIP images by
 * child name, routes all their clicks into ButtonHandler, and fills the labels from
 * GlobalDataManager.player through UpdateInfo. When the player-info event fires, the labels are
 * redrawn and JudgePhysic asks the server for a stamina countdown if stamina is below its cap.
 * GetPhysics_Handler then runs CountDown once a second, and at zero it calls getPlayerInfoSingle.
 * That method also runs every 60 seconds and sends request "158" with the team's combat power. The
 * event handlers registered in Start are removed in OnDestroy.
 */
using System.Collections;
using UnityEngine;
using Y4;

public class MainUiHandler : MonoBehaviour {
	private UILabel coinLabel;
	private UILabel goldLabel;
	private UILabel physicalLabel;
	private UILabel levelLabel;
	public GameObject addGoldBtn;
	private GameObject goldLabelBg;
	public GameObject addCoinBtn;
	private GameObject coinLabelBg;
	public GameObject addPhysicalBtn;
	private GameObject physicalLabelBg;
	private GameObject returnBtn;
	private UITexture headImg;

	//Vip图表
	private UISprite vipSp;
	//Vip图片
	private UISprite vipTexture;
	int buyTime;
	/// <summary>
	/// Seconds left in the stamina countdown: set by GetPhysics_Handler and decremented by
	/// CountDown.
	/// </summary>
	int onePointRecoverTime;
	void Start() {
		// References are resolved by child name, so renaming a child in the prefab breaks these
		// lookups.
		coinLabel      = Common.FindChildAll(transform, "coinLabel").GetComponent<UILabel>();
		goldLabel      = Common.FindChildAll(transform, "goldLabel").GetComponent<UILabel>();
		physicalLabel  = Common.FindChildAll(transform, "physicalLabel").GetComponent<UILabel>();
		levelLabel     = Common.FindChildAll(transform, "mainLevelLabel").GetComponent<UILabel>();
		headImg        = Common.FindChildAll(transform, "headImg").GetComponent<UITexture>();
		vipTexture     = Common.FindChildAll(transform, "vipTexture").GetComponent<UISprite>();
		vipSp          = Common.FindChildAll(transform, "vipSp").GetComponent<UISprite>();
		
		UIEventListener.Get(vipSp.gameObject).onClick = ButtonHandler;
		UIEventListener.Get(vipTexture.gameObject).onClick = ButtonHandler;
		
		// These public fields are overwritten here whatever the Inspector holds, because
		// ButtonHandler identifies the clicked object by comparing references against them.
		addGoldBtn     = Common.FindChildAll(transform, "addGoldBtn").gameObject;
		addCoinBtn     = Common.FindChildAll(transform, "addCoinBtn").gameObject;
		addPhysicalBtn = Common.FindChildAll(transform, "addPhysicalBtn").gameObject;
		goldLabelBg    = Common.FindChildAll(transform, "goldLabelBg").gameObject;
		coinLabelBg    = Common.FindChildAll(transform, "coinLabelBg").gameObject;
		physicalLabelBg= Common.FindChildAll(transform, "physicalLabelBg").gameObject;
		returnBtn      = Common.FindChildAll(transform, "returnBtn").gameObject;
		UIEventListener.Get(addGoldBtn).onClick 	 = ButtonHandler;
		UIEventListener.Get(addCoinBtn).onClick 	 = ButtonHandler;
		UIEventListener.Get(addPhysicalBtn).onClick  = ButtonHandler;
		UIEventListener.Get(goldLabelBg).onClick     = ButtonHandler;
		UIEventListener.Get(coinLabelBg).onClick     = ButtonHandler;
		UIEventListener.Get(physicalLabelBg).onClick = ButtonHandler;
		UIEventListener.Get(returnBtn).onClick 		 = ButtonHandler;
		UIEventListener.Get(headImg.gameObject).onClick = ButtonHandler;

		//更新主界面信息
		UpdateInfo();

		// The same method references must be passed to UnRegisterHandler in OnDestroy for removal
		// to match.
		EventManager.RegisterHandler(EventName.UpdatePlayerInfo, refushInfo);
		EventManager.RegisterHandler(EventName.RechargeCallback, UpdatePlayerInfoSingle);//充值前端SDK

		//每隔1分钟，更新体力值
		InvokeRepeating("getPlayerInfoSingle",1,60);
	}
	
	/// <summary>
	/// Redraws the header, then compares stamina with its cap; physical is held as a string and is
	/// parsed here.
	/// </summary>
	void refushInfo(CustomEvent e)
	{
		UpdateInfo();

		JudgePhysic(int.Parse(GlobalDataManager.player.physical));
	}

	/// <summary>
	/// Sends the same request as getPlayerInfoSingle, but with an empty parameter instead of the
	/// combat power string.
	/// </summary>
	void UpdatePlayerInfoSingle(CustomEvent e)
	{
		Common.netRequest("158", null, false, string.Empty);
	}
	
	//单独获取玩家信息，主要是领取体力
	public void getPlayerInfoSingle()
	{
		// Built as "heroId|power" pairs joined by commas; for example, heroes 101 (power 500) and
		// 102 (power 700) give "101|500,102|700", with no trailing comma after the last pair.
		string combatPowerStr = string.Empty;

		// The function entry's fightTypeId selects which team's on-team heroes are reported.
		DictFunction df = DictManager.getDataById<DictFunction>(23 + string.Empty);
		ArrayList heroList = DataLogic.getOnTeamHero(df.fightTypeId + string.Empty);
		for (int i = 0; i < heroList.Count; i ++)
		{
			InstHero hero = heroList[i] as InstHero;

			if (i != heroList.Count - 1)
			{
				combatPowerStr += hero.heroId + "|" + HeroFightValueHandler.getFightValue(hero) + ",";
			}
			else
			{
				combatPowerStr += hero.heroId + "|" + HeroFightValueHandler.getFightValue(hero);
			}
		}

		// With no heroes on that team the string stays empty and no request is sent.
		if (combatPowerStr == string.Empty || combatPowerStr == null) return;

		Common.netRequest("158", null, false, combatPowerStr);
	}

	//刷新主界面信息
	public void UpdateInfo() {
		// The first team-level row matching the player's level supplies powerLimit, the stamina
		// cap shown after the slash.
		DictTeamLevelUp d = DictManager.findData<DictTeamLevelUp>(new string[] { "teamLevel" }, GlobalDataManager.player.level)[0] as DictTeamLevelUp;

		// Each value is prefixed with an NGUI color tag; coin and stamina pass through
		// DataLogic.ConvertNum, while gold and level are shown raw.
		goldLabel.text = "[EAE0B5]" + GlobalDataManager.player.gold;
		coinLabel.text = "[EAE0B5]" + DataLogic.ConvertNum(GlobalDataManager.player.coin);
		
		physicalLabel.text = "[EAE0B5]" + DataLogic.ConvertNum(GlobalDataManager.player.physical)+"/"+d.powerLimit;
		levelLabel.text    = "[EAE0B5]" + GlobalDataManager.player.level;
		
		headImg.mainTexture = ResManager.getRes(UrlManager.MainPlayerHead + GlobalDataManager.player.headPhotoId) as Texture;
		
		if (GlobalDataManager.player.vipId != string.Empty)
		{
			// The sprite index is one below the VIP id, e.g. vipId "3" gives "vip2"; an empty
			// vipId leaves the current sprite in place.
			vipTexture.spriteName = "vip" + (int.Parse(GlobalDataManager.player.vipId) - 1);
		}

		// If the first-recharge panel is open, it is refreshed along with the header.
		GameObject go = GameUiHandler.instance.GetUiByName("firstRecharge");
		if (go != null)
		{
			go.GetComponent<FirstRecharge>().UpdateInfo();
		}
	}
	
	/// <summary>
	/// Each icon and its label background open the same function.
	/// </summary>
	public void ButtonHandler(GameObject obj) {
		SoundManager.clickSound();
		if (obj == addCoinBtn || obj == coinLabelBg) {
			FunctionManager.open(34);
		}
		else if (obj == addPhysicalBtn || obj == physicalLabelBg) {
			FunctionManager.open(35);
		}
		else if (obj == addGoldBtn || obj == goldLabelBg) {
			FunctionManager.open(33);
		}
		else if (obj == vipTexture.gameObject || obj == vipSp.gameObject) {
			GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/vipPanel") as GameObject, 0, false);
		}
		else if (obj == headImg.gameObject) {
			GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/userInfo") as GameObject, 0, false);
		}
		else if (obj == returnBtn) {
			GameUiHandler.instance.returnBtnHandler();
            // The collider stays off for one second so repeated clicks cannot trigger the return
            // twice; BackNormal re-enables it.
            returnBtn.GetComponent<BoxCollider>().enabled = false;
            Invoke("BackNormal", 1f);
		}
	}

    void BackNormal()
    {
        // The button may have been destroyed during the one-second wait.
        if (returnBtn != null)
        {
            returnBtn.GetComponent<BoxCollider>().enabled = true;
        }
    }
	void OnDestroy() {
		EventManager.UnRegisterHandler(EventName.UpdatePlayerInfo, refushInfo);
		EventManager.UnRegisterHandler(EventName.RechargeCallback, UpdatePlayerInfoSingle);//充值前端SDK
	}
	
    /// <summary>
    /// Only a stamina value below the cap asks the server for the recovery timer; for example, cap
    /// 120 and stamina 100 give distance 20 and a request, while a full bar sends nothing.
    /// </summary>
    public void JudgePhysic(int physic)
    {
        DictTeamLevelUp d = DictManager.FindData<DictTeamLevelUp>(new string[] { "teamLevel" }, GlobalDataManager.player.level)[0] as DictTeamLevelUp;
        int distance = d.powerLimit - physic;
        if (distance > 0)
        {
            Common.netRequest("38", GetPhysics_Handler, false);
        }
    }
	
	/// <summary>
	/// Runs once per second; when the count reaches zero it refreshes the player info and cancels
	/// its own repetition.
	/// </summary>
	void CountDown() 
	{
		onePointRecoverTime--;
		if (onePointRecoverTime <= 0) 
		{
			getPlayerInfoSingle();
            
			if (this != null && IsInvoking("CountDown"))
			{
				CancelInvoke("CountDown");
			}
			
			return;
		}
	}
    void GetPhysics_Handler(ReponseBody data)
    {
        if (data.singleParam != null && data.singleParam.Count > 0)
        {
            // The server value is in milliseconds and integer division truncates it, e.g. "90500"
            // becomes 90 seconds.
            onePointRecoverTime = int.Parse(data.singleParam[0].indexOrder) / 1000;
            // Any running countdown is cancelled first, so only one CountDown repeats at a time.
            if (this != null && IsInvoking("CountDown"))
            {
                CancelInvoke("CountDown");
            }
            if (this != null)
            {
                InvokeRepeating("CountDown", 1, 1);
            }
        }
    }
}
