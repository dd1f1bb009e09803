using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Y4;

enum SpecialGuide{

    /// <summary>
    /// 签到
    /// </summary>
    sign = 0,
    /// <summary>
    /// 精彩活动
    /// </summary>
    activity = 1,
    /// <summary>
    /// 商店
    /// </summary>
    shop =2,
}

/// <summary>
/// Town user interface.
/// </summary>
public class TownUI : MonoBehaviour {

    public static TownUI Instance;
    /// <summary>
    /// The switch.
    /// </summary>
    public UISprite img;

	/// <summary>
	/// The move go.
	/// </summary>
	public GameObject moveGo;
	
	/// <summary>
	/// The task go.
	/// </summary>
	public GameObject taskGo;

	/// <summary>
	/// The chat go.
	/// </summary>
	public GameObject chatGo;


	/// <summary>
	/// The activity go.
	/// </summary>
	public GameObject activityGo;
	/// <summary>
	/// The sign go.
	/// </summary>
	public GameObject signGo;

	/// <summary>
	/// The first recharge go.
	/// </summary>
	public GameObject firstRechargeGo;

	/// <summary>
	/// The hero go.
	/// </summary>
	public GameObject heroGo;
	
	/// <summary>
	/// The miji go.
	/// </summary>
	public GameObject mijiGo;

	/// <summary>
	/// The recharge go.
	/// </summary>
	public GameObject rechargeGo;

	/// <summary>
	/// The wonderful go.
	/// </summary>
	public GameObject wonderfulGo;

	/// <summary>
	/// 瓶子。
	/// </summary>
	public GameObject bottleGo;

	/// <summary>
	/// 那些年。
	/// </summary>
	public GameObject thoseYearGo;//以后用

    public GameObject dailyactGo;
	/// <summary>
	/// The grid.
	/// </summary>
	public UIGrid grid;

	/// <summary>
	/// The target position.
	/// </summary>
	private Vector3 targetPos = new Vector3 (0, 320, 0);

	/// <summary>
	/// The origin position.
	/// </summary>
	private Vector3 originPos = new Vector3 (-615, 320, 0);

    /// <summary>
    /// The chat enable.
    /// </summary>
    public bool queryChat = true;

	/// <summary>
	/// The eff object.
	/// </summary>
	private GameObject effObj;

	/// <summary>
	/// 公AHB
	/// </summary>
	private bool pubRed = false;

	private static int SpecialGuideIndex = -1;
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {	
		Instance = this;
		grid.Reposition ();

        DictFunction dictFunction = DictManager.getDataById<DictFunction>(56 + "");
        if (int.Parse(GlobalDataManager.player.level) >= dictFunction.openLevel)
        { Common.netRequest("138", setData, true); }

		InvokeRepeating ("UpdateQuery", 3, 60);
		EventManager.RegisterHandler (EventName.RedPoint, redPintHandler);
		redPintHandler (null);
		CheckHeroRedPoint ();
	}

    void setData(ReponseBody data)
    {
        if (data.instFaction != null && data.instFaction.Count > 0)
        { GuildHandler.myFaction = data.instFaction[0]; }
    }

	void redPintHandler(CustomEvent evt){
		Common.netRequest ("119", redInfo_Handler);
	
		StartCoroutine(CheckHeroRedPoint());
	}

	void redInfo_Handler(Y4.ReponseBody data){
		if (data.flag == 0) {
			return ;
		}
		if (data.singleParam.Count > 0) {
			string[] str = data.singleParam[0].indexOrder.Split(',');
			for(int i = 0; i < str.Length ; i++){
				Transform t = grid.transform.FindChild("fun_" + str[i]);
				if(t != null){
					t.gameObject.SetActive(false);
				}
			}
		}
		setRed (data.instPlayerFlag);
		grid.Reposition ();
	}
	
