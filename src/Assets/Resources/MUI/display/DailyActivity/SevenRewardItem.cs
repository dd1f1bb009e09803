/*
 * A reward row shared by five activity views: seven-day login, level gift, fight value, hero score
 * and hero star. Every overload stores the claim callback and sets the button and tip. Each
 * overload except the seven-day one also stores ItemId. Each one fills reward slots in order and
 * destroys the slots left over. A click calls the stored callback, if one is set. The caller then
 * calls OnGetRewardHandler to show the claimed state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using I10NLibrary.Extensions;

public class SevenRewardItem : ExtendedMonoBehaviour
{
	public GameObject btnGo;
	public UILabel tipLbl;
	public List<RewardItem> itemList;
    [NonSerialized]
    public string ItemId;
    private Action<SevenRewardItem> OnGetReward;

    /// <summary>
    /// This overload leaves ItemId unchanged. day is used both for the "claim on day N" tip and for
    /// the dictionary lookup.
    /// </summary>
    internal void SetInfo(Y4.InstSevenDayLogin item, Action<SevenRewardItem> onGetSevenReward, ActivityRewardState state, int day)
    {
        this.OnGetReward = onGetSevenReward;
        switch (state)
        {
            case ActivityRewardState.Got:
				btnGo.SetActive(false);
				tipLbl.gameObject.SetActive(true);
				tipLbl.text = "[1ae516]已领取[-]".i18n();
                break;
            case ActivityRewardState.CanGet:
                btnGo.SetActive(true);
				tipLbl.gameObject.SetActive(false);
                break;
            case ActivityRewardState.Overdue:
				btnGo.SetActive(false);
				tipLbl.gameObject.SetActive(true);
				tipLbl.text = "[ed1414]已结束[-]".i18n();
                break;
            case ActivityRewardState.CannotGet:
				btnGo.SetActive(false);
				tipLbl.gameObject.SetActive(true);
				tipLbl.text = ("[fdecbe]第{0}天领取[-]".i18n(day.ToString()));
                break;
        }
        // setReward
        var list = DictManager.findData<DictSevenDayLoginReward>(
            new string[] { "sevenDayLoginId" }, new object[] { day });
		var index = 0;
        foreach (DictSevenDayLoginReward goldItem in list)
		{
            // The ids and values are turned into strings by concatenating them with string.Empty.
            this.itemList[index].SetInfo(goldItem.conditionTypeId + string.Empty, goldItem.conditionObj + string.Empty, goldItem.conditionValue + string.Empty, true);
            index++;
		}
        // Destroys slots that get no reward. For example, two rewards in a four-slot row destroy
        // slots 2 and 3. The destroyed slots stay in itemList.
        for (var i = index; i < this.itemList.Count; i++)
            UnityEngine.Object.Destroy(this.itemList[i].gameObject);
	}

    /// <summary>
    /// Sets up a level gift row. CannotGet shows the level required. Overdue is not handled here,
    /// so that state leaves the prefab's button and tip as they are.
    /// </summary>
    internal void SetInfo(DictLevelGiftItem item, Action<SevenRewardItem> onGetReward, ActivityRewardState state)
    {
        this.ItemId = item.id;
        this.OnGetReward = onGetReward;
        switch (state)
        {
            case ActivityRewardState.Got:
                btnGo.SetActive(false);
                tipLbl.gameObject.SetActive(true);
                tipLbl.text = "[1ae516]已领取[-]".i18n();
                break;
            case ActivityRewardState.CanGet:
                btnGo.SetActive(true);
                tipLbl.gameObject.SetActive(false);
                break;
            case ActivityRewardState.CannotGet:
                btnGo.SetActive(false);
                tipLbl.gameObject.SetActive(true);
                tipLbl.text = "[ed0a0a]{0}级可领[-]".i18n(item.getLevel);
                break;
        }
        // setReward
        var list = DictManager.findData<DictLevelGiftReward>(
            new string[] { "itemId" }, new object[] { item.id });
        var index = 0;
        foreach (DictLevelGiftReward goldItem in list)
        {
            this.itemList[index].SetInfo(goldItem.conditionTypeId + string.Empty, goldItem.conditionObj + string.Empty, goldItem.conditionValue + string.Empty, true);
            index++;
        }
        for (var i = index; i < this.itemList.Count; i++)
            UnityEngine.Object.Destroy(this.itemList[i].gameObject);
    }

    /// <summary>
    /// Sets up a fight value row. With no record or state "0", it shows current team fighting
    /// against the target. teamFighting is parsed as a float and truncated, so "1234.9" with a
    /// target of 5000 shows "1234/5000". State "2" shows the claimed tip. Other states leave the
    /// button as the prefab set it.
    /// </summary>
    public void SetInfo(Y4.ActivityFightValueItem item, System.Collections.Generic.List<Y4.ActivityReward> rewards, Y4.InstActivity instAct, Action<SevenRewardItem> onGetReward)
    {
        this.ItemId = item.pid;
        this.OnGetReward = onGetReward;
        if (instAct != null)
        {
            if (instAct.state.Equals("0"))
            {
                this.btnGo.SetActive(false);
                this.tipLbl.gameObject.SetActive(true);
                tipLbl.text =
                    "[da9659]当前战力[-]\n\n[61ea18]{0}[-][ebdeb2]/{1}[-]".i18n(
                        (int)float.Parse(GlobalDataManager.player.teamFighting),
                        item.fightValue);
            }
            else if (instAct.state.Equals("2")) {
                this.OnGetRewardHandler();
            }
        }
        else
        {
            this.btnGo.SetActive(false);
            this.tipLbl.gameObject.SetActive(true);
            tipLbl.text = 
                "[da9659]当前战力[-]\n\n[61ea18]{0}[-][ebdeb2]/{1}[-]".i18n(
                (int)float.Parse(GlobalDataManager.player.teamFighting),
                item.fightValue);
        }
        var index = 0;
        foreach (var reward in rewards)
        {
            this.itemList[index].SetInfo(reward);
            index++;
        }
        for (var i = index; i < this.itemList.Count; i++)
            UnityEngine.Object.Destroy(this.itemList[i].gameObject);
    }

    /// <summary>
    /// Sets up a hero score row. It works like the fight value overload, but shows the caller's
    /// curScore string against item.score.
    /// </summary>
    public void SetInfo(Y4.ActivityHeroScoreItem item, System.Collections.Generic.List<Y4.ActivityReward> rewards, Y4.InstActivity instAct, string curScore, Action<SevenRewardItem> onGetReward)
    {
        this.ItemId = item.pid;
        this.OnGetReward = onGetReward;
        if (instAct != null)
        {
            if (instAct.state.Equals("0"))
            {
                this.btnGo.SetActive(false);
                this.tipLbl.gameObject.SetActive(true);
                tipLbl.text =
                    "[da9659]当前积分[-]\n\n[61ea18]{0}[-][ebdeb2]/{1}[-]".i18n(curScore, item.score);
            }
            else if (instAct.state.Equals("2"))
            {
                this .OnGetRewardHandler();
            }
        }
        else
        {
            this.btnGo.SetActive(false);
            this.tipLbl.gameObject.SetActive(true);
            tipLbl.text = 
                "[da9659]当前积分[-]\n\n[61ea18]{0}[-][ebdeb2]/{1}[-]".i18n(curScore, item.score);
        }
        var index = 0;
        foreach (var reward in rewards)
        {
            this.itemList[index].SetInfo(reward);
            index++;
        }
        for (var i = index; i < this.itemList.Count; i++)
            UnityEngine.Object.Destroy(this.itemList[i].gameObject);
    }

    /// <summary>
    /// Sets up a hero star row. Progress is instAct.finishNum out of needNum, and with no record it
    /// shows 0 out of needNum.
    /// </summary>
    public void SetInfo(Y4.ActivityHeroStarItem item, System.Collections.Generic.List<Y4.ActivityReward> rewards, Y4.InstActivity instAct, Action<SevenRewardItem> onGetReward)
    {
        this.ItemId = item.pid;
        this.OnGetReward = onGetReward;
        if (instAct != null)
        {
            if (instAct.state.Equals("0"))
            {
                this.btnGo.SetActive(false);
                this.tipLbl.gameObject.SetActive(true);
                this.tipLbl.text = 
                    "[da9659]拥有{0}星英雄[-]\n\n[61ea18]{1}[-][ebdeb2]/{2}[-]".i18n(
                        item.heroStar, instAct.finishNum, item.needNum);
            }
            else if (instAct.state.Equals("2"))
            {
                this.OnGetRewardHandler();
            }
        }
        else
        {
            this.btnGo.SetActive(false);
            this.tipLbl.gameObject.SetActive(true);
            this.tipLbl.text = 
                "[da9659]拥有{0}星英雄[-]\n\n[61ea18]{1}[-][ebdeb2]/{2}[-]".i18n(
                        item.heroStar, 0, item.needNum);
        }
        var index = 0;
        foreach (var reward in rewards)
        {
            this.itemList[index].SetInfo(reward);
            index++;
        }
        for (var i = index; i < this.itemList.Count; i++)
            UnityEngine.Object.Destroy(this.itemList[i].gameObject);
    }

    public void OnGetRewardClick()
    {
		SoundManager.clickSound ();
        
        if (this.OnGetReward != null)
            this.OnGetReward(this);
    }

	/// <summary>
	/// Also called from SetInfo when the state is "2", so a row that is already claimed looks the
	/// same as one just claimed.
	/// </summary>
	public void OnGetRewardHandler() {
        this.btnGo.SetActive(false);
        this.tipLbl.gameObject.SetActive(true);
        tipLbl.text = "[1ae516]已领取[-]".i18n();
	}
}
