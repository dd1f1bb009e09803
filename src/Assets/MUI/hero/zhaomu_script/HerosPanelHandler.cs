/*
 * Drives a hero detail screen: it fills a scrolling list with one item per owned hero, shows the
 * selected hero's 3D model, name, stars, experience and star-up progress, and switches between six
 * lazily created sub-panels through tab toggles. SetInfo is expected before Start runs, because it
 * stores the hero and tab to open and wires the tab click handlers. Start then loads the list and
 * selects a hero, and selection flows through SelectHeroHandler into TabBtnHandler and then
 * SetData. The field dhsc is filled by SetData and read when the star-up button is clicked, and
 * the static instance lets other code reach the open screen.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using I10NLibrary.Extensions;
using Y4;

public class HerosPanelHandler : ExtendedMonoBehaviour
{
	/// <summary>
	/// Red-dot markers, indexed by the values RedLogic.CheckHeroRedInfo returns; out-of-range
	/// indices are ignored.
	/// </summary>
	public List<GameObject> redList;
	public GameObject herosItem;
	public UILabel heroName;
	public UILabel heroFight;
	public GameObject[] starArray;
	public UISprite heroType1;
	public UISprite heroType2;
	public UISprite heroType3;
	public UISlider expSlider;
	public UILabel expLabel;
	public UISlider hySlider;
	public UILabel hyLabel;
	/// <summary>
	/// Tab toggles whose positions match panelName, panelList and the btnLbList arrays: 0 equip, 1
	/// skill, 2 prop, 3 exclusive, 4 yellow point, 5 awake.
	/// </summary>
	public List<MyToggleHandler> tabBtnList = new List<MyToggleHandler>();
	public GameObject upLevel;
	public GameObject upStar;
	public UIGrid herosListGrid;

	HerosItem curHerosItem;
	string selectHeroId;
	private string[] panelName = new string[] {"equipPanel","skillPanel","propPanel","exclusivePanel","yellowPointPanel","awakePanel"};
	/// <summary>
	/// Filled on first use of each tab by TabBtnHandler and reused afterwards; a null slot means
	/// that panel has not been created yet.
	/// </summary>
	public GameObject[] panelList = new GameObject[6];
	List<HerosItem> herosList = new List<HerosItem>();
    /// <summary>
    /// Star-up cost row for the selected hero's next star, cached by SetData and checked by
    /// BtnClickHandler; it is null at max star or when no row exists.
    /// </summary>
    DictHeroSynthesisConsume dhsc;
	/// <summary>
	/// Tab to show; SelectHeroHandler resets it to 0 when the hero cannot open that tab.
	/// </summary>
	int curPanelIndex;

	public GameObject model;
	public GameObject posObj;
	public GameObject roleBg;
	public GameObject upStarEffect;

	/// <summary>
	/// Assigned in Start, so it stays unset until the first frame of this component.
	/// </summary>
	public static HerosPanelHandler instance;

	public UILabel jingyanLb;
	public UILabel hunyuLb;

	// Use this for initialization
	IEnumerator Start ()
	{
		instance = this;
		UIEventListener.Get (upLevel).onClick = BtnClickHandler;
		UIEventListener.Get (upStar).onClick = BtnClickHandler;
		UIEventListener.Get (heroType1.gameObject).onClick = BtnClickHandler;
		UIEventListener.Get (heroType2.gameObject).onClick = BtnClickHandler;
		UIEventListener.Get (heroType3.gameObject).onClick = BtnClickHandler;
		btnNameList = new string[] {_("装备"),_("技能"),_("属性"),_("专属"),_("黄点"),_("觉醒")};
		jingyanLb.text = _("经验");
		hunyuLb.text = _("魂玉");
		// Only active toggles get their three label variants, each with its own NGUI color prefix
		// except the second.
		for ( int i = 0; i < tabBtnList.Count; i ++ ) {
			if ( tabBtnList[i].active ) {
				btnLbList1[i].text = "[EAE0B5]" + btnNameList[i];
				btnLbList2[i].text = btnNameList[i];
				btnLbList3[i].text = "[844937]" + btnNameList[i];
			}
		}
		// Each yield spreads the work over frames: list creation, then showing the model's parent,
		// then the first selection, which needs curHerosItem from LoadHeros.
		yield return 0;
		LoadHeros ();
		yield return 0;
		posObj.transform.parent.gameObject.SetActive (true);
		yield return 0;
		SelectHeroHandler (curHerosItem.gameObject);
	}

	/// <summary>
	/// Must run before Start so that LoadHeros can match selectHeroId and the tabs respond to
	/// clicks.
	/// </summary>
	public void SetInfo (string heroId,int index)
	{
		selectHeroId = heroId;
		curPanelIndex = index;
		for ( int i = 0; i < tabBtnList.Count; i ++ ) {
			UIEventListener.Get (tabBtnList [i].gameObject).onClick = TabBtnHandler;
			tabBtnList [i].SetState (true);
		}
	}

	void LoadHeros ()
	{
		List<VoInstHero> heroList = DataLogic.heroList;

		for ( int i = 0; i < heroList.Count; i ++ ) {
			GameObject heroObj = NGUITools.AddChild (herosListGrid.gameObject, herosItem);
			HerosItem hi = heroObj.GetComponent<HerosItem> ();
			UIEventListener.Get (heroObj).onClick = SelectHeroHandler;
			hi.SetInfo (heroList [i]);
			herosList.Add (hi);
			if (selectHeroId == heroList [i].heroId) 
				curHerosItem = hi;
		}

		// Falls back to the first hero when no id matched; this expects DataLogic.heroList to hold
		// at least one hero.
		if (curHerosItem == null) 
			curHerosItem = herosList [0];

		herosListGrid.Reposition ();
	}

	/// <summary>
	/// Makes obj's hero current and rebuilds everything that depends on it: model, highlight,
	/// scroll position, tab availability, the active sub-panel and the red dots.
	/// </summary>
	void SelectHeroHandler (GameObject obj)
	{
		curHerosItem = obj.GetComponent<HerosItem> ();
		SetModel();
		for ( int i = 0; i < herosList.Count; i ++ ) {
			if (curHerosItem == herosList [i]) 
				herosList [i].Selected (true);
			else
				herosList [i].Selected (false);
		}

		int index = herosList.IndexOf(curHerosItem);
		// Scrolls only when the item is past the fifth slot, placing it two cells from the left
		// edge. For example, index 6 with a cellWidth of 100 gives offsetX 400, so the panel
		// springs to x = -400 at the fixed y of -332.
		if ( index > 4 ) {
			UIScrollView scrollView = herosListGrid.transform.parent.GetComponent<UIScrollView>();
			float offsetX = (herosList.IndexOf(curHerosItem) - 2) * herosListGrid.cellWidth;
			SpringPanel.Begin(scrollView.gameObject,new Vector3(-offsetX,-332,0),1);
		}

		// Tab 1 needs player level 2, tab 3 needs 4 stars and tab 4 needs 5 stars; a locked
		// current tab falls back to tab 0 before it is reopened below.
		if (int.Parse (GlobalDataManager.player.level) < 2) {
			tabBtnList[1].SetState (false);
			if (curPanelIndex == 1) 
				curPanelIndex = 0;
		} else
			tabBtnList[1].SetState (true);

		if (int.Parse (curHerosItem.instHero.star) < 4) {
			tabBtnList[3].SetState (false);
			if (curPanelIndex == 3) 
                curPanelIndex = 0;
		} else
			tabBtnList[3].SetState (true);

		if (int.Parse (curHerosItem.instHero.star) < 5) {
			tabBtnList[4].SetState (false);
			if (curPanelIndex == 4) 
				curPanelIndex = 0;
		} else
			tabBtnList[4].SetState (true);

		// Calling TabBtnHandler directly refreshes the sub-panel and header even when the toggle
		// was already on.
		tabBtnList [curPanelIndex].value = true;
		TabBtnHandler (tabBtnList [curPanelIndex].gameObject);

		foreach ( GameObject go in redList) {
			go.SetActive(false);
		}
		List<int> redIndexList = RedLogic.CheckHeroRedInfo(curHerosItem.instHero.heroId);
		for ( int i = 0 ; i < redIndexList.Count ; i ++ ) {
			if(redIndexList[i]<redList.Count)
			{
				redList[redIndexList[i]].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Ignores clicks on tabs whose newEnable is false: it restores the previous toggle and, for
	/// tabs 1, 3 and 4, shows the unlock condition that matches the checks in SelectHeroHandler.
	/// </summary>
	void TabBtnHandler (GameObject obj)
	{
		int btnIndex = tabBtnList.IndexOf (obj.GetComponent<MyToggleHandler> ());
        if (!tabBtnList [btnIndex].newEnable) {
            tabBtnList [btnIndex].value = false;
			tabBtnList [curPanelIndex].value = true;
			if(btnIndex == 1)
				SystemManager.ShowWarnInfo (string.Format (CharConfig.Instance.openLevel, 2));
			else if (btnIndex == 3)
				SystemManager.ShowWarnInfo (string.Format (_("英雄达到{0}星开放"), 4));
			else if (btnIndex == 4)
				SystemManager.ShowWarnInfo (string.Format (_("英雄达到{0}星开放"), 5));
			return;
        }

		// Only one sub-panel is active at a time; the rest stay alive hidden, so switching back
		// keeps them.
		for ( int i = 0 ; i < panelList.Length ; i ++ ) {
			if (panelList [i] != null)
				panelList [i].SetActive (false);
		}

		if (panelList [btnIndex] == null) {
			// The prefab path is built from panelName, so tab order and panelName order must stay
			// aligned.
			GameObject panelObj = NGUITools.AddChild (base.gameObject, ResManager.getRes ("MUI/hero/" + panelName [btnIndex]));
			panelList [btnIndex] = panelObj;
		} else {
			panelList [btnIndex].SetActive (true);
		}

		if (btnIndex == 0) {                        //装备
			StartCoroutine(panelList [btnIndex].GetComponent<EquipPanelHandler> ().SetInfo (curHerosItem.instHero));
        } else if (btnIndex == 1) {                //技能
			StartCoroutine(panelList [btnIndex].GetComponent<SkillPanelHandler> ().SetInfo (curHerosItem.instHero));
		} else if (btnIndex == 2) {              //属性
			StartCoroutine(panelList [btnIndex].GetComponent<PropPanelHandler> ().SetInfo (curHerosItem.instHero));
		} else if (btnIndex == 3) {              //专属
			StartCoroutine(panelList [btnIndex].GetComponent<ExclusivePanelHandler> ().SetInfo (curHerosItem.instHero));
		} else if (btnIndex == 4) {              //黄点
			StartCoroutine(panelList [btnIndex].GetComponent<YellowPointHandler> ().SetInfo (curHerosItem.instHero));
		}else if (btnIndex == 5) {              //觉醒
            StartCoroutine(panelList [btnIndex].GetComponent<AwakePanel> ().SetInfo (curHerosItem.instHero));
		}

		curPanelIndex = btnIndex;
        StartCoroutine(SetData());
	}

	/// <summary>
	/// Waits one frame, then redraws the header area from curHerosItem.instHero; it runs after
	/// every tab switch, including those caused by hero selection.
	/// </summary>
	IEnumerator SetData ()
	{
		yield return 0;

		// A positive inner color value from the hero's rpId is appended to the name as "+N" inside
		// the quality color tag.
		if (int.Parse (ColorManager.getRpInnerColorByRpId (curHerosItem.instHero.rpId)) > 0) 
			heroName.text = "[" + ColorManager.getQualityColor (ColorManager.getRpColorByRpId (curHerosItem.instHero.rpId)) + "]" + curHerosItem.instHero.dictHero.name + "+" + 
				ColorManager.getRpInnerColorByRpId (curHerosItem.instHero.rpId) + "[-][FFFFFF]   " + CharConfig.Instance.level + "  " + curHerosItem.instHero.level;
		else
			heroName.text = "[" + ColorManager.getQualityColor (ColorManager.getRpColorByRpId (curHerosItem.instHero.rpId)) + "]" + curHerosItem.instHero.dictHero.name +
				"[-][FFFFFF]   " + CharConfig.Instance.level + "  " + curHerosItem.instHero.level;

		heroFight.text = "[FFDE00]" + HeroFightValueHandler.getFightValue (curHerosItem.instHero);
		
		for ( int i = 0 ; i < starArray.Length ; i ++ ) {
			if (i < int.Parse (curHerosItem.instHero.star))
				starArray [i].SetActive (true);
			else
				starArray [i].SetActive (false);
		}

		string[] typeStr = new string[] {CharConfig.Instance.power,CharConfig.Instance.agile,CharConfig.Instance.memory};
		heroType1.spriteName = "heroType" + curHerosItem.instHero.dictHero.heroTypeId;
		// typeStr is indexed by heroTypeId - 1, so heroTypeId has to be 1, 2 or 3.
		heroType1.GetComponentInChildren<UILabel> ().text = typeStr [curHerosItem.instHero.dictHero.heroTypeId - 1];
		heroType1.GetComponent<UIButton> ().normalSprite = "heroType" + curHerosItem.instHero.dictHero.heroTypeId;
		
		heroType2.spriteName = "zy" + curHerosItem.instHero.dictHero.zhenYingId;
		heroType2.GetComponent<UIButton> ().normalSprite = "zy" + curHerosItem.instHero.dictHero.zhenYingId;
		heroType3.spriteName = "zz" + curHerosItem.instHero.dictHero.zhongZuId;
		heroType3.GetComponent<UIButton> ().normalSprite = "zz" + curHerosItem.instHero.dictHero.zhongZuId;
		
		DictHeroLevelUp dp = DictManager.getDataById<DictHeroLevelUp> (curHerosItem.instHero.level);
		
		float beforeExp = 0;
		// Experience is shown relative to the previous level's total. For example, exp 1500,
		// maxExp 2000 and a previous-level exp of 1000 give "500/1000" and a slider value of 0.5.
		// At level 1 the base is 0.
		if (int.Parse (curHerosItem.instHero.level) > 1)
			beforeExp = (DictManager.findData<DictHeroLevelUp> (new string[] {"level"}, new object[] {int.Parse (curHerosItem.instHero.level) - 1})[0] as DictHeroLevelUp).exp;
		
		expLabel.text = "[FFFFFF]" + ( ( long ) ( float.Parse (curHerosItem.instHero.exp) ) - beforeExp ) + "/" + ( ( long ) ( float.Parse ( curHerosItem.instHero.maxExp ) ) - beforeExp);
		expSlider.value = ( float.Parse (curHerosItem.instHero.exp) - beforeExp ) / ( float.Parse (curHerosItem.instHero.maxExp) - beforeExp );

		upStarEffect.SetActive (false);
		
		if (int.Parse (curHerosItem.instHero.star) >= 5) {
			hySlider.value = 1;
			hyLabel.text = "Max";
		} else {
			// Looks up the cost to reach the next star and reads how many of the required item the
			// player owns.
			ArrayList synList = DictManager.findData<DictHeroSynthesisConsume> (new string[] {"heroId","star"}, new object[] {curHerosItem.instHero.heroId, int.Parse (curHerosItem.instHero.star) + 1});
			if ( synList.Count > 0 )
				dhsc = synList [0] as DictHeroSynthesisConsume;
			else
				dhsc = null;
			if (dhsc != null) {
				InstPlayerThing instThing = DataLogic.getThingById (dhsc.conditionObj + "");
				hySlider.value = instThing == null ? 0 : int.Parse (instThing.num) / dhsc.conditionValue;
				hyLabel.text = instThing == null ? "0/" + dhsc.conditionValue : (int)(float.Parse (instThing.num)) + "/" + (int)(dhsc.conditionValue);
				// The glow appears once the owned count fills the bar and the hero is not at 5
				// stars.
				if ( hySlider.value == 1 && curHerosItem.instHero.star != 5 + "")
					upStarEffect.SetActive (true);
			} else {
				hySlider.value = 0;
				hyLabel.text = string.Empty;
			}	
		}
	}

	public UILabel[] btnLbList1;
	public UILabel[] btnLbList2;
	public UILabel[] btnLbList3;

	public string[] btnNameList;

	/// <summary>
	/// Swaps the 3D model only when there is none or its name differs from the selected heroId, so
	/// reselecting the same hero keeps the current model and its rotation.
	/// </summary>
	public void SetModel ()
	{
        if (model == null || (model != null && model.name != curHerosItem.instHero.heroId))
        {
            GameObject.Destroy(model);
            model = Common.AddChild(posObj, GameObject.Instantiate(ResManager.getRes("hero/" + curHerosItem.instHero.heroId)) as GameObject, true);
            // Model and particle start size and lifetime are all scaled by 0.8 so the effects
            // match the smaller model.
            model.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            model.GetComponent<HeroAnimation>().playEndToIdle = true;
            posObj.GetComponent<UIParticleDepth>().Reset();
            roleBg.GetComponent<SpinWithMouse>().target = model.transform;
            ParticleSystem[] psArray = model.transform.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < psArray.Length; i++)
            {
                psArray[i].startSize *= 0.8f;
                psArray[i].startLifetime *= 0.8f;
            }
        }
	}

	/// <summary>
	/// For the selected hero it refreshes the item and reruns the whole selection; for any other
	/// hero it only updates that hero's list item.
	/// </summary>
	public void UpDatePanel (VoInstHero vo)
	{
		if (vo.heroId == curHerosItem.instHero.heroId) {
			heroFight.text = "[FFDE00]" + HeroFightValueHandler.getFightValue (curHerosItem.instHero);
			curHerosItem.SetInfo (vo);
			SelectHeroHandler (curHerosItem.gameObject);
		} else {
			HerosItem hi = herosList.Find (a => a.instHero.heroId == vo.heroId);
			hi.SetInfo (vo);
		}
	}
	
	/// <summary>
	/// Passing true shows the glow only under the same full-bar, below-5-star condition as SetData;
	/// passing false always hides it.
	/// </summary>
	public void ShowEffect (bool isShow)
	{
		if (isShow) {
			if (hySlider.value == 1 && curHerosItem.instHero.star != "5")
				upStarEffect.SetActive (true);
		}
		else
			upStarEffect.SetActive (isShow);
	}

	void BtnClickHandler (GameObject obj)
	{
		SoundManager.clickSound ();
		if (obj == upLevel) {
			ShowEffect (false);
			GameObject obj1 = GameUiHandler.instance.AddToGameUi (ResManager.getRes ("MUI/hero/levelUp/upLevelPanel") as GameObject);
			obj1.GetComponent<UpLevelPanelHandler> ().SetInfo (curHerosItem.instHero);
		} else if (obj == upStar) {
			(upStar.GetComponent<BoxCollider> ()).enabled = false;
			Invoke ("RefuseNormal", 1.0f);
			// Request "41" is sent only when a cost row exists, the hero has under 5 stars and the
			// owned count meets conditionValue; every other case opens the star-up panel instead.
			if ( dhsc != null) {
				if ( int.Parse (curHerosItem.instHero.star) < 5) {
					InstPlayerThing instThing = DataLogic.getThingById (dhsc.conditionObj + "");
					if (instThing != null && int.Parse (instThing.num) >= dhsc.conditionValue) {// 条件符合
						Common.netRequest ("41", UpStarResult, true, new string[] {curHerosItem.instHero.pid});
					} else {
						ShowEffect (false);
						GameObject upStarPanel = GameUiHandler.instance.AddToGameUi (ResManager.getRes ("MUI/hero/upStar/upStar") as GameObject, 0, true);
						upStarPanel.GetComponent<UpstarPanelHandler> ().SetInfo (curHerosItem.instHero.heroId, 0);
					}
				} else {
					ShowEffect (false);
					GameObject upStarPanel = GameUiHandler.instance.AddToGameUi (ResManager.getRes ("MUI/hero/upStar/upStar") as GameObject, 0, true);
					upStarPanel.GetComponent<UpstarPanelHandler> ().SetInfo (curHerosItem.instHero.heroId, 0);
				}
			} else {
				ShowEffect (false);
				GameObject upStarPanel = GameUiHandler.instance.AddToGameUi (ResManager.getRes ("MUI/hero/upStar/upStar") as GameObject, 0, true);
				upStarPanel.GetComponent<UpstarPanelHandler> ().SetInfo (curHerosItem.instHero.heroId, 0);
			}
		} else if (obj == heroType1.gameObject) {
			ShowEffect (false);
			GameObject heroTypePanel = GameUiHandler.instance.AddToGameUi (ResManager.getRes ("MUI/hero/upstar/heroTypePanel") as GameObject);
			heroTypePanel.GetComponent<HeroTypePanel> ().SetInfo (curHerosItem.instHero);
		} else if (obj == heroType2.gameObject) {
			ShowEffect (false);
			GameObject heroZYPanel = GameUiHandler.instance.AddToGameUi (ResManager.getRes ("MUI/hero/upstar/heroZYPanel") as GameObject);
			heroZYPanel.GetComponent<HeroZhenYingPanel> ().SetInfo (curHerosItem.instHero);
		} else if (obj == heroType3.gameObject) {
			ShowEffect (false);
			GameObject heroZZKePanel = GameUiHandler.instance.AddToGameUi (ResManager.getRes ("MUI/hero/upstar/zhongZuKePanel") as GameObject);
			heroZZKePanel.GetComponent<HeroZZKePanel> ().SetInfo (curHerosItem.instHero);
		}
	}
	
	private void RefuseNormal ()
	{
		(upStar.GetComponent<BoxCollider> ()).enabled = true;
	}

	/// <summary>
	/// Only flag 1 is handled: it plays the effect, stores the returned yellow point, reloads the
	/// hero from DataLogic and reselects it; any other flag does nothing here.
	/// </summary>
	void UpStarResult (ReponseBody data)
	{
		if (data.flag == 1) {
			SoundManager.play ("heroUpLevel", 3);
			GameObject obj = NGUITools.AddChild (this.gameObject, ResManager.getRes ("MUI/hero/effect/Efc_UI_renwu_shengxing") as GameObject);
			obj.transform.localPosition = new Vector3 (-136.89f, 0, 0);
			obj.AddComponent<EffectPlayOnDestroy> ();
			DataLogic.addYellowPoint (data.instYellowPoint, false);
			curHerosItem.SetInfo (DataLogic.getHeroById (curHerosItem.instHero.heroId));
			SelectHeroHandler (curHerosItem.gameObject);
			GameUiHandler.instance.AddToGameUi (ResManager.getRes ("MUI/hero/upstar/operate") as GameObject);
			// The "operate" overlay stays for one second before WaitFo removes it and shows the
			// success panel.
			Invoke ("WaitFo", 1.0f);
		}
	}
	
	void WaitFo ()
	{
		// Finds the overlay by the object name "operate", so it relies on that name being set when
		// the overlay is added.
		GameObject obj = GameObject.Find ("operate");
		if (obj != null) {
			GameUiHandler.instance.RemoveToGameUi (obj, 0f);
		}
		ShowEffect (false);
		GameObject upStarSucc = GameUiHandler.instance.AddToGameUi (ResManager.getRes ("MUI/hero/upstar/UpStarSuccessPanel") as GameObject);
		upStarSucc.GetComponent<UpStarSuccessPanel>().SetInfo(curHerosItem.instHero);
	}
}
