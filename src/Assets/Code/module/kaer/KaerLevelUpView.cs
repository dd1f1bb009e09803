/*
 * Shows the Kaer level-up panel: the material needed for the next level, the success rate, and two
 * aligned label columns of attribute bonuses. SetInfo reads KaerPanel's response data and the
 * level dictionaries. ClickHandler checks the material count and may ask a question before
 * upgrading. RequestHandler sends request "65", copies the returned Kaer state back and runs
 * SetInfo again. Clicks depend on consum and dictkaer, which only SetInfo fills.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using I10NLibrary.Extensions;
public class KaerLevelUpView : ExtendedMonoBehaviour {

	public UILabel energyLb;
	public UILabel costLb;
	public UILabel rateLb;
	public UILabel leftPropLb;
	public UILabel rightPropLb;
	public GameObject upLevelBtn;
	private KaerPanel kaerPanel;
	/// <summary>
	/// Shared with KaerPanel; instKaer[0].nowLevel holds the current level as a string and is
	/// replaced after each successful request.
	/// </summary>
	public Y4.ReponseBody repData;

	/// <summary>
	/// Rows for the current level, written by SetInfo and read by ClickHandler.
	/// </summary>
	private DictKaer dictkaer;
	private DictKaerLevelUpConsume consum;

	private void Start(){
		UIEventListener.Get(upLevelBtn).onClick = ClickHandler;
		upLevelBtn.transform.FindChild("btnNameLb").GetComponent<UILabel>().text = _("升级");
		// The cost label shares the handler; any sender other than upLevelBtn opens the upStar
		// panel.
		UIEventListener.Get(costLb.gameObject).onClick = ClickHandler;

		transform.FindChild("HeroLabel").GetComponent<UILabel>().text = _("[FFCC66]上阵英雄加成[-]");
		transform.FindChild("SkillLabel").GetComponent<UILabel>().text = _("[FFCC66]卡尔技能加成[-]");
	}

	private void ClickHandler(GameObject obj){
		SoundManager.clickSound();

		if (obj == upLevelBtn) {
			Y4.InstPlayerThing  consumeThing = DataLogic.getThingById(consum.conditionObj+"");
			// A missing item counts as too few. With num "3" and conditionValue 5 the box appears,
			// and its confirm re-enters ClickHandler with costLb to open the upStar panel.
			if(consumeThing==null||int.Parse(consumeThing.num)<consum.conditionValue){
				MessageBox.Show (()=>{
					ClickHandler(costLb.gameObject);
				},CharConfig.Instance.notEnough1,string.Empty);
			}else{
				int isHelp=0;
				// Only levels whose failSubLevel is above zero ask first; the two answers send 1
				// or 0 as the request's extra parameter.
				if(dictkaer.failSubLevel>0){
					MessageBox.Show(()=>{isHelp=1;RequestHandler(isHelp);},()=>{isHelp=0;RequestHandler(isHelp);},
					                string.Format(_("若升级失败卡尔等级减{0}\n花费钻石失败不掉级\n[{1}](当前升级成功率为{2}%)[-]{3}钻升级,直接升级"),dictkaer.failSubLevel,"FF0000",dictkaer.levelUpPre,dictkaer.costGold),string.Empty,string.Empty);
					// Tapping the message panel destroys it, which closes the question without
					// sending any request.
					UIEventListener.Get(MessagePanel.Instance.gameObject).onClick = (GameObject data)=>{
						Destroy(MessagePanel.Instance.gameObject);
					};

				}else{
					RequestHandler(isHelp);
				}
			}
		}
		else {
			GameObject go = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/hero/upstar/upStar") as GameObject);
			go.GetComponent<UpstarPanelHandler>().SetInfo(184+"",1);
		}
	}
	private void RequestHandler(int type)
	{
		Common.netRequest ("65", (Y4.ReponseBody data)=>{
			if(data.flag==1){
				// The new level is compared before repData is overwritten, so the effect plays
				// only when the level rose. An equal or lower level plays nothing.
				if(int.Parse(data.instKaer[0].nowLevel)>int.Parse(repData.instKaer[0].nowLevel))
				{
					GameObject obj=GameObject.Instantiate(ResManager.getRes("kaer/effect/kaer_shengji_001")) as GameObject;
					obj.transform.position=new Vector3(22.3f,-0.6f,26.02f);
					obj.AddComponent<EffectPlayOnDestroy>();
				}

				// Order matters: the state is stored first, KaerPanel is refreshed, then this view
				// is rebuilt from panel.kaerData.
				repData.instKaer[0] = data.instKaer[0];
				kaerPanel.SetInfo(repData);
				this.StartCoroutine(SetInfo(kaerPanel));
			}
		},true,type+"");
	}
	/// <summary>
	/// Does all its work before its single yield; the coroutine form only delays completion by one
	/// frame.
	/// </summary>
	public IEnumerator SetInfo(KaerPanel panel){
		repData = panel.kaerData;
		kaerPanel = panel;

		ArrayList list = DictManager.findData<DictKaerLevelUpConsume>(new string[]{"level"},new object[]{repData.instKaer[0].nowLevel});
		// With no consume row for the current level, level 1's row supplies the material shown.
		// The count is then shown without a "/target" and the upgrade button is hidden.
		if(list.Count>0)
		{
			consum=list[0] as DictKaerLevelUpConsume;
			Y4.InstPlayerThing thing = DataLogic.getThingById(consum.conditionObj+"");
			costLb.text = "[u]"+CharConfig.Instance.thingSource;
			if(thing!=null){
				// Green when the player holds enough, red otherwise; 7 held against 5 needed shows
				// a green "7/5".
				if(int.Parse(thing.num) >= consum.conditionValue){
					energyLb.text = "[EAE0B5][61EA17]"+thing.num+"[-]"+"/"+consum.conditionValue;
				}else{
					energyLb.text = "[EAE0B5][FF0000]"+thing.num+"[-]"+"/"+consum.conditionValue;
				}
			}else{
				energyLb.text = "[EAE0B5][61EA17]"+0+"[-]"+"/"+consum.conditionValue;
			}
			
			// Expects a DictKaer row for the level; an empty result throws on index [0].
			dictkaer=DictManager.findData<DictKaer>(new string[]{"level"},new object[]{repData.instKaer[0].nowLevel})[0] as DictKaer;
			rateLb.text = CharConfig.Instance.successRate+(dictkaer.levelUpPre)+"%";
		}
		else
		{
			consum=DictManager.findData<DictKaerLevelUpConsume>(new string[]{"level"},new object[]{1})[0] as DictKaerLevelUpConsume;
			Y4.InstPlayerThing thing = DataLogic.getThingById(consum.conditionObj+"");
			costLb.text = "[u]"+CharConfig.Instance.thingSource;

			if(thing!=null){
				if(int.Parse(thing.num) >= consum.conditionValue){
					energyLb.text = "[EAE0B5][61EA17]"+thing.num +"[-]";
				}else{
					energyLb.text = "[EAE0B5][FF0000]"+thing.num +"[-]";
				}
			}else{
				energyLb.text = "[EAE0B5][61EA17]"+0 +"[-]";
			}

			upLevelBtn.SetActive(false);
		}

		// Builds one PropData per propId. Levels 1 up to the current level mark props open and
		// keep the value from the highest level seen. Higher levels up to 10 add only props not
		// yet seen, as locked entries.
		List<PropData> dataList = new List<PropData>();
		for(int i=1;i <= int.Parse(repData.instKaer[0].nowLevel);i++)
		{
			ArrayList propList = DictManager.findData<DictKaerProp>(new string[]{"level"},new object[]{i});
			foreach(DictKaerProp prop in propList)
			{
				DictFightProp dictFightProp = DictManager.getDataById<DictFightProp>(prop.propId+"");
				bool isHas = false;
				for(int j=0;j < dataList.Count;j++)
				{
					if(dataList[j].propId == prop.propId+"")
					{
						isHas = true;
						// A later level overwrites an earlier one. A prop defined at levels 1 and
						// 3 with current level 4 ends with the level-3 value and openLevel 3.
						dataList[j].propValue = prop.fightValue+"";
						dataList[j].openLevel = prop.level;
						dataList[j].isOpen = true;

						// The next value is the same prop at level+1. It stays "0" when absent,
						// which later hides the bracketed next value.
						ArrayList nList = DictManager.findData<DictKaerProp>(new string[]{"level","propId"},new object[]{prop.level+1,prop.propId});
						dataList[j].nextPropValue = 0+"";
						if(nList.Count>0)
						{
							dataList[j].nextPropValue = (nList[0] as DictKaerProp).fightValue+"";
						}
					}
				}
				if(!isHas)
				{
					PropData pd = new PropData();
					pd.propName = dictFightProp.name;
					pd.propId = prop.propId+"";
					pd.descript = prop.description;
					pd.openLevel = prop.level;
					pd.isOpen = true;
					pd.propValue = prop.fightValue+"";
					ArrayList nList = DictManager.findData<DictKaerProp>(new string[]{"level","propId"},new object[]{prop.level+1,prop.propId});
					pd.nextPropValue = 0+"";
					if(nList.Count>0)
					{
						pd.nextPropValue = (nList[0] as DictKaerProp).fightValue+"";
					}
					dataList.Add(pd);
				}
			}
		}
		// Locked props keep the first level that defines them as openLevel, because later levels
		// skip ids already listed.
		for(int i = int.Parse(repData.instKaer[0].nowLevel)+1;i <= 10;i++)
		{
			ArrayList propList = DictManager.findData<DictKaerProp>(new string[]{"level"},new object[]{i});
			foreach(DictKaerProp prop in propList)
			{
				DictFightProp dictFightProp = DictManager.getDataById<DictFightProp>(prop.propId+"");
				bool isHas = false;
				for(int j=0;j < dataList.Count;j++)
				{
					if(dataList[j].propId == prop.propId+"")
					{
						isHas = true;
					}
				}
				if(!isHas)
				{
					PropData pd = new PropData();
					pd.propName = dictFightProp.name;
					pd.propId = prop.propId+"";
					pd.descript = prop.description;
					pd.openLevel = prop.level;
					pd.isOpen = false;
					pd.propValue = prop.fightValue+"";
					dataList.Add(pd);
				}
			}
		}
		List<PropData> fightList = new List<PropData>();
		List<PropData> kaerList = new List<PropData>();
		List<PropData> baseList = new List<PropData>();
		// propIds 15, 16 and 17 go to the base section, 50 and 51 to the Kaer section, and all
		// others to the fight section.
		for(int i =0;i < dataList.Count;i++)
		{
			if(dataList[i].propId == 15+"" || dataList[i].propId == 17+"" || dataList[i].propId == 16+"")
			{
				baseList.Add(dataList[i]);
			}
			else if(dataList[i].propId == 50+"" || dataList[i].propId == 51+"")
			{
				kaerList.Add(dataList[i]);
				if(dataList[i].propId == 50+"")
				{
					// Side effect on a global: the cooldown becomes 30 minus the prop value, so a
					// value of "5" gives 25; propValue must parse as an integer.
					BattleConst.kaerSilllCd = 30 - int.Parse(dataList[i].propValue);
				}
			}
			else
			{
				fightList.Add(dataList[i]);
			}
		}
		// Names and values are appended line for line in parallel so both labels stay aligned;
		// each section starts with an empty coloured line.
		string strName = string.Empty;
		string strValue = string.Empty;
		strName += GetColor(string.Empty,"FFCC66")+"\n";
		strValue += "\n";
		for(int i = 0;i < baseList.Count;i++)
		{
			if(baseList[i].isOpen)
			{
				strName += GetColor(baseList[i].propName,"EAE0B5")+"\n";
				{
					// A next value above zero appends a grey "(+next)" after the green current
					// value. In both parts the rate token in the description becomes "%" and the
					// constNum token is removed.
					if(float.Parse(baseList[i].nextPropValue)>0)
					{
						strValue += GetColor(" +"+baseList[i].propValue+baseList[i].descript.Replace(CharConfig.Instance.rate,"%").Replace(CharConfig.Instance.constNum,string.Empty),"61EA17") + GetColor("  ","FFFFFF") + GetColor(" (+"+baseList[i].nextPropValue+baseList[i].descript.Replace(CharConfig.Instance.rate,"%").Replace(CharConfig.Instance.constNum,string.Empty)+")","869fa6") + "\n";
						
					}else{
						strValue += GetColor(" +"+baseList[i].propValue+baseList[i].descript.Replace(CharConfig.Instance.rate,"%").Replace(CharConfig.Instance.constNum,string.Empty),"61EA17")+"\n";
					}
				}
			}
			else
			{
				// A locked row shows its name and, in red, the unlock text followed by openLevel.
				strName += GetColor(baseList[i].propName,"EAE0B5")+ " "+"\n";
				strValue += GetColor(CharConfig.Instance.levelJieSuo + " "+baseList[i].openLevel,"FF0000")+"\n";
			}
		}
		strName += "\n";
		strValue += "\n";
		for(int i =0;i < fightList.Count;i++)
		{
			if(fightList[i].isOpen)
			{
				strName += GetColor(fightList[i].propName,"EAE0B5")+"\n";
				{
					if(float.Parse(fightList[i].nextPropValue)>0)
					{
						strValue += GetColor(" +"+fightList[i].propValue+fightList[i].descript.Replace(CharConfig.Instance.rate,"%").Replace(CharConfig.Instance.constNum,string.Empty),"61EA17") + GetColor("  ","FFFFFF") + GetColor(" (+"+fightList[i].nextPropValue+fightList[i].descript.Replace(CharConfig.Instance.rate,"%").Replace(CharConfig.Instance.constNum,string.Empty) +")","869fa6") + "\n";
						
					}else{
						strValue += GetColor(" +"+fightList[i].propValue+fightList[i].descript.Replace(CharConfig.Instance.rate,"%").Replace(CharConfig.Instance.constNum,string.Empty),"61EA17")+"\n";
					}
				}
			}
			else
			{
				strName += GetColor(fightList[i].propName,"EAE0B5")+ " "+"\n";
				strValue += GetColor(CharConfig.Instance.levelJieSuo + " "+fightList[i].openLevel,"FF0000")+"\n";
			}
		}
		strName += "\n";
		strValue += "\n";
		strName += GetColor(string.Empty,"FFCC66")+"\n";
		strValue += "\n";
		for(int i =0;i<kaerList.Count;i++)
		{
			// Locked Kaer rows use the same red unlock text; open rows add the name in both
			// branches.
			if(kaerList[i].isOpen)
			{
				{
					if(float.Parse(kaerList[i].nextPropValue)>0)
					{
						strName += GetColor(kaerList[i].propName,"EAE0B5")+"\n";
						strValue += GetColor(" +"+kaerList[i].propValue+kaerList[i].descript.Replace(CharConfig.Instance.rate,"%").Replace(CharConfig.Instance.constNum,string.Empty),"61EA17") + GetColor("  ","FFFFFF") + GetColor(" (+"+kaerList[i].nextPropValue+kaerList[i].descript.Replace(CharConfig.Instance.rate,"%").Replace(CharConfig.Instance.constNum,string.Empty) +")","869fa6") + "\n";
						
					}else{
						strName += GetColor(kaerList[i].propName,"EAE0B5")+"\n";
						strValue += GetColor(" +"+kaerList[i].propValue+kaerList[i].descript.Replace(CharConfig.Instance.rate,"%").Replace(CharConfig.Instance.constNum,string.Empty),"61EA17")+"\n";
					}
				}
			}
			else
			{
				strName += GetColor(kaerList[i].propName,"EAE0B5")+ " "+"\n";
				strValue += GetColor(CharConfig.Instance.levelJieSuo + " "+kaerList[i].openLevel,"FF0000")+"\n";
			}
		}

		leftPropLb.text = strName;
		rightPropLb.text = strValue;

		yield return 0;
	}
	/// <summary>
	/// Wraps text in NGUI colour tags: GetColor("a","FF0000") returns "[FF0000]a[-]".
	/// </summary>
	private string GetColor(string str,string color)
	{
		return "["+color+"]"+str+"[-]";
	}

	/// <summary>
	/// One attribute row; propValue and nextPropValue are strings that the display code parses with
	/// float.Parse.
	/// </summary>
	public class PropData{
		public string propName;
		public string descript;
		public string propId;
		public int openLevel;
		public bool isOpen;
		public string propValue;
		public string nextPropValue;
	}
}
