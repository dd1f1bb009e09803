/*
 * Shows one source entry for an item, in one of two modes: a checkpoint reward, filled by SetInfo
 * with a reward record, or a function entry, filled by SetInfo with a function id. Each SetInfo
 * overload shows its own widgets and hides the other mode's. Start sends both buttons to one click
 * handler, which picks a coroutine by the button pressed. Both coroutines open a function, close
 * some panels in the zhaohuanshi scene, and load the town scene if it is not already loaded.
 */
using UnityEngine;
using System.Collections;
using Y4;
using I10NLibrary;

public class ThingSourceItem : MonoBehaviour {
	public UISprite bg;
	public UISprite frame;
	public UITexture icon;
	public UISprite iconSprite;
	/// <summary>
	/// 奖励对应名字
	/// </summary>
	public UILabel nameLabel;
	public UILabel chapterNameLabel;
	/// <summary>
	/// 入口图片
	/// </summary>
	public UITexture functionIcon;
	public UILabel functionNameLabel;
	/// <summary>
	/// 战斗按钮
	/// </summary>
	public GameObject fightBtn;
	/// <summary>
	/// 功能入口统一obj
	/// </summary>
	public GameObject enterObj;
	/// <summary>
	/// 功能入口按钮
	/// </summary>
	public GameObject enterFunction;
	private DictCheckPointReward dictcp;
	private string functionId;
	/// <summary>
	/// The checkpoint where the tange is.
	/// </summary>
	private DictCheckPoint checkPoint;
	/// <summary>
	/// Static so the values outlive the town scene load that EnterFight starts; EnterFight is the
	/// only place that sets them here.
	/// </summary>
	public static int levelId;
	public static int chapterId = 0;
	// Use this for initialization
	void Start () {
		UIEventListener.Get(fightBtn).onClick = ClickBtnHandler;
		UIEventListener.Get(enterFunction).onClick = ClickBtnHandler;
	}

	/// <summary>
	/// SetInfo must run first: the fight path needs dictcp from the reward overload, and the
	/// function path needs functionId from the string overload.
	/// </summary>
	void ClickBtnHandler(GameObject obj){
		SoundManager.clickSound();
		if(obj == fightBtn){
			if(dictcp != null && dictcp != null){
				StartCoroutine(EnterFight());
			}
		}else if(obj == enterFunction){
			if(functionId != string.Empty){
				StartCoroutine(EnterFunction());
			}
		}
	}

	IEnumerator EnterFight(){
		// The chapter is found by the checkpoint's chapterId, used as a string key, and its id is
		// parsed back to an int.
		DictChapter chapter = DictManager.getDataById<DictChapter>(checkPoint.chapterId+string.Empty);
		chapterId = int.Parse(chapter.id);
		levelId = dictcp.checkPointId;
		GlobalDataManager.isHeroEnterFight = true;
		FunctionManager.open(1,null,0);
		if(Application.loadedLevelName == "zhaohuanshi"){
			GameObject kr = GameUiHandler.instance.GetClidByName("kaerPanel");
			GameObject up = GameUiHandler.instance.GetClidByName("upStar");
			GameObject sj = GameUiHandler.instance.GetClidByName("kaerShengJiePanel");
			if(kr != null){
				GameUiHandler.instance.RemoveToGameUi(kr,0);
			}
			if(up != null){
				GameUiHandler.instance.RemoveToGameUi(up,0);
			}
			if(sj != null){
				GameUiHandler.instance.RemoveToGameUi(sj,0);
			}
		}
		// The town scene loads only if another scene is active; in town the coroutine ends without
		// yielding.
		if(Application.loadedLevelName != "town"){
			AsyncOperation opera = Application.LoadLevelAsync("town");
			yield return opera;
		}
	}

