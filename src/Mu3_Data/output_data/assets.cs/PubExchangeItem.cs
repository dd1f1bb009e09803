/*
 * Renders one hero row of an exchange list and offers two actions on it: raising the hero's star,
 * or trading one item for the item that the star-up consumes. SetInfo stores the hero and runs
 * LoadHandler, which draws the portrait, stars and rarity sprites and then calls UpdateThing.
 * UpdateThing also runs whenever DataLogic raises thingHandler, and it chooses the synthesis entry
 * kept in dhsc. ClickHandler reads dhsc to send request "41" directly, or request "42" through
 * alertResult after a confirmation box. Both replies redraw the row by calling SetInfo again with
 * the stored index.
 */
using UnityEngine;
using System.Collections;
using System;
using I10NLibrary.Extensions;

public class PubExchangeItem : ExtendedMonoBehaviour
{
	public UIGrid starGird;

	public UISprite bg;
	public UISprite frame;
	public UISprite grain;

	public GameObject unSelectBg;

	public UITexture headTexture;
	public UILabel nameLb;
	public UILabel herolevelLb;
	public UILabel levelLb;
	public UILabel exchangeLb;

	public GameObject upStarBtn;
	public GameObject exChangeBtn;

	public UISprite uiSp;

	public UISprite heroTypeBg;
	public UISprite heroType;
	public UISlider slider;

	private VoInstHero instHero;
	/// <summary>
	/// Synthesis-cost entry whose item and amount the row shows. UpdateThing sets it for star+1;
	/// the exchange click sets it for the current star when it is still null.
	/// </summary>
	private DictHeroSynthesisConsume dhsc;
	/// <summary>
	/// Row position, kept so the result handlers can redraw with the same background alpha.
	/// </summary>
	private int _index;

	private void Start()
	{
		// Paired with the removal in OnDestroy, so a destroyed row is not redrawn when item counts
		// change.
		DataLogic.thingHandler += UpdateThing;
		UIEventListener.Get(upStarBtn).onClick = ClickHandler;
		UIEventListener.Get(exChangeBtn).onClick = ClickHandler;

		upStarBtn.GetComponentInChildren<UILabel>(true).text = _("升星");
		exChangeBtn.GetComponentInChildren<UILabel>(true).text = _("兑换");
    }

	private void ClickHandler(GameObject obj)
	{
		SoundManager.clickSound();

		// Star-up is sent only when the held count of the required item reaches the entry's
		// conditionValue; otherwise the click only plays the sound.
		if (obj == upStarBtn)
		{
			Y4.InstPlayerThing thing = DataLogic.getThingById(dhsc.conditionObj + string.Empty);

			if (thing != null && int.Parse(thing.num) >= dhsc.conditionValue)
			{
				Common.netRequest("41", UpStarResult, true, new string[] { instHero.pid });
			}
		}
		else
		{
			// Falls back to the entry for the current star; findData()[0] assumes that at least
			// one match exists.
			if (dhsc == null)
			{
				dhsc = ((DictHeroSynthesisConsume)DictManager.findData<DictHeroSynthesisConsume>(
					new string[] { "heroId", "star" }, new object[] { instHero.heroId, int.Parse(instHero.star) })[0]);
			}

			// Trading an item for itself is refused with a warning.
			if (PubExchangeHandler.selectThingId == dhsc.conditionObj + string.Empty)
			{
				SystemManager.ShowWarnInfo(CharConfig.Instance.sameNoExchange);
				return;
			}

			DictThing selectThing = DictManager.getDataById<DictThing>(PubExchangeHandler.selectThingId + string.Empty);
			DictThing exChangeThing = DictManager.getDataById<DictThing>(dhsc.conditionObj + string.Empty);
			string str = string.Format(_("[EAE0B5]确定将[{0}]{1}x30[-]兑换成[{2}]{3}x30[-][-]"),
				ColorManager.getQualityColor(ColorManager.getRpColorByRpId(selectThing.rpId + string.Empty)), selectThing.name,
				ColorManager.getQualityColor(ColorManager.getRpColorByRpId(exChangeThing.rpId + string.Empty)), exChangeThing.name);

			// A gold flag of 1 switches to the confirmation text for the paid exchange.
			if (PubExchangeHandler.isSelectCostGold == 1)
			{
				str = string.Format(_("[EAE0B5]确定花费[61EA17]500钻石[-]将[{0}]{1}x30[-]兑换成[{2}]{3}x45[-][-]"),
				ColorManager.getQualityColor(ColorManager.getRpColorByRpId(selectThing.rpId + string.Empty)), selectThing.name,
				ColorManager.getQualityColor(ColorManager.getRpColorByRpId(exChangeThing.rpId + string.Empty)), exChangeThing.name);
			}

			MessageBox.Show(alertResult, str, string.Empty);
		}
	}

