/*
 * Runs the summon screen: three draw buttons, a link to the exchange panel, and a card-by-card
 * reveal of the results. A click sets getType and sends request "40". netResult stores the reply,
 * clears the old cards, asks SetInfo for fresh panel data through request "39", and builds one
 * PubItemData per returned condition. PlayHandler then adds one card per timer tick, and it pauses
 * through isStopPubs whenever a hero is drawn so PubController can show the model. A
 * once-per-second timer counts down the paid single draw's cooldown and relabels its button.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Y4;
using I10NLibrary.Extensions;

public class PubPanelHandler : ExtendedMonoBehaviour
{
	public GameObject exchangeBtn;

	public GameObject freeBtn;
	public UILabel freeInfoLb;
	public UILabel freeCostLb;

	public GameObject goldBtn;
	public UILabel goldInfoLb;
	public UILabel goldCostLb;

	public GameObject gold10Btn;
	public UILabel gold10InfoLb;
	public UILabel gold10CostLb;

	public GameObject skipSprite;

	public UILabel againLb;

	public GameObject bgSp;

	private CoolingTime comCoolTime;
	/// <summary>
	/// Remaining cooldown for the paid single draw. It is lowered by 1000 on each one-second tick,
	/// so it is counted in milliseconds.
	/// </summary>
	private int comCoolTimeNum;
	/// <summary>
	/// Draw mode, which GetHero sends as the request argument: 1 comes from freeBtn, 2 from goldBtn
	/// and 3 from gold10Btn.
	/// </summary>
	private int getType;
	private int curIndex;

	private ReponseBody reponData;

	/// <summary>
	/// True from a successful draw reply until OnFinish; while it is set, background and skip
	/// clicks leave the cards alone.
	/// </summary>
	public static bool isGeting = false;
	/// <summary>
	/// Heroes built from items that the server marked for conversion in the latest draw; cleared on
	/// every successful reply.
	/// </summary>
	public static List<InstHero> exchangeList = new List<InstHero>();

	public static PubPanelHandler instance;

	/// <summary>
	/// While true, PlayHandler returns at once and the reveal halts. This class only ever sets it
	/// to true.
	/// </summary>
	public static bool isStopPubs = false;

	/// <summary>
	/// Card slots: index 0 is the single-draw spot and 1 to 10 form the ten-draw layout, so a
	/// ten-draw fits at most ten cards.
	/// </summary>
	private Vector3[] cardAimPos = new Vector3[]{
                                               new Vector3(228, 50, 0),

                                               new Vector3(160, 245, 0),
                                               new Vector3(305, 245, 0),

                                               new Vector3(90, 100, 0),
                                               new Vector3(235, 100, 0),
                                               new Vector3(380, 100, 0),

                                               new Vector3(90, -45, 0),
                                               new Vector3(235, -45, 0),
                                               new Vector3(380, -45, 0),

                                               new Vector3(160, -190, 0),
                                               new Vector3(305, -190, 0)};

	/// <summary>
	/// Burst-effect spots for ten-draw cards, one per card in reveal order.
	/// </summary>
	private Vector3[] effPos = {
                             new Vector3(229, 181, 0),
                             new Vector3(380, 181, 0),
                             new Vector3(159, 34, 0),
                             new Vector3(306, 34, 0),
                             new Vector3(453, 34, 0),
                             new Vector3(159, -111, 0),
                             new Vector3(306, -111, 0),
                             new Vector3(453, -111, 0),
                             new Vector3(229, -258, 0),
                             new Vector3(380, -258, 0)
                         };

	private ArrayList itemList = new ArrayList();

	private List<GameObject> effectList = new List<GameObject>();
	private List<PubItemData> dataList = new List<PubItemData>();

	private void Start()
	{
		instance = this;
		UIEventListener.Get(exchangeBtn).onClick = ClickHandler;
		UIEventListener.Get(freeBtn).onClick = ClickHandler;
		UIEventListener.Get(goldBtn).onClick = ClickHandler;
		UIEventListener.Get(gold10Btn).onClick = ClickHandler;
		UIEventListener.Get(bgSp).onClick = ClickHandler;
		UIEventListener.Get(skipSprite).onClick = ClickHandler;

		InvokeRepeating("timeHandle", 0, 1);
    }

	private void ClickHandler(GameObject obj)
	{
		SoundManager.clickSound();

		if (obj == exchangeBtn)
		{
			GameObject g = GameUiHandler.instance.AddToGameUi(ResManager.getRes("pubs/exChangePanel") as GameObject, 1, false);
			g.GetComponent<PubExchangeHandler>().SetInfo();
		}
		else if (obj == freeBtn)
		{
			getType = 1;
			PlayAnimation(-1);
			GetHero();
		}
		else if (obj == goldBtn)
		{
			getType = 2;
			
			// Confirmation is asked only while the cooldown runs; after it expires the request
			// goes straight out. Cancelling brings the buttons back.
			if (comCoolTimeNum > 0)
			{
				PlayAnimation(-1);
				MessageBox.Show(()=>{ GetHero(); }, ()=>{ PlayAnimation(1); }, _("[EAE0B5]确定花费[61EA17]288[-]钻石进行高级召唤[-]"), string.Empty, string.Empty);
			}
			else
			{
				GetHero();
			}
		}
		else if (obj == gold10Btn)
		{
			PlayAnimation(-1);
			getType = 3;
			MessageBox.Show(()=>{ GetHero(); }, ()=>{ PlayAnimation(1); }, _("[EAE0B5]确定花费[61EA17]2580[-]个钻石进行十次召唤[-]"), string.Empty, string.Empty);
		}
		else if (obj == bgSp || obj == skipSprite)
		{
			ShowSkip(false);
			// Ignored until the reveal has finished, so cards can't be removed mid-animation.
			if (isGeting)
			{
				return;
			}

			for (int i = 0; i < itemList.Count; i++)
			{
				(itemList[i] as GameObject).transform.parent = null;
				Destroy(itemList[i] as GameObject);
				itemList[i] = null;
			}

			itemList.RemoveRange(0,itemList.Count);
			
			PlayAnimation(1);
		}
	}

	public void GetHero()
	{
		if (getType == 1)
		{
			Common.netRequest("40", netResult, true, new string[] { "1" });
		}
		else if (getType == 2)
		{
			Common.netRequest("40", netResult, true, new string[] { "2" });
		}
		else if (getType == 3)
		{
			Common.netRequest("40", netResult, true, new string[] { "3" });
		}
	}

	private void netResult(ReponseBody data)
	{
		// A failed request brings the buttons back and leaves the previous cards in place.
		if (data.flag == 0)
		{
			PlayAnimation(1);
			return;
		}

		reponData = data;
		PlayAnimation(-1);
		isGeting = true;
		for (int i = 0; i < itemList.Count; i++)
		{
			(itemList[i] as GameObject).transform.parent = null;
			Destroy(itemList[i] as GameObject);
		}

		itemList.RemoveRange(0, itemList.Count);
		Common.netRequest("39", SetInfo, true, new string[] { });
		dataList.RemoveRange(0,dataList.Count);
        exchangeList.RemoveRange(0, exchangeList.Count);

		// Ten-draw condition i goes to card slot i+1 and effect slot i; single draws use slot 0.
		for (int i = 0; i < data.condition.Count; i++)
		{
			PubItemData item = new PubItemData();

			if (getType == 3)
			{
				item.pos2 = cardAimPos[i + 1];
				item.pos1 = effPos[i];
			}
			else
			{
				item.pos2 = cardAimPos[0];
			}
			item.con = data.condition[i];
			dataList.Add(item);
		}

		if (getType != 3)
		{
			PubController.instance.KaerPlayStep(1);
			GameObject effect = Instantiate(ResManager.getRes("pubs/effect/Efc_zhaohuan_kapai")) as GameObject;
			effect.transform.localPosition = new Vector3(1.46f, 2.68f, -0.61f);
			Destroy(effect, 2);
		}
		else
		{
			PubController.instance.KaerPlayStep(2);
		}

		curIndex = 0;
		// The first card appears after one second, then one every 0.3 seconds.
		InvokeRepeating("PlayHandler", 1, 0.3f);
	}

    void PlayHandler()
    {
		if (isStopPubs)
		{
			return;
		}
		
		if (getType == 3)
		{
			// At index 9 the repeat is cancelled, but this call still adds the tenth card, so a
			// ten-draw ends after exactly ten ticks. Single draws cancel on their first tick.
			if (curIndex == 9)
			{
                PubController.instance.KaerPlayStep(4);
				CancelInvoke("PlayHandler");
				Invoke("OnFinish", 1);
			}
			GameObject effect = NGUITools.AddChild(GameUiHandler.instance.gameObject, ResManager.getRes("pubs/effect/Efc_zhaohuan_shilian_chou") as GameObject);
			effect.transform.localPosition = dataList[curIndex].pos1;
			Destroy(effect, 0.5f);
		}
		else
		{
			CancelInvoke("PlayHandler");
			Invoke("OnFinish", 1);
		}

		// The card's data is chosen by how many cards already exist. This matches curIndex,
		// because each tick that passes the pause check adds one card.
		PubItemData pid = dataList[itemList.Count];
		GameObject item = NGUITools.AddChild(gameObject, ResManager.getRes("pubs/getHeroItem") as GameObject);
		itemList.Add(item);
		item.transform.localPosition = pid.pos2;

        PubController.newHeroId = string.Empty;

		// Condition type "3" is a hero. The reveal pauses and the model loads; one second later
		// WaitLoad hides this panel so PubController can show the model.
		if (pid.con.conditionTypeId == 3 + string.Empty)
		{
			isStopPubs = true;

			item.GetComponent<PubGetHeroHandler>().SetInfo((InstHero)DataLogic.getHeroById(pid.con.conditionObj + string.Empty));
            PubController.newHeroId = pid.con.conditionObj;
            StartCoroutine(PubController.instance.LoadHeroModel());
			Invoke("WaitLoad", 1);
		}
		else
		{
			Y4.InstPlayerThing thing = new InstPlayerThing();
			thing.thingId = pid.con.conditionObj;
			thing.num = pid.con.conditionValue;

			item.GetComponent<PubGetHeroHandler>().SetInfo(thing);

			// If a singleParam indexOrder equals this card's index, such as "4" for the fifth
			// card, the item becomes a placeholder hero built from its synthesis entry with rpId
			// 1, and it is shown the same way as a drawn hero.
			for (int i = 0; i < reponData.singleParam.Count; i++)
			{
				if (reponData.singleParam[i].indexOrder == curIndex + string.Empty)
				{
					isStopPubs = true;
					DictHeroSynthesisConsume hsc = (DictHeroSynthesisConsume)DictManager.findData<DictHeroSynthesisConsume>(
						new string[] { "conditionObj" }, new object[] { pid.con.conditionObj })[0];

					Y4.InstHero hero = new InstHero();
					hero.heroId = hsc.heroId + string.Empty;
					hero.star = hsc.star + string.Empty;
					hero.rpId = 1 + string.Empty;

					exchangeList.Add(hero);
					PubController.newHeroId = hsc.heroId + string.Empty;
					StartCoroutine(PubController.instance.LoadHeroModel());
					Invoke("WaitLoad", 1);
					break;
				}
			}
		}

		curIndex++;
    }

	public void ShowSkip(bool isShow)
	{
		skipSprite.SetActive(isShow);
	}

	private void OnFinish()
	{
		ShowSkip(true);
		isGeting = false;
	}

	private void WaitLoad()
	{
		GameUiHandler.instance.GetClidByName("pubPanel", false).SetActive(false);
		PubController.instance.ShowOther();
	}

	public void SetInfo(ReponseBody data)
	{
		comCoolTime = data.coolingTime[0];
		comCoolTimeNum = int.Parse(comCoolTime.remainTime);

		// singleParam is read by position: the draw cost first, then the exchange cost and the
		// remaining exchanges, which PubExchangeHandler keeps.
		int costNum = int.Parse(data.singleParam[0].indexOrder);
		PubExchangeHandler.cost = int.Parse(data.singleParam[1].indexOrder);
		PubExchangeHandler.leftTimes = int.Parse(data.singleParam[2].indexOrder);
		
		freeInfoLb.text = "[FFFFFF]" + CharConfig.Instance.freeGetInfo.Replace("X", "[FFDE00]1~2" + CharConfig.Instance.star + "[-]") + "[-]";
		freeCostLb.text = "[FFDE00]x1[-][EAE0B5]" + CharConfig.Instance.freeGetCost.Replace("X", costNum + string.Empty) + "[-]";

		goldInfoLb.text = "[FFFFFF]" + CharConfig.Instance.freeGetInfo.Replace("X", "[FFDE00]1~4" + CharConfig.Instance.star + "[-]") + "[-]";

		gold10InfoLb.text = "[FFFFFF]" + CharConfig.Instance.topGetInfo + "[-][A52EE3]" + CharConfig.Instance.star3Hero + "[-]";
		gold10CostLb.text = "[FFDE00]x2580[-]";

		int times = 0;

		// A count of -1 gives 0; any other count gives 10 minus the count, so 7 gives 3. At 0 the
		// label announces the next call instead of a countdown.
		if ((int)float.Parse(GlobalDataManager.playerProp.recruitJewelCount) == -1)
		{
            times = 0;
		}
		else
		{
            times = (int)(10 - float.Parse(GlobalDataManager.playerProp.recruitJewelCount));
		}
		
		if (times == 0)
		{
			againLb.text = "[FFFFFF]" + CharConfig.Instance.nextCall + CharConfig.Instance.topGetInfo + "[A52EE3]" + CharConfig.Instance.star3Hero + "[-]";
		}
		else
		{
            againLb.text = "[FFFFFF]" + CharConfig.Instance.againGet.Replace("X", "[61EA17]" + times + "[-]") + CharConfig.Instance.topGetInfo + "[A52EE3]" + CharConfig.Instance.star3Hero + "[-]";
		}
	}

	public void PlayAnimation(int type = 1)
	{
		// Type 1 plays the three button tweens forward and any other value reverses them; callers
		// pass -1 when a draw starts and 1 to bring the buttons back.
		if (type == 1)
		{
			freeBtn.GetComponent<TweenPosition>().PlayForward();
			goldBtn.GetComponent<TweenPosition>().PlayForward();
			gold10Btn.GetComponent<TweenPosition>().PlayForward();
		}
        else
		{
			freeBtn.GetComponent<TweenPosition>().PlayReverse();
			goldBtn.GetComponent<TweenPosition>().PlayReverse();
			gold10Btn.GetComponent<TweenPosition>().PlayReverse();
		}
	}

	private void timeHandle()
	{
		comCoolTimeNum -= 1000;
		// The countdown keeps falling below zero; any value at or below zero shows the free label.
		if (comCoolTimeNum > 0)
		{
			string tims = UnixTime.ConvertoStringTime(comCoolTimeNum);
			goldCostLb.text = "[FFDE00]x288 [-][EAE0B5]" + tims + "[-]";
		}
		else
		{
            goldCostLb.text = CharConfig.Instance.free;
		}
	}

	/// <summary>
	/// Per-card reveal data: pos1 is the effect spot (ten-draw only), pos2 is the card spot, and
	/// con is the server's reward condition.
	/// </summary>
	class PubItemData
	{
		public Vector3 pos1;
		public Vector3 pos2;
		public Condition con;
	}
}