	IEnumerator CheckHeroRedPoint(){
		List<InstPlayerFlag> list = new List<InstPlayerFlag> ();
		//英雄红点
		InstPlayerFlag heroflag = new InstPlayerFlag ();
		heroflag.funstionId = (int)FunctionIndex.hero + "";
		if (RedLogic.CheckHeroRed ()) {
			heroflag.state = 1 + "";
			
		}else{
			heroflag.state = "0";
		}
		list.Add (heroflag);
		//卡尔红点		
		InstPlayerFlag kaerflag = new InstPlayerFlag ();
		kaerflag.funstionId = (int)FunctionIndex.karl + "";
		if (RedLogic.CheckKaerRed ()) {
			kaerflag.state = 1 + "";
			
		}else{
			kaerflag.state = "0";
		}
		list.Add (kaerflag);
		//	公AracXRed
		InstPlayerFlag pubflag = new InstPlayerFlag ();
		pubflag.funstionId = (int)FunctionIndex.pub + "";
		if (RedLogic.CheckPubRed ()) {
			pubflag.state = 1 + "";
			
		}else{
			pubflag.state = "0";
		}
		list.Add (pubflag);
		yield return 0.5F;
		setRed (list,false);
	}

	public void setRed(List<InstPlayerFlag> list,bool isShowNum = true){
		if (list.Count > 0) {
			GameObject UI = GameObject.Find("townObjs/model/UI");
			foreach(InstPlayerFlag flag in list){
				int color = int.Parse(flag.state);
				GameObject obj = GameObject.Find("fun_" + flag.funstionId);
				if(obj != null){
					Common.AddRedPoint(obj,color,isShowNum);
				}
				if(UI != null){
					if(flag.funstionId == ((int)FunctionIndex.pub).ToString()){
						if(!pubRed){
							//若已经是红点状态，则不用再显示
							pubRed = color != 0;
							GameObject redObj = Common.FindChild(UI,"hongdian_" + flag.funstionId);
							if(redObj != null){
								redObj.SetActive(pubRed);
							}
						}
					}else{
						GameObject redObj = Common.FindChild(UI,"hongdian_" + flag.funstionId);
						if(redObj != null){
							bool isShow = color != 0;
							redObj.SetActive(isShow);
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Updates the chat.
	/// </summary>
	void UpdateQuery(){
        if (queryChat)
        { Common.ChatQuery(ChatType.World, worldMsg_Handler); }
	}

	void worldMsg_Handler(ResponseBodyChat data){
		if (data.flag == 0) {
			return;
		}
		GlobalDataManager.chatMessageList.AddRange (data.chatMessage);
		Common.AddRedPoint(chatGo,data.chatMessage.Count,false);
	}
	
	/// <summary>
	/// Raises the switch click event.
	/// </summary>
	public void OnSwitchClick ()
	{
		SoundManager.clickSound ();
		if (img.spriteName != "jian") {
			iTween.MoveTo (moveGo, iTween.Hash ("position", originPos, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
			img.spriteName = "jian";
			//调用淡入tween
			Common.FadeIn(moveGo,0.5f);
		} else {
			iTween.MoveTo (moveGo, iTween.Hash ("position", targetPos, "time", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
			img.spriteName = "jia";
			//调用淡出tween
			Common.FadeOut(moveGo,0.5f);
		}
	}

    /// <summary>
    /// 特殊引导。
    /// </summary>
    /// <param name="index">Index.</param>
    public void ShowSpecialGuide(int index)
    {
        if (effObj != null)
        { Object.Destroy(effObj); }
        effObj = null;

        if (index == (int)SpecialGuide.sign)//签到
        {
            effObj = NGUITools.AddChild(signGo,ResManager.getRes("eff/Efc_UI_yindao_shoushi") as GameObject);
            effObj.transform.localScale = new Vector3(388f, 388f, 388f);
        }
        else if (index == (int)SpecialGuide.activity)
        {
            effObj = NGUITools.AddChild(activityGo, ResManager.getRes("eff/Efc_UI_yindao_shoushi") as GameObject);
            effObj.transform.localScale = new Vector3(388f, 388f, 388f);
        }
        else if (index == (int)SpecialGuide.shop)
        {
            effObj = NGUITools.AddChild(mijiGo, ResManager.getRes("eff/Efc_UI_yindao_shoushi") as GameObject);
            effObj.transform.localScale = new Vector3(388f, 388f, 388f);
        }
        else if (index == 3)
        {
            effObj = NGUITools.AddChild(firstRechargeGo, ResManager.getRes("eff/Efc_UI_yindao_shoushi") as GameObject);
            effObj.transform.localScale = new Vector3(388f, 388f, 388f);
        }
    }

	/// <summary>
	/// Raises the task click event.
	/// </summary>
	public void OnTaskClick ()
	{
		SoundManager.clickSound ();
		FunctionManager.open (16);
	}
	
	/// <summary>
	/// Raises the bag click event.
	/// </summary>
	public void OnBagClick ()
	{
		SoundManager.clickSound ();
        FunctionManager.open(12);
	}
	
	/// <summary>
	/// Raises the hero click event.
	/// </summary>
	public void OnHeroClick ()
	{
		SoundManager.clickSound ();
		FunctionManager.open (3);
	}


	/// <summary>
	/// Raises the levelh click event.
	/// </summary>
	public void OnLevelhClick ()
	{
		SoundManager.clickSound ();
        FunctionManager.open(1);
	}


	/// <summary>
	/// Raises the friend click event.
	/// </summary>
	public void OnFriendClick ()
	{
		SoundManager.clickSound ();
        FunctionManager.open(38);
	}


	/// <summary>
	/// Raises the bottle click event.
	/// </summary>
	public void OnBottleClick ()
	{
		GameUiHandler.instance.AddToGameUi (ResManager.getRes("MUI/huodong/bottle") as GameObject,1,false);
	}


	/// <summary>
	/// Raises the MIJI click event.
	/// </summary>
	public void OnMIJIClick ()
	{
		SoundManager.clickSound();
        FunctionManager.open(48);
	}

	/// <summary>
	/// Raises the day task event. 日常
	/// </summary>
	public void OnDayTask(){
		SoundManager.clickSound();
		GameUiHandler.instance.AddToGameUi (ResManager.getRes("MUI/huodong/DailytasksPanel") as GameObject, 1);
	}
	
	/// <summary>
	/// Raises the activity click event.
	/// </summary>
	public void OnActivityClick(){
		SoundManager.clickSound();
		GameUiHandler.instance.AddToGameUi (ResManager.getRes("MUI/huodong/activity")as GameObject ,1);
	}


	/// <summary>
	/// Raises the signed click event.
	/// </summary>
	public void OnSignedClick ()
	{
		SoundManager.clickSound ();
        FunctionManager.open(29);
	}
	
	/// <summary>
	/// Raises the recharge click event.
	/// </summary>
	public void OnRechargeClick ()
	{
		SoundManager.clickSound ();
        FunctionManager.open(33);
	}
	
	/// <summary>
	/// Raises the wonderful click event.
	/// </summary>
	public void OnWonderfulClick ()
	{
		SoundManager.clickSound ();
        FunctionManager.open(67);
	}
	
	/// <summary>
	/// Raises the chat click event.
	/// </summary>
	public void OnChatClick ()
	{
		SoundManager.clickSound ();
		GameUiHandler.instance.AddToGameUi (ResManager.getRes("MUI/town/chatPanel") as GameObject, 1,false);
	}

	/// <summary>
	/// Raises the first recharge click event.
	/// </summary>
	public void OnFirstRechargeClick ()
	{
		removeEff ();
		SoundManager.clickSound ();
        FunctionManager.open(52);
	}

	/// <summary>
	/// Raises the those year click event.
	/// </summary>
	public void OnThoseYearClick ()
	{
		SoundManager.clickSound ();
        FunctionManager.open(74);
	}

	/// <summary>
	/// 移除特效。
	/// </summary>
	void removeEff ()
	{
		if (effObj != null) {
			Object.Destroy(effObj);
		}
		effObj = null;
	}

	void OnDestroy(){
		EventManager.UnRegisterHandler (EventName.RedPoint, redPintHandler);
		CancelInvoke ("CheckHeroRedPoint");
	}

    public void OnDailyActivityClick()
    {
        SoundManager.clickSound();
		GameUiHandler.instance.AddToGameUi (Resources.Load("MUI/huodong/dailyActivity") as GameObject, 1);
    }

    public void OnCBActivityClick()
    {
        SoundManager.clickSound();
		GameUiHandler.instance.AddToGameUi (Resources.Load("MUI/huodong/CBActivity") as GameObject, 0);
    }
    /// <summary>
    /// zhanlibangClick.
    /// </summary>
    public void OnRankClick()
    {
        SoundManager.clickSound();
        FunctionManager.open(94);
    }
    /// <summary>
    /// OpenWelfare(福利大厅).
    /// </summary>
    public void OnFCClick()
    {
        SoundManager.clickSound();
        FunctionManager.open(70);
    }
}