	private void alertResult()
	{
		// Runs only after the player confirms; the third argument tells the server whether the
		// paid option was chosen.
		Common.netRequest("42", ExchangeResult, true, new string[] { PubExchangeHandler.selectThingId + string.Empty, dhsc.conditionObj + string.Empty, PubExchangeHandler.isSelectCostGold + string.Empty});
	}

	private void UpStarResult(Y4.ReponseBody data)
	{
		if (data.flag == 1)
		{
			SoundManager.play("heroUpLevel", null, false, true);
			DataLogic.addHeros(data.instHero, false);
			DataLogic.addYellowPoint(data.instYellowPoint, false);

			// The hero is fetched again from DataLogic after addHeros, so the row shows the new
			// star count.
			SetInfo(DataLogic.getHeroById(instHero.heroId), _index);

			// The success panel opens one second later through WaitFo, after the row has redrawn.
			Invoke("WaitFo",1);
		}
	}

	void WaitFo()
	{
		GameObject g = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/hero/upstar/UpStarSucessPanel1") as GameObject, 0, true);
		g.GetComponent<UpStarSuccessPanel>().SetInfo(instHero);
	}

	private void ExchangeResult(Y4.ReponseBody data)
	{
		if (data.flag == 1)
		{
			// The reply may carry no team or no parameters; only values that are present overwrite
			// the player and the remaining exchange count.
			if (data.instPlayerTeam.Count > 0)
			{
				GlobalDataManager.player = data.instPlayerTeam[0];
			}

			if (data.singleParam.Count > 0)
			{
                PubExchangeHandler.leftTimes = int.Parse(data.singleParam[0].indexOrder);
			}

			DataLogic.addTings(new ArrayList());

			SetInfo(DataLogic.getHeroById(instHero.heroId), _index);
		}
	}

	public void SetInfo(VoInstHero hero,int index)
	{
		instHero = hero;
		// LoadHandler runs synchronously up to its only yield, which is its last statement, so the
		// row is fully drawn before this call returns.
		StartCoroutine(LoadHandler());
		_index = index;
		// Even rows get a half-transparent stripe and odd rows none; for example, index 2 is
		// striped and index 3 is clear.
		if (index % 2 == 0)
		{
			uiSp.alpha = (float)0.5;
		}
		else
		{
			uiSp.alpha = 0;
		}
	}

	IEnumerator LoadHandler()
	{
		unSelectBg.SetActive(false);

		UnityEngine.Object loadObj = ResManager.getRes(UrlManager.BattlePhoto + instHero.heroId);
		if (loadObj != null)
		{
			headTexture.mainTexture = loadObj as Texture;
		}

		// Old stars are removed first so redraws don't pile up; one star prefab is added per star
		// level, so "3" gives three.
		GameUiHandler.instance.RemoveGridAllChild(starGird);
		for (int i = 0; i < int.Parse(instHero.star); i++)
		{
			NGUITools.AddChild(starGird.gameObject, ResManager.getRes("array/star") as GameObject);
		}
        starGird.Reposition();

		DictRp dictRp =DictManager.getDataById<DictRp>(instHero.rpId);
		heroType.spriteName = "headType" + instHero.dictHero.heroTypeId;
		heroTypeBg.spriteName = "typeQuality" + dictRp.rpColor;
		bg.spriteName = "mainQualityBg" + dictRp.rpColor;
		frame.spriteName = "mainQualityFrame" + dictRp.rpColor;
		grain.spriteName = "mainQualityGrain" + dictRp.rpInnerColor;
		nameLb.text = "[" + ColorManager.getQualityColor(dictRp.rpColor + string.Empty) + "]" + DictManager.getDataById<DictHero>(instHero.heroId).name;

        UpdateThing();
		yield return 0;
	}