	IEnumerator EnterFunction(){
		// The function opens and the scene changes only when FunctionManager reports it open;
		// otherwise the click does nothing more.
		bool isOpen = FunctionManager.isOpen(int.Parse(functionId),true);
		if(isOpen){
			FunctionManager.open(int.Parse(functionId));
			if(Application.loadedLevelName == "zhaohuanshi"){
				GameObject kr = GameUiHandler.instance.GetClidByName("kaerPanel");
				GameObject up = GameUiHandler.instance.GetClidByName("upStar");
				if(kr != null){
					GameUiHandler.instance.RemoveToGameUi(kr,0);
				}
				if(up != null){
					GameUiHandler.instance.RemoveToGameUi(up,0);
				}
			}
			if(Application.loadedLevelName != "town"){
				AsyncOperation opera = Application.LoadLevelAsync("town");
				yield return opera;
			}
		}
	}
	/// <summary>
	/// Reward mode gathers the fight NPCs of every sub checkpoint of the reward's checkpoint and
	/// styles the row from the first NPC whose showType is 2.
	/// </summary>
	public void SetInfo(DictCheckPointReward dict){
		dictcp = dict;
		checkPoint = DictManager.getDataById<DictCheckPoint>(dict.checkPointId+string.Empty);
		frame.gameObject.SetActive(true);
		ArrayList subCheckPointList = DictManager.findData<DictSubCheckPoint>(new string[]{"checkPointId"},new object[]{dict.checkPointId});

		ArrayList fightNpcList = new ArrayList();
		foreach(DictSubCheckPoint dict1 in subCheckPointList){
			fightNpcList.AddRange(DictManager.findData<DictSubCheckPointFightNpc>(new string[]{"subCheckPointId"},new object[]{dict1.id}));
		}
		// If no NPC has showType 2, fightId stays 0 and the lookup uses the key "0".
		int fightId = 0;
		foreach(DictSubCheckPointFightNpc f in fightNpcList){
			if(f.showType == 2){//显示精英npc
				fightId = f.fightNpcId;
				break;
			}
		}
		DictFightNpc fightNpc = DictManager.getDataById<DictFightNpc>(fightId+string.Empty);
		DictChapter chapter = DictManager.getDataById<DictChapter>(checkPoint.chapterId+string.Empty);
		// The background and the frame take the same colour suffix, derived from the NPC's rpId.
		bg.spriteName = "mainQualityBg"+ColorManager.getRpColorByRpId(fightNpc.rpId+string.Empty);
		frame.spriteName = "mainQualityFrame"+ColorManager.getRpColorByRpId(fightNpc.rpId+string.Empty);
		chapterNameLabel.text = "[EAE0B5]"+checkPoint.checkPointName;
		icon.mainTexture = ResManager.getRes("img/hero/battlePhoto/"+fightNpc.image) as Texture;
		// The fight button stays shown only for a type 1 checkpoint the player has reached. For
		// example, a last finished id of 1005 against checkpoint 1003 keeps it shown. Checkpoint
		// 1007 hides it and adds the red conditionNoEnough text.
		if(checkPoint.checkPointType == 1 && int.Parse(GlobalDataManager.player.lastFinishCheckPointId) >= dict.checkPointId){
			nameLabel.text = chapter.chapterName+" ";
		}else{
			fightBtn.SetActive(false);
			nameLabel.text = chapter.chapterName+" "+"[FF0000]"+CharConfig.Instance.conditionNoEnough;
		}
		if(checkPoint.checkPointType == 1){
			iconSprite.spriteName = "normal";
		}else if(checkPoint.checkPointType == 2){
			iconSprite.spriteName = "jing";
		}
		// Hides the function-entry widgets; the string overload does the reverse.
		enterObj.SetActive(false);
	}

	public void SetInfo(string functionId){
		this.functionId = functionId;
		// A zero or negative id falls back to "1", so "-3" becomes "1"; a non-numeric id throws
		// from int.Parse.
		if(int.Parse(this.functionId) <= 0){
			this.functionId = 1+string.Empty;
		}
		enterObj.SetActive(true);
		DictFunction dict = DictManager.getDataById<DictFunction>(this.functionId);
		functionNameLabel.text = "[FFCC66]"+dict.name;
		functionIcon.mainTexture = ResManager.getRes("img/function/bg"+dict.id) as Texture;
		frame.gameObject.SetActive(false);
	}
	/// <summary>
	/// Stores the checkpoint in GlobalDataManager.LevelId and sends its id as a string with the
	/// given protocol; MopUp_handler receives the reply.
	/// </summary>
	void SendMopUp(string protocolId){
		GlobalDataManager.LevelId = dictcp.checkPointId;
		DictCheckPoint checkpoint = DictManager.getDataById<DictCheckPoint>(dictcp.checkPointId+string.Empty);
		Common.netRequest(protocolId,MopUp_handler,false,dictcp.checkPointId+string.Empty);
	}
	void MopUp_handler(ReponseBody data){
		// A flag of 0 returns before any state is stored or the mopUp2 UI is added.
		if(data.flag == 0)return;
		GlobalDataManager.SingleRushThing = data.condition;
		GlobalDataManager.RushThingList = data.conditionProp;
		DataLogic.addTings(new ArrayList());
		GameUiHandler.instance.AddToGameUi(ResManager.getRes("ui/mopUp2") as GameObject,1,false);
	}
}
