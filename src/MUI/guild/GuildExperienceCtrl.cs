/*
 * Runs a guild panel with three timed hero activities (Defend, Pick, Collect) and a fourth Rob
 * tab. Start gates the tab buttons by the guild's level row, builds five hero slots and sends
 * request "177"; OpenGE_Handler stores the server records, the heroes already on duty and the
 * remaining times, then shows the Defend tab. SetData picks the record and dictionary row for a
 * tab and lays out the slots, and SetState maps record state "0", "1" or "2" to the button label,
 * refresh control, countdown and reward box. Per-activity "{State}Timer" methods run by name every
 * second over spanDic, and TimerOver marks a record as "2". Hero picks arrive through the
 * SelectHero event, which is subscribed only while the panel is enabled.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;
using Y4;

public class GuildExperienceCtrl : I10NLibrary.Extensions.ExtendedMonoBehaviour
{
    public UITexture img;

    public UITexture levelImg;

    public UILabel remainNumLbl;

    public UIButton defendBtn;

    public UILabel defendBtnLbl;

    public UILabel persentLbl;

    public UILabel descLbl;

    public UIGrid grid;

    public GameObject itemPrefab;

    public GameObject refreshGo;

    public GameObject notRobPanel;

    public GameObject robPanel;

    public GameObject boxRewardGo;

    /// <summary>
    /// Tab buttons in order. Start gates the last one (Rob) by liLianQiangJieTimes and the others
    /// by openLiLianId.
    /// </summary>
    public List<UIButton> btns;

    public UILabel ToggleLabel_One;

    public UILabel ToggleLabel_Two;

    public UILabel ToggleLabel_Three;

    public UILabel ToggleLabel_Four;

    public UILabel RuleLabel;

    public UILabel ViewLogLabel;

    public UILabel SetDefendLabel;

    /// <summary>
    /// Five slot controls created once in Start and reused by position for every tab.
    /// </summary>
    private List<GuildHeroItemCtrl> heroItemList;

    /// <summary>
    /// Starts as None, so the first SetData call, whatever its tab, is never skipped by its
    /// same-state check.
    /// </summary>
    private ExperienceState curState;

    /// <summary>
    /// The liLianType string ("1", "2" or "3") of the shown tab, used to find its record in
    /// instGEList.
    /// </summary>
    private string targetType = "1";

    private DictFactionLiLian dictGE;

    /// <summary>
    /// Server record for the shown tab. It stays null when the server sent no record of that type.
    /// </summary>
    private InstFactionLiLian instGE;

    private List<InstFactionLiLian> instGEList;

    private List<DictFactionLiLian> GEData;

    /// <summary>
    /// Heroes on running activities, each tagged with its activity so that one activity's heroes
    /// can be dropped when it finishes.
    /// </summary>
    private List<GEHero> holdingHeroList;

    /// <summary>
    /// Heroes picked but not yet sent. The SelectHero event replaces this list, and it moves into
    /// holdingHeroList once request "179" succeeds.
    /// </summary>
    private List<GEHero> addHeroes;

    private DictFactionLevel factionLevel;

    /// <summary>
    /// Open-slot count, accumulated by the slots' SetInfo through ref and compared with
    /// addHeroes.Count before starting.
    /// </summary>
    private int heroNum = 0;

    /// <summary>
    /// Remaining time per running activity. The Timer methods decrement these entries, and
    /// TimerOver or state "2" removes them.
    /// </summary>
    private Dictionary<ExperienceState, TimeSpan> spanDic;

    /// <summary>
    /// Counts read from the "177" response and handed to the rob panel when the Rob tab opens.
    /// </summary>
    private string remainRobNum;

    private string remainRefreshRobNum;

    void Start()
    {
        ToggleLabel_One.text = _("守卫金矿");
        ToggleLabel_Two.text = _("捡拾消耗");
        ToggleLabel_Three.text = _("采集钻石");
        ToggleLabel_Four.text = _("抢夺资源");
        RuleLabel.text = _("规则说明");
        ViewLogLabel.text = _("被抢记录");
        SetDefendLabel.text = _("设置守卫");
        defendBtnLbl.text = _("开始守卫");

        curState = ExperienceState.None;
        heroItemList = new List<GuildHeroItemCtrl>();
        holdingHeroList = new List<GEHero>();
        addHeroes = new List<GEHero>();
        // Cleared here so that OpenGE_Handler can refill the shared guard list from scratch.
        GlobalDataManager.defendHeroList.Clear();
        spanDic = new Dictionary<ExperienceState, TimeSpan>();

        // Matches the guild's level by comparing it as a string.
        factionLevel = DictManager.GetObjcetListByClass<DictFactionLevel>().Find((DictFactionLevel a) => { return a.factionLevel.ToString() == GuildHandler.myFaction.factionLevel; });
        for (int i = 0; i < btns.Count; i++)
        {
            if (i == btns.Count - 1)
            {
                if (factionLevel.liLianQiangJieTimes == 0)
                {
                    btns[i].isEnabled = false;
                }
            }
            else
            {
                // Example: openLiLianId 2 enables buttons 0 and 1 and disables button 2, because 2
                // - 1 < 2.
                if (factionLevel.openLiLianId - 1 < i)
                {
                    btns[i].isEnabled = false;
                }
            }
        }
        GEData = DictManager.GetObjcetListByClass<DictFactionLiLian>();
        // Five slots always exist. They start closed, and SetData opens, gates or hides them per
        // tab.
        for (int i = 0; i < 5; i++)
        {
            GuildHeroItemCtrl tempItem = Common.Instantiate<GuildHeroItemCtrl>(grid.gameObject, itemPrefab, true);
            heroItemList.Add(tempItem);
            tempItem.CloseItem();
        }
        grid.Reposition();

        Common.netRequest("177", OpenGE_Handler, true);
    }

    private void OpenGE_Handler(ReponseBody data)
    {
        if (data.flag == 0)
        {
            return;
        }
        // The first two singleParam entries carry the rob counts, read before the empty-list check
        // so the Rob tab still gets them.
        remainRobNum = data.singleParam[0].indexOrder;
        remainRefreshRobNum = data.singleParam[1].indexOrder;
        instGEList = data.instFactionLiLian;
        // With no records the method returns before SetData, so no tab is filled until one is
        // clicked.
        if (instGEList.Count == 0)
        {
            return;
        }
        ExperienceState state = ExperienceState.None;
        string[] heroIds = null;
        for (int i = 0; i < instGEList.Count; i++)
        {
            InstFactionLiLian instLL = instGEList[i];
            switch (instLL.liLianType)
            {
                case "1":
                    state = ExperienceState.Defend;
                    break;
                case "2":
                    state = ExperienceState.Pick;
                    break;
                case "3":
                    state = ExperienceState.Collect;
                    break;
            }
            // State "1" means running: its heroes count as held, and a finish time starts that
            // activity's countdown.
            if (instLL.state == "1")
            {
                heroIds = instLL.defHeroIds.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
                for (int j = 0; j < heroIds.Length; j++)
                {
                    holdingHeroList.Add(new GEHero(state, heroIds[j]));
                }
                // The server sends the literal string "null" when there is no finish time.
                if (instLL.finishTime != "null")
                {
                    DateTime completeTime = DateTime.Parse(instLL.finishTime);
                    // Remaining time is the finish time minus local now. For example, finish
                    // 10:05:00 at 10:00:00 gives 5 minutes, and the timer named "DefendTimer" then
                    // ticks every second starting immediately.
                    TimeSpan span = completeTime - System.DateTime.Now;
                    spanDic.Add(state, span);
                    this.InvokeRepeating(string.Format("{0}Timer", state.ToString()), 0, 1);
                }
            }
            // Guard heroes go into the global list for every record, whatever its state.
            heroIds = instLL.guardHeroIds.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
            for (int j = 0; j < heroIds.Length; j++)
            {
                GlobalDataManager.defendHeroList.Add(new GEHero(state,heroIds[j]));
            }
        }
        // Works on first load because curState is still None.
        SetData(ExperienceState.Defend);
    }

    /// <summary>
    /// Reply to the "177" request sent after a reward is collected. It refreshes the records and
    /// the shown tab without restarting any timer.
    /// </summary>
    private void GetRewardHandler(ReponseBody data)
    {
        if (data.flag == 0)
        {
            return;
        }
        instGEList = data.instFactionLiLian;
        instGE = instGEList.Find((InstFactionLiLian a) => { return a.liLianType == targetType; });
        if (instGE == null)
        {
            return;
        }
        dictGE = GEData.Find((DictFactionLiLian a) => { return a.type.ToString() == instGE.liLianType && a.level.ToString() == instGE.liLianLevel; });
        SetDescription();
        // The level image path joins the tab name and level, so Defend at level 2 loads
        // "img/guild/Defend2".
        levelImg.mainTexture = Resources.Load("img/guild/" + curState.ToString() + dictGE.level) as Texture;
        SetState();
    }

    /// <summary>
    /// Slot click callback. Running activities only warn. In state "0" the selection screen opens
    /// with the current picks, and its result returns through the SelectHero event. State "2" does
    /// nothing.
    /// </summary>
    private void OnChangeHero(HeroItemBase clickItem)
    {
        if (instGE.state == "1")
        {
            SystemManager.ShowWarnInfo(_("该英雄守卫中  不可操作"));
        }
        else if (instGE.state == "0")
        {
            SelectHeroCtrl script = GameUiHandler.instance.AddToGameUi<SelectHeroCtrl>(Resources.Load("MUI/guild/selectHero") as GameObject);
            script.SetInfo(curState, dictGE, addHeroes, holdingHeroList, heroNum);
        }
    }

    public void OnRuleClick()
    {
        SoundManager.clickSound();
        RulePanel script = GameUiHandler.instance.AddToGameUi<RulePanel>(ResManager.getRes("MUI/util/rulePanel") as GameObject);
        script.SetInfo(_("1、分为抵抗天灾和剿灭近卫两种战斗，每种战斗的开启时间和奖励物品不同；\n\n2、每个战斗所使用的英雄不同；抵抗天灾只能使用近卫的英雄；剿灭近卫只能使用天灾的英雄；\n\n3、每场战斗都分4个难度，难度越高获得的奖励越丰厚；\n\n4、每场战斗每天可以打3次且次数不可购买；"));
    }

    public void OnViewLogClick()
    {
        SoundManager.clickSound();
        GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/ViewRobLog") as GameObject);
    }

    public void OnSetDefendClick()
    {
        SoundManager.clickSound();
        // Opens the deploy panel with id 61 and then closes this panel.
        GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/DeployPanel") as GameObject, 0, true);
        DeploySystem.Instance.SetInfo(61, null, true);
        GameUiHandler.instance.RemoveToGameUi(this.gameObject);
    }

    /// <summary>
    /// One button with two roles. In state "0" it starts the activity after checking the picks. In
    /// state "1" it offers to finish now for diamonds.
    /// </summary>
    public void OnSpeedUpDefendClick()
    {
        SoundManager.clickSound();
        if (instGE.state == "0")
        {
            if (addHeroes.Count == 0)
            {
                MessageBox.ShowSingle(_("占领英雄不能为空"));
                return;
            }
            // Fewer picks than open slots needs a confirmation first. Full slots start straight
            // away.
            if (addHeroes.Count < heroNum)
            {
                MessageBox.Show(delegate()
                    {
                        StartExperience();
                    }, _("占领英雄未满，收益不能最大化"), string.Empty);
            }
            else
            {
                StartExperience();
            }
        }
        else if (instGE.state == "1")
        {
            // The cost row is chosen by how many quick finishes this record has used and by its
            // activity type.
            List<DictFactionLiLianQuickFinishConcume> dictQF = DictManager.FindData<DictFactionLiLianQuickFinishConcume>(new string[] { "times", "liLianTypeId" }, new object[] { instGE.quickFinishTimes, dictGE.type });
            // Whole remaining minutes are divided by the row's time and rounded up. For example,
            // 95.8 minutes truncates to 95, and 95 / 30 rounds up to 4 units, so conditionValue 10
            // costs 40 diamonds.
            int span = Mathf.CeilToInt((int)spanDic[curState].TotalMinutes * 1f / dictQF[0].time);
            MessageBox.Show(delegate()
                {
                    Common.netRequest("182", delegate(ReponseBody data)
                    {
                        if (data.flag == 0)
                        {
                            return;
                        }
                        // Success is applied locally as finished, and SetState then stops the
                        // timer and shows the reward box.
                        instGE.state = "2";
                        SetState();
                    }, true, dictGE.type.ToString());
                }, string.Format(_("确定还费{0}钻石立即完成"), (int)dictQF[0].conditionValue * span), string.Empty);
        }
    }

    private void StartExperience()
    {
        // Builds a comma-joined id list, for example "a,b,c" once the trailing comma is trimmed.
        StringBuilder heroIds = new StringBuilder();
        for (int i = 0; i < addHeroes.Count; i++)
        {
            heroIds.Append(addHeroes[i].heroId + ",");
        }
        if (heroIds.Length > 0)
        {
            heroIds = heroIds.Remove(heroIds.Length - 1, 1);
        }
        Common.netRequest("179", delegate(ReponseBody data)
        {
            if (data.flag == 0)
            {
                return;
            }
            // After "179" succeeds the picks become held and the state becomes "1". With no
            // spanDic entry, SetState starts the countdown from the full dictGE.time. Request
            // "180" then fetches the updated record.
            holdingHeroList.AddRange(addHeroes);
            addHeroes.Clear();
            instGE.state = "1";
            SetState();
            Common.netRequest("180", GEStart_Handler, true, dictGE.type.ToString());
        }, true, dictGE.type.ToString(), heroIds.ToString());
    }

    /// <summary>
    /// Swaps the shown record in instGEList for the fresh one of the same type.
    /// </summary>
    private void GEStart_Handler(ReponseBody data)
    {
        if (data.flag == 0)
        {
            return;
        }
        instGEList.Remove(instGE);
        instGE = data.instFactionLiLian.Find((InstFactionLiLian a) => { return a.liLianType == targetType; });
        instGEList.Add(instGE);
    }

    /// <summary>
    /// The tab handlers rely on SetData to ignore a click on the tab already shown.
    /// </summary>
    public void OnFirstTagClick()
    {
        SoundManager.clickSound();
        SetData(ExperienceState.Defend);
    }

    public void OnSecondTagClick()
    {
        SoundManager.clickSound();
        SetData(ExperienceState.Pick);
    }

    public void OnThirdTagClick()
    {
        SoundManager.clickSound();
        SetData(ExperienceState.Collect);
    }

    public void OnFourthTagClick()
    {
        SoundManager.clickSound();
        SetData(ExperienceState.Rob);
    }

    public void OnRefreshClick()
    {
        SoundManager.clickSound();
        // Refreshes are capped at three by a string compare on refTimes.
        if (instGE.refTimes == "3")
        {
            MessageBox.ShowSingle(_("刷新次数已满"));
            return;
        }
        Common.netRequest("178", GERefresh_Handler, true, dictGE.type.ToString());
    }

    public void OnBoxClick()
    {
        SoundManager.clickSound();
        Common.netRequest("181", GetGEReward_Handler, true, dictGE.type.ToString());
    }

    private void GetGEReward_Handler(ReponseBody data)
    {
        if (data.flag == 0)
        {
            return;
        }

        // When the reward view closes the box is hidden, and "177" is requested again, routed to
        // GetRewardHandler so that no timers are restarted.
        Common.ShowReward().SetInfo(data.condition, delegate()
        {
            boxRewardGo.SetActive(false);
            Common.netRequest("177", GetRewardHandler, false);
        }, _("守卫获得奖励"), null);
    }

    private void GERefresh_Handler(ReponseBody data)
    {
        if (data.flag == 0)
        {
            return;
        }
        instGEList.Remove(instGE);
        instGE = data.instFactionLiLian.Find((InstFactionLiLian a) => { return a.liLianType == targetType; });
        instGEList.Add(instGE);
        // A refresh can change the level, so the dictionary row is looked up again by the new
        // level.
        dictGE = GEData.Find((DictFactionLiLian a) => { return a.type.ToString() == targetType && a.level.ToString() == instGE.liLianLevel; });
        // Shows refreshes left. For example, refTimes "1" shows "2/3".
        persentLbl.text = string.Format("{0}/3", instGE == null ? 3 : 3 - int.Parse(instGE.refTimes));
        SetDescription();
        levelImg.mainTexture = Resources.Load("img/guild/" + curState.ToString() + dictGE.level) as Texture;
    }

    public void OnValueChange(UIToggle to)
    {
        if (to.value)
        {
            // Selected toggles get the lighter label colour and unselected ones the warmer tone.
            to.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(247 / 255f, 240 / 255f, 240 / 255f);
        }
        else
        {
            to.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(234 / 255f, 224 / 255f, 181 / 255f);
        }
    }

    private void SetData(ExperienceState state)
    {
        if (curState == state)
        {
            return;
        }
        curState = state;
        GlobalDataManager.curState = curState;
        // The Rob tab only swaps panels. instGE, dictGE and the slots keep the previous tab's
        // values.
        if (state == ExperienceState.Rob)
        {
            robPanel.SetActive(true);
            notRobPanel.SetActive(false);
            robPanel.GetComponent<RobResourceCtrl>().SetNum(remainRobNum, remainRefreshRobNum);
        }
        else
        {
            // VIP function id used below to gate the last seat of each activity.
            string targetFunc = "0";
            robPanel.SetActive(false);
            notRobPanel.SetActive(true);
            switch (state)
            {
                case ExperienceState.Defend:
                    targetType = "1";
                    targetFunc = "18";
                    break;
                case ExperienceState.Pick:
                    targetType = "2";
                    targetFunc = "19";
                    break;
                case ExperienceState.Collect:
                    targetType = "3";
                    targetFunc = "20";
                    break;
                default:
                    break;
            }

            img.mainTexture = Resources.Load("img/guild/" + state.ToString()) as Texture;

            string[] heroIds = null;
            instGE = instGEList.Find((InstFactionLiLian a) => { return a.liLianType == targetType; });
            if (instGE == null)
            {
                // With no server record the lowest-level row of the type is shown. heroIds stays
                // null, so every slot is empty.
                List<DictFactionLiLian> dictList = GEData.FindAll((DictFactionLiLian a) => { return a.type.ToString() == targetType; });
                dictList.Sort((DictFactionLiLian a, DictFactionLiLian b) => { return a.level.CompareTo(b.level); });
                if (dictList.Count > 0)
                {
                    dictGE = dictList[0];
                }
            }
            else
            {
                dictGE = GEData.Find((DictFactionLiLian a) => { return a.type.ToString() == instGE.liLianType && a.level.ToString() == instGE.liLianLevel; });
                heroIds = instGE.defHeroIds.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
            }
            SetDescription();
            levelImg.mainTexture = Resources.Load("img/guild/" + state.ToString() + dictGE.level) as Texture;
            List<DictVIPOpenFunction> dictVip = DictManager.FindData<DictVIPOpenFunction>(new string[] { "vipFunctionId" }, new object[] { targetFunc });
            heroNum = 0;
            // Slot layout by stateNum: the first stateNum-2 slots are open, slot stateNum-2
            // depends on guild level, slot stateNum-1 depends on VIP, and later slots are hidden.
            // For stateNum 4, slots 0-1 are open, 2 is guild-gated, 3 is VIP-gated and 4 is
            // hidden.
            for (int i = 0; i < 5; i++)   // 包括 禁用的
            {
                GuildHeroItemCtrl tempItem = heroItemList[i];
                tempItem.Reset();

                if (i < dictGE.stateNum - 2)
                {
                    tempItem.SetInfo(heroIds != null && heroIds.Length > 0 && i < heroIds.Length ? heroIds[i] : null, dictGE, OnChangeHero, ref heroNum);
                }
                else
                {
                    if (i == dictGE.stateNum - 2)
                    {
                        if ((int)dictGE.type <= factionLevel.openLiLianSeatId)
                        {
                            tempItem.SetInfo(heroIds != null && heroIds.Length > 0 && i < heroIds.Length ? heroIds[i] : null, dictGE, OnChangeHero, ref heroNum);
                        }
                        else
                        {
                            // The locked seat names the guild level whose openLiLianSeatId equals
                            // this activity's type.
                            int openLevel = DictManager.GetObjcetListByClass<DictFactionLevel>().Find((DictFactionLevel a) => { return a.openLiLianSeatId == (int)dictGE.type; }).factionLevel;
                            tempItem.SetInfo(string.Format(_("公会{0}级开启"), openLevel));
                        }
                    }
                    else
                    {
                        if (int.Parse(GlobalDataManager.player.vipId) < dictVip[0].vipId)
                        {
                            // The player passes when vipId is at least the row's vipId. The label
                            // shows one less, so a required vipId of 4 reads "VIP 3".
                            tempItem.SetInfo(string.Format(_("VIP {0} 开启"), dictVip[0].vipId - 1));
                        }
                        else
                        {
                            tempItem.SetInfo(heroIds != null && heroIds.Length > 0 && i < heroIds.Length ? heroIds[i] : null, dictGE, OnChangeHero, ref heroNum);
                        }
                    }
                }
                if (i >= dictGE.stateNum)
                {
                    tempItem.gameObject.SetActive(false);
                }
            }
            grid.Reposition();
            // Picks made on another tab are dropped so they cannot be sent for this one.
            addHeroes.Clear();
            SetState();
            GlobalDataManager.dictGE = dictGE;
        }
    }

    private void SetState()
    {
        // The box is hidden first, and only the finished branch shows it again.
        boxRewardGo.SetActive(false);
        if (instGE == null || instGE.state == "0")
        {
            // A missing record counts as no refreshes used, so the label shows "3/3".
            persentLbl.text = string.Format("{0}/3", instGE == null ? 3 : 3 - int.Parse(instGE.refTimes));
            if (curState == ExperienceState.Defend)
            {
                defendBtnLbl.text = _("开始守卫");
            }
            else if (curState == ExperienceState.Pick)
            {
                defendBtnLbl.text = _("开始捡拾");
            }
            else if (curState == ExperienceState.Collect)
            {
                defendBtnLbl.text = _("开始采集");
            }
            refreshGo.SetActive(true);
            remainNumLbl.text = string.Empty;
        }
        else if (instGE.state == "1")
        {
            defendBtnLbl.text = _("加 速");
            refreshGo.SetActive(false);
            foreach (GuildHeroItemCtrl tempItem in heroItemList)
            {
                tempItem.SetState(true);
            }
            if (!spanDic.ContainsKey(curState))
            {
                // Used when the activity was started locally: the countdown starts from the full
                // duration in seconds.
                spanDic.Add(curState, new TimeSpan(0, 0, dictGE.time));
            }
            string methodName = string.Format("{0}Timer", curState.ToString());
            // The name check keeps a second repeating invoke from stacking on a running timer.
            if (!IsInvoking(methodName))
            {
                this.InvokeRepeating(methodName, 0, 1);
            }
        }
        else if (instGE.state == "2")
        {
            // Finished: held heroes of this activity are released, the slots unlocked, the timer
            // stopped and its time dropped.
            holdingHeroList.RemoveAll(delegate(GEHero a) { return a.state == curState; });
            foreach (GuildHeroItemCtrl tempItem in heroItemList)
            {
                tempItem.SetState(false);
            }
            boxRewardGo.SetActive(true);
            string methodName = string.Format("{0}Timer", curState.ToString());
            if (IsInvoking(methodName))
            {
                CancelInvoke(methodName);
            }
            spanDic.Remove(curState);
        }
    }

    /// <summary>
    /// Each tick shows the current value, then stores it minus one second. Activities keep counting
    /// while another tab is shown, and only the label waits for the tab. For a span of 00:00:02 the
    /// ticks show 2, 1 and 0, then the next decrement goes below zero and ends the timer. A span
    /// already negative ends on the first tick.
    /// </summary>
    private void DefendTimer()
    {
        TimeSpan span = spanDic[ExperienceState.Defend];
        if (curState == ExperienceState.Defend)
        {
            remainNumLbl.text = span.ToString();
        }
        // Sub-second parts are dropped here.
        int seconds = (int)span.TotalSeconds;
        seconds--;
        if (seconds < 0)
        {
            TimerOver(ExperienceState.Defend);
            this.CancelInvoke("DefendTimer");
        }
        else
        {
            spanDic[ExperienceState.Defend] = new TimeSpan(0, 0, seconds);
        }
    }

    /// <summary>
    /// Same countdown as DefendTimer for the Pick activity.
    /// </summary>
    private void PickTimer()
    {
        TimeSpan span = spanDic[ExperienceState.Pick];
        if (curState == ExperienceState.Pick)
        {
            remainNumLbl.text = span.ToString();
        }
        int seconds = (int)span.TotalSeconds;
        seconds--;
        if (seconds < 0)
        {
            TimerOver(ExperienceState.Pick);
            this.CancelInvoke("PickTimer");
        }
        else
        {
            spanDic[ExperienceState.Pick] = new TimeSpan(0, 0, seconds);
        }
    }

    /// <summary>
    /// Same countdown as DefendTimer for the Collect activity.
    /// </summary>
    private void CollectTimer()
    {
        TimeSpan span = spanDic[ExperienceState.Collect];
        if (curState == ExperienceState.Collect)
        {
            remainNumLbl.text = span.ToString();
        }
        int seconds = (int)span.TotalSeconds;
        seconds--;
        if (seconds < 0)
        {
            TimerOver(ExperienceState.Collect);
            this.CancelInvoke("CollectTimer");
        }
        else
        {
            spanDic[ExperienceState.Collect] = new TimeSpan(0, 0, seconds);
        }
    }

    /// <summary>
    /// Marks the activity's record as finished and releases its heroes. The slots and box change
    /// only when that tab is shown; otherwise SetState shows the box the next time the tab opens,
    /// because the record is now "2".
    /// </summary>
    private void TimerOver(ExperienceState state)
    {
        remainNumLbl.text = string.Empty;
        string lilianType = string.Empty;
        if (state == ExperienceState.Defend)
        {
            lilianType = "1";
        }
        else if (state == ExperienceState.Pick)
        {
            lilianType = "2";
        }
        else if (state == ExperienceState.Collect)
        {
            lilianType = "3";
        }
        instGEList.Find((InstFactionLiLian a) => { return a.liLianType == lilianType; }).state = "2";
        holdingHeroList.RemoveAll((GEHero a) => { return a.state == state; });
        spanDic.Remove(state);
        if (curState == state)
        {
            foreach (GuildHeroItemCtrl tempItem in heroItemList)
            {
                tempItem.SetState(false);
            }
            boxRewardGo.SetActive(true);
        }
    }

    private void SetDescription()
    {
        // The reward row is matched by comparing liLianId with dictGE.id as strings.
        DictFactionLiLianReward reward = DictManager.GetObjcetListByClass<DictFactionLiLianReward>().Find(delegate(DictFactionLiLianReward a) { return a.liLianId.ToString() == dictGE.id; });

        // In the description template, {0} takes the duration and {1} the reward amount.
        descLbl.text = string.Format(dictGE.description, dictGE.time, reward.conditionValue);
    }

    /// <summary>
    /// Subscribed only while enabled and removed again in OnDisable, so a hidden panel ignores
    /// picks.
    /// </summary>
    void OnEnable()
    {
        EventManager.RegisterHandler(EventName.SelectHero, SelectHeroHandler);
    }

    /// <summary>
    /// Fills only open slots among the first stateNum, in order, and empties the rest. With 2 picks
    /// and 3 open slots, the first two get heroes and the third is cleared. heroNum is recounted by
    /// the SetInfo calls.
    /// </summary>
    private void SelectHeroHandler(CustomEvent e)
    {
        SelectHeroEvent evt = e as SelectHeroEvent;
        addHeroes = evt.heroIds;

        heroNum = 0;
        int count = 0;
        for (int i = 0; i < dictGE.stateNum; i++)
        {
            GuildHeroItemCtrl tempItem = heroItemList[i];
            if (tempItem.Open)
            {
                if (count < addHeroes.Count)
                {
                    tempItem.SetInfo(addHeroes[count].heroId, dictGE, OnChangeHero, ref heroNum);
                    count++;
                }
                else
                {
                    tempItem.SetInfo(null, dictGE, OnChangeHero, ref heroNum);
                }
            }
        }
        grid.Reposition();
    }

    void OnDisable()
    {
        EventManager.UnRegisterHandler(EventName.SelectHero, SelectHeroHandler);
    }
}


/// <summary>
/// Pairs a hero id with the activity it serves, so lists can be filtered per activity.
/// </summary>
public class GEHero
{
    public ExperienceState state;

    public string heroId;

    public GEHero(ExperienceState _state, string _heroId)
    {
        state = _state;
        heroId = _heroId;
    }
}
