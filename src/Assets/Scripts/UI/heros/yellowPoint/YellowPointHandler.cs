/*
 * Lets the player put points into a hero's three attributes and reset them. SetInfo reads the
 * hero's cost item, star growth and rank ratios, then shows each attribute's base value plus the
 * points already added. Each attribute button sends request 21 with 1, 2 or 3, and the reset
 * button sends request 27. Both replies store the new point record in DataLogic and rerun SetInfo
 * with the hero read back from DataLogic.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Y4;
using I10NLibrary;

public class YellowPointHandler : MonoBehaviour
{
	public GameObject powerBtn;
	public UILabel powerValue;
	public UILabel powerEffect;
	public GameObject sharpBtn;
	public UILabel sharpValue;
	public UILabel sharpEffect;
	public GameObject memoryBtn;
	public UILabel memoryValue;
	public UILabel memoryEffect;
	public GameObject washPoint;
	public UILabel needLabel;
	VoInstHero instHero;
	/// <summary>
	/// First cost row for this hero; conditionObj is the item id and conditionValue the count that
	/// the owned amount is compared with.
	/// </summary>
	DictYellowPointConsume costDict;
	InstPlayerThing costThing;
	/// <summary>
	/// Null until the hero has a point record; AddYellowPoint and WashYellowPoint read leftover and
	/// added points from it.
	/// </summary>
	InstYellowPoint instYellow;
	ArrayList basePropValues;
	public UILabel infoLb;

	void Start ()
	{
		UIEventListener.Get (powerBtn).onClick = AddYellowPoint;
		UIEventListener.Get (sharpBtn).onClick = AddYellowPoint;
		UIEventListener.Get (memoryBtn).onClick = AddYellowPoint;
		UIEventListener.Get (washPoint).onClick = WashYellowPoint;

		infoLb.text = "[869fa6]" + CharConfig.Instance.yellowPointaddProp;
		washPoint.GetComponentInChildren<UILabel> ().text = CharConfig.Instance.wash;
	}

	public IEnumerator SetInfo (VoInstHero vo)
	{
		yield return 0;
		instHero = vo;
		costDict = DictManager.findData<DictYellowPointConsume> (new string[]{ "heroId" }, new object[]{ instHero.heroId }) [0] as DictYellowPointConsume;
		DictThing costDictThing = DictManager.getDataById<DictThing> (costDict.conditionObj + "");
		costThing = DataLogic.getThingById (costDict.conditionObj + "");
		// The owned count is green when it covers conditionValue and red otherwise; it shows a red
		// 0 when the player has none of the item.
		if (costThing != null) {
			if (float.Parse (costThing.num) >= costDict.conditionValue) {
				needLabel.text = "[EAE0B5]" + costDictThing.name + ": [-][61EA17]" + costThing.num + "[-]/" + costDict.conditionValue;
			} else {
				needLabel.text = "[EAE0B5]" + costDictThing.name + ": [-][FF0000]" + costThing.num + "[-]/" + costDict.conditionValue;
			}
		} else {
			needLabel.text = "[EAE0B5]" + costDictThing.name + ": [-][FF0000]" + 0 + "[-]/" + costDict.conditionValue;
		}
		// Both lookups take the first matching row, so the hero's current star and rpId must have
		// table rows.
		DictHeroStar heroStar = DictManager.findData<DictHeroStar> (
			                        new string[]{ "heroId", "starId" }, 
			                        new object[]{ instHero.heroId, int.Parse (instHero.star) })[0] as DictHeroStar;
		DictHeroRpProp heroRpProp = DictManager.findData<DictHeroRpProp> (
			                            new string[]{ "heroId", "rpId" }, 
			                            new object[]{ instHero.heroId, int.Parse (instHero.rpId) })[0] as DictHeroRpProp;
		basePropValues = DataLogic.getHeroPropByHero (instHero);

		// Base = level × growth + rank ratio + matching property bonuses; for example, level 10,
		// growth 2.5, ratio 30 and bonus 5 give 60.
		float power = int.Parse (instHero.level) * heroStar.powerGrowUp + heroRpProp.powerRatio;
		power += findInBasePropvalues (15);
		float agile = int.Parse (instHero.level) * heroStar.agileGrowUp + heroRpProp.agileRatio;
		agile += findInBasePropvalues (16);
		float wisdom = int.Parse (instHero.level) * heroStar.wisdomGrowUp + heroRpProp.wisdomRatio;
		wisdom += findInBasePropvalues (17);

		instYellow = instHero.getYellowPoint ();
		if (instYellow != null) {
			powerValue.text = "[FFDE00]" + (int)power + "[-][61EA17] +" + instYellow.liLiangNum + "[-]";
			sharpValue.text = "[FFDE00]" + (int)agile + "[-][61EA17] +" + instYellow.minJieNum + "[-]";
			memoryValue.text = "[FFDE00]" + (int)wisdom + "[-][61EA17] +" + instYellow.zhiliNum + "[-]";
			// Leftover points replace the cost text, because spending them does not require the
			// item.
			if (int.Parse (instYellow.restNum) > 0) {
				needLabel.text = CharConfig.Instance.leftPoint + instYellow.restNum;
			}
		} else {
			instYellow = null;
			powerValue.text = "[FFDE00]" + (int)power + "[-][61EA17] +" + 0 + "[-]";
			sharpValue.text = "[FFDE00]" + (int)agile + "[-][61EA17] +" + 0 + "[-]";
			memoryValue.text = "[FFDE00]" + (int)wisdom + "[-][61EA17] +" + 0 + "[-]";
		}

		powerEffect.text = "[EAE0B5]" + CharConfig.Instance.heroInfo19;
		sharpEffect.text = "[EAE0B5]" + CharConfig.Instance.heroInfo20;
		memoryEffect.text = "[EAE0B5]" + CharConfig.Instance.heroInfo21;
	}

	/// <summary>
	/// Sums fightValue over every entry with this property id; with no match it returns 0.
	/// </summary>
	float findInBasePropvalues (int propId)
	{
		float addvalue = 0;
		foreach (PropValue pv in basePropValues) {
			if (propId == int.Parse (pv.propId)) {
				addvalue += float.Parse (pv.fightValue);
			}
		}
		return addvalue;
	}
	/// <summary>
	/// Button of the last add request, so the reply plays its effect on that attribute.
	/// </summary>
	GameObject clickObj;
	void AddYellowPoint (GameObject obj)
	{
		SoundManager.clickSound ();
		// && binds before ||, so the request is allowed when leftover points remain, or when the
		// owned item meets the cost.
		if (instYellow != null && int.Parse (instYellow.restNum) > 0 || costThing != null && int.Parse (costThing.num) >= costDict.conditionValue) {
			int temp = 1;
			clickObj = obj;
			// Attribute index sent to the server: 1 for powerBtn, 2 for sharpBtn, 3 for memoryBtn;
			// it starts at 1.
			if (obj == powerBtn) {
				temp = 1;
			} else if (obj == sharpBtn) {
				temp = 2;
			} else if (obj == memoryBtn) {
				temp = 3;
			}
			Common.netRequest ("21", AddPointResult, true, instHero.pid, temp + "");
		} else {
			MessageBox.ShowSingle ("[EAE0B5]" + CharConfig.Instance.noYellowPoint + "[-]");
		}
	}

	void AddPointResult (ReponseBody data)
	{
		if (data.flag == 1) {
			//effect
			if (clickObj == powerBtn) {
				GameObject fx = NGUITools.AddChild (powerBtn, ResManager.getRes ("heros/effect/Efc_UI_yingxiong_jineng") as GameObject);
				UnityEngine.Object.Destroy (fx, 0.5f);
			} else if (clickObj == sharpBtn) {
				GameObject fx = NGUITools.AddChild (sharpBtn, ResManager.getRes ("heros/effect/Efc_UI_yingxiong_jineng") as GameObject);
				UnityEngine.Object.Destroy (fx, 0.5f);
			} else if (clickObj == memoryBtn) {
				GameObject fx = NGUITools.AddChild (memoryBtn, ResManager.getRes ("heros/effect/Efc_UI_yingxiong_jineng") as GameObject);
				UnityEngine.Object.Destroy (fx, 0.5f);
			}

			DataLogic.addYellowPoint (data.instYellowPoint, false);

			// SetInfo is rerun so costs and values are read again from the stored hero.
			StartCoroutine (SetInfo (DataLogic.getHeroById (instHero.heroId)));
			if (HerosPanelHandler.instance != null) {
				HerosPanelHandler.instance.UpDatePanel (DataLogic.getHeroById (instHero.heroId));
			}
		}
	}

	void WashYellowPointResult (ReponseBody data)
	{
		if (data.flag == 1) {
			// Reset plays the wash effect on all three buttons, each with EffectPlayOnDestroy
			// attached.
			GameObject fx = NGUITools.AddChild (powerBtn, ResManager.getRes ("heros/effect/Efc_UI_xidian") as GameObject);
			fx.AddComponent<EffectPlayOnDestroy> ();
			GameObject fx2 = NGUITools.AddChild (sharpBtn, ResManager.getRes ("heros/effect/Efc_UI_xidian") as GameObject);
			fx2.AddComponent<EffectPlayOnDestroy> ();
			GameObject fx3 = NGUITools.AddChild (memoryBtn, ResManager.getRes ("heros/effect/Efc_UI_xidian") as GameObject);
			fx3.AddComponent<EffectPlayOnDestroy> ();

			// The reset reply replaces the cached player record with its first entry.
			GlobalDataManager.player = data.instPlayerTeam [0];
			DataLogic.addYellowPoint (data.instYellowPoint, false);
			StartCoroutine (SetInfo (DataLogic.getHeroById (instHero.heroId)));
		}
	}

	void WashYellowPoint (GameObject obj)
	{
		// Reset is sent only when at least one attribute has added points.
		if (instYellow != null && (float.Parse (instYellow.liLiangNum) > 0 || float.Parse (instYellow.minJieNum) > 0 || float.Parse (instYellow.zhiliNum) > 0)) {
			Common.netRequest ("27", WashYellowPointResult, true, instHero.pid);
		} else {
			MessageBox.ShowSingle (CharConfig.Instance.nowashYellowPoint);
		}
	}
}