	public void UpdateThing()
	{
        // Looks up the cost of the next star; for a 2-star hero it queries star 3.
        ArrayList findList = DictManager.findData<DictHeroSynthesisConsume>(new string[] { "heroId", "star" }, new object[] { instHero.heroId, int.Parse(instHero.star) + 1 });
		Y4.InstPlayerThing findThing = null;
		// When nothing matches, dhsc keeps its previous value and findThing stays null.
		if (findList.Count > 0)
		{
			dhsc = (DictHeroSynthesisConsume)findList[0];
            findThing = DataLogic.getThingById(dhsc.conditionObj + string.Empty);
		}

		if (dhsc != null)
		{
			if (findThing != null)
			{
				// Progress is owned over required: 20 of 30 gives 0.67. The count shows green once
				// it reaches the requirement and red below it.
				slider.value = (float)int.Parse(findThing.num) / (float)dhsc.conditionValue;
				if (int.Parse(findThing.num) >= dhsc.conditionValue)
				{
                    levelLb.text = "[EAE0B5]" + CharConfig.Instance.hunYU + "[61EA17]" + findThing.num + "[-]/" + dhsc.conditionValue + string.Empty;
				}
				else
				{
                    levelLb.text = "[EAE0B5]" + CharConfig.Instance.hunYU + "[FF0000]" + findThing.num + "[-]/" + dhsc.conditionValue + string.Empty;
				}
                exchangeLb.text = "[EAE0B5]"+CharConfig.Instance.hunYU+findThing.num;
			}
			else
			{
				slider.value = 0;
                levelLb.text = "[EAE0B5]" + CharConfig.Instance.hunYU + "[FF0000]" + 0 + "[-]/" + dhsc.conditionValue + string.Empty;
				exchangeLb.text = "[EAE0B5]" + CharConfig.Instance.hunYU + 0;
			}
		}

		// Exchange is the default button; star-up replaces it only when the slider has reached 1.
		upStarBtn.SetActive(false);
		exChangeBtn.SetActive(true);
		if (slider.value >= 1)
		{
			upStarBtn.SetActive(true);
			exChangeBtn.SetActive(false);
		}
		exchangeLb.gameObject.SetActive(false);
		herolevelLb.text = instHero.level;

		// At 5 stars or more, star-up is no longer offered. The slider is hidden, exchange stays
		// available, and the count uses the entry for the current star alongside the max-star
		// text.
		if (int.Parse(instHero.star) >= 5)
		{
			exChangeBtn.SetActive(true);
			upStarBtn.SetActive(false);
			slider.gameObject.SetActive(false);
			levelLb.text = string.Empty;
			exchangeLb.gameObject.SetActive(true);

			DictHeroSynthesisConsume maxData = ((DictHeroSynthesisConsume)DictManager.findData<DictHeroSynthesisConsume>(new string[] { "heroId", "star" }, new object[] { instHero.heroId, instHero.star })[0]);
            Y4.InstPlayerThing thing = DataLogic.getThingById(maxData.conditionObj + string.Empty);
			if (thing != null)
			{
				levelLb.text = "[EAE0B5]" + CharConfig.Instance.hunYU + "[61EA17]" + thing.num + "[-]/" + maxData.conditionValue;
			}
			else
			{
                levelLb.text = "[EAE0B5]" + CharConfig.Instance.hunYU + "[61EA17]" + 0 + "[-]/" + maxData.conditionValue;
			}
			exchangeLb.text = CharConfig.Instance.maxStarLevel;
		}
	}

	private void OnDestroy()
	{
		DataLogic.thingHandler -= UpdateThing;
	}
}
