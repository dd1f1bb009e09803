/*
 * Runs the activity screen: Start requests "115" and builds one ActivityItem per returned single
 * param and activity type, then selects the first one. OnItemClick records the selection in
 * curItem, curType and clickActivity, sets the title sprite and lays out the right-hand panel.
 * Except for seven-day login and level gift, it then requests "124" with the activity pid, and
 * GetActivityData_Handler rebuilds a grid according to clickActivity.type. Reward claims go
 * through the OnGetReward overloads, which remember the clicked row. GetReward_Handler then shows
 * the reward popup, refreshes that row and raises a RedPointEvent. The shared fields span,
 * activePanel and bindGridRoutine carry state between the handlers, the per-second countdown and
 * the level-gift coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using I10NLibrary.Extensions;
using UnityEngine;
using Y4;

public class ActivitySystem : ExtendedMonoBehaviour
{
    public UISprite title;

    public UIGrid grid;
    public GameObject itemPrefab;

    public UIGrid sevenGrid;
    public UITable sevenRecGrid;
    public UIGrid heroChensGrid;
    public GameObject sevenItem;
    public GameObject sevenRecgItem;
    public GameObject wealthRankItem;
    public GameObject arenaRankItem;

    public UILabel descLbl;

    public UILabel powerPanelLbl1;
    public UILabel powerPanelLbl2;

    public UILabel sevenRecHeroPanelLbl1;
    public UILabel sevenRecHeroPanelLbl2;
    public UILabel sevenRecHeroPanelLbl3;
    public GameObject sevenRecRrdBg;

    public GameObject sevenDayPanel;
    public GameObject powerMoneyPanel;
    public GameObject sevenRecHeroPanel;
    public GameObject commonPanel;
    public GameObject ViewRewardBtn;
    public UILabel viewBtnLbl;

    public UILabel remainTimeLbl;

    /// <summary>
    /// The reward row whose claim request is outstanding. GetReward_Handler refreshes it when
    /// curType is seven-day login, level gift, power increase, hero summon or hero collect.
    /// </summary>
    private SevenRewardItem getRewardItem;

    private UIScrollView scrollView;
    /// <summary>
    /// The right-hand panel currently shown. OpenPowerPanel and OpenHeroChensRecharge hide it
    /// before showing their own panel, then replace it. Start seeds it with sevenDayPanel so the
    /// first switch has something to hide.
    /// </summary>
    private GameObject activePanel;
    /// <summary>
    /// Activity data of the selected item. Its pid is sent with requests "124" and "125", and its
    /// type string selects the data handler and the recharge/summon sub-layout.
    /// </summary>
    private ActivityType clickActivity;
    private SevenRecRewardItem sevenRecRrdItem;
    private ArenaRankItem clickArenaRankItem;

    private ActivityType_Enum curType;
    /// <summary>
    /// Remaining activity time. ProcessRemainTime sets it from server seconds, and CutDownTimer
    /// counts it down one second per call.
    /// </summary>
    private TimeSpan span;
    /// <summary>
    /// Kept from the last wealth-rank response so OnViewWealthReward can pass it to the RewardRank
    /// view.
    /// </summary>
    private ReponseBody wealthRankData;
    /// <summary>
    /// The selected list item. OnItemClick uses it to ignore repeat clicks, and redPintHandler
    /// clears its red point.
    /// </summary>
    private ActivityItem curItem;
    /// <summary>
    /// The running level-gift BindGrid coroutine. It is stopped on item switch so it cannot keep
    /// adding rows to sevenGrid after another activity has taken the grid.
    /// </summary>
    private Coroutine bindGridRoutine;

    public UILabel btnget_1;
    public UILabel btnget_2;
    public UILabel btnget_3;
    public UILabel arenalb;

    /// <summary>
    /// Unregisters the red-point handler that OnEnable registered.
    /// </summary>
    void OnDestroy()
    {
        EventManager.UnRegisterHandler(EventName.RedPoint, redPintHandler);
    }

    /// <summary>
    /// Runs on every RedPoint event, including the one GetActiveAward_Handler sends after a claim,
    /// and reduces the red point on the selected item.
    /// </summary>
    private void redPintHandler(CustomEvent obj)
    {
        Common.ReduceRedPoint(curItem.gameObject);
    }

    void OnEnable()
    {
        EventManager.RegisterHandler(EventName.RedPoint, redPintHandler);
    }

    // Use this for initialization
    void Start()
    {
        btnget_1.GetComponentInChildren<UILabel>().text = @_("领取");
        btnget_2.GetComponentInChildren<UILabel>().text = @_("领取");
        btnget_3.GetComponentInChildren<UILabel>().text = @_("领取");
        arenalb.GetComponentInChildren<UILabel>().text = @_("竞技场");

        // activePanel must be set before any item click, because the panel switchers call
        // SetActive on it.
        activePanel = sevenDayPanel;
        // The scroll view is taken from sevenGrid's parent and is reset on every panel switch.
        scrollView = sevenGrid.transform.parent.GetComponent<UIScrollView>();
        Common.netRequest("115", OpenActivity_Handler, true);
    }

    /// <summary>
    /// A flag of 0 aborts without building any items. Counter i runs across both loops, so only the
    /// very first item created is marked startsActive and clicked. For example, with two single
    /// params and three activity types, only the first single param is selected.
    /// </summary>
    void OpenActivity_Handler(ReponseBody data)
    {
        if (data.flag == 0) { return; }

        int i = 0;

        foreach (SingleParam item in data.singleParam)
        {
            ActivityItem o = Common.Instantiate<ActivityItem>(grid.gameObject, itemPrefab);
            o.SetInfo(item, OnItemClick);
            if (i == 0)
            {
                o.GetComponent<UIToggle>().startsActive = true;
                o.OnItem_Click(o);
            }
            i++;
        }

        foreach (ActivityType item in data.activityType)
        {
            ActivityItem o = Common.Instantiate<ActivityItem>(grid.gameObject, itemPrefab);
            o.SetInfo(item, OnItemClick, data.instPlayerFlag);
            if (i == 0)
            {
                o.GetComponent<UIToggle>().startsActive = true;
                o.OnItem_Click(o);
            }
            i++;
        }
        // Called once, after every item from both lists has been added to the grid.
        grid.Reposition();
    }

    /// <summary>
    /// Seven-day login and level gift get no remaining-time data from "124", so this hides the
    /// label that OnItemClick has just shown.
    /// </summary>
    void SetRightPanel()
    {
        remainTimeLbl.gameObject.SetActive(false);
        scrollView.ResetPosition();
    }

    /// <summary>
    /// Clicking the item that is already selected does nothing. Any level-gift coroutine is stopped
    /// first, so its rows do not mix with the new activity's rows.
    /// </summary>
    void OnItemClick(ActivityItem item)
    {
        if (curItem == item) { return; }
        if (bindGridRoutine != null) { StopCoroutine(bindGridRoutine); bindGridRoutine = null; }
        curItem = item;
        curType = item.itemType;
        clickActivity = item.activityType;

        remainTimeLbl.gameObject.SetActive(true);

        // Each Process method only sets up the layout and texts. For server-side activities the
        // rows arrive later through the "124" response.
        switch (curType)
        {
            case ActivityType_Enum.SevenDayLogin:
                title.spriteName = "t01";
                SetRightPanel();
                ProcessSevenInfo();
                break;
            case ActivityType_Enum.LevelGift:
                title.spriteName = "t02";
                SetRightPanel();
                ProcessLevelGift();
                break;

            case ActivityType_Enum.SevenDayRecharge:
                title.spriteName = "t49";
                ProcessSevenDayRecharge();
                break;
            case ActivityType_Enum.PowerIncrease:
                title.spriteName = "t55";
                ProcessPowerIncrease();
                break;
            case ActivityType_Enum.HeroChens:
                title.spriteName = "t53";
                ProcessHeroChens();
                break;
            case ActivityType_Enum.HeroCollect:
                title.spriteName = "t54";
                ProcessHeroCollect();
                break;
            case ActivityType_Enum.ArenaRank:
                title.spriteName = "t51";
                ProcessArenaRank();
                break;
            case ActivityType_Enum.WealthRank:
                title.spriteName = "t50";
                ProcessWealthRank();
                break;
        }

        // Seven-day login and level gift fetch their own data ("114" and "120"), so only the other
        // types ask "124" for data keyed by the activity pid.
        if (curType != ActivityType_Enum.SevenDayLogin && curType != ActivityType_Enum.LevelGift)
        {
            Common.netRequest("124", GetActivityData_Handler, true, clickActivity.pid);
        }

    }

    /// <summary>
    /// The first single param carries the remaining seconds. It is applied before the type switch,
    /// so span is already set when the recharge handler starts the countdown.
    /// </summary>
    void GetActivityData_Handler(ReponseBody data)
    {
        if (data.flag == 0) { return; }

        if (data.singleParam.Count > 0)
        {
            ProcessRemainTime(data.singleParam[0].indexOrder);
        }

        // Types "1" and "3" through "7" have handlers. Any other type string only updates the
        // remaining time.
        switch (clickActivity.type)
        {
            case "1": ProcessSevenRechargeData(data); break;
            case "3": ProcessPowerIncreaseData(data); break;
            case "4": ProcessHeroCHensData(data); break;
            case "5": ProcessHeroCollectData(data); break;
            case "6": ProcessArenaRankData(data); break;
            case "7": ProcessWealthRankData(data); break;
        }
    }

    /// <summary>
    /// A row with index 0 and no data is always added first. Rank rows then start at singleParam
    /// index 1, because index 0 holds the remaining seconds. For example, 4 single params give the
    /// index-0 row plus ranks 1, 2 and 3.
    /// </summary>
    void ProcessWealthRankData(ReponseBody data)
    {
        wealthRankData = data;

        // Matches the 52 row height that OpenPowerPanel sets for wealth rank.
        sevenGrid.cellHeight = 52;
        Common.ClearChildren(sevenGrid.gameObject);

        GameObject child = Instantiate(wealthRankItem) as GameObject;
        Common.AddChild(sevenGrid.gameObject, child);

        WealthRankItem noItem = child.GetComponent<WealthRankItem>();
        noItem.SetInfo(0, null, false);

        if (data.singleParam.Count > 0)
        {
            int max = data.singleParam.Count;
            for (int i = 1; i < max; i++)
            {
                child = Instantiate(wealthRankItem) as GameObject;
                Common.AddChild(sevenGrid.gameObject, child);
                noItem = child.GetComponent<WealthRankItem>();
                noItem.SetInfo(i, data.singleParam[i].indexOrder, true);
            }

        }
        sevenGrid.Reposition();
    }

    /// <summary>
    /// Each rank item gets a display position i counting from 1, its rewards matched by pid, and
    /// its claim record matched by the string "-" plus its rank. For example, rank 3 looks up
    /// activityItemId "-3".
    /// </summary>
    void ProcessArenaRankData(ReponseBody data)
    {
        sevenGrid.cellHeight = 195;

        int i = 1;
        Common.ClearChildren(sevenGrid.gameObject);

        // Find returns null when no claim record matches, and that null is passed on to the row.
        foreach (ActivityPVPRankItem item in data.activityPVPRankItem)
        {
            List<ActivityReward> itemList = data.activityReward.FindAll(a =>
            {
                return a.activityItemId.Equals(item.pid);
            });

            InstActivity instActivity = data.instActivity.Find(a =>
            {
                return a.activityItemId.Equals("-" + item.rank);
            });

            GameObject child = Instantiate(arenaRankItem) as GameObject;
            Common.AddChild(sevenGrid.gameObject, child);
            ArenaRankItem itemObj = child.GetComponent<ArenaRankItem>();
            itemObj.SetInfo(i, item, itemList, instActivity, OnGetReward);
            i++;
        }

        sevenGrid.Reposition();
    }

    /// <summary>
    /// Rewards and the claim record for each star target are both matched on the item pid. The rows
    /// reuse the seven-day reward prefab.
    /// </summary>
    void ProcessHeroCollectData(ReponseBody data)
    {
        Common.ClearChildren(sevenGrid.gameObject);

        foreach (ActivityHeroStarItem item in data.activityHeroStarItem)
        {
            List<ActivityReward> itemList = data.activityReward.FindAll(a =>
            {
                return a.activityItemId.Equals(item.pid);
            });

            InstActivity instActivity = data.instActivity.Find(a =>
            {
                return a.activityItemId.Equals(item.pid);
            });

            GameObject child = Instantiate(sevenItem) as GameObject;
            Common.AddChild(sevenGrid.gameObject, child);
            SevenRewardItem itemObj = child.GetComponent<SevenRewardItem>();
            itemObj.SetInfo(item, itemList, instActivity, OnGetReward);
        }
        sevenGrid.Reposition();
    }

    void ProcessHeroCHensData(ReponseBody data)
    {
        // Sorting the claim records by finishNum in descending order puts the highest value first,
        // and that value is used as the current score. int.Parse throws if any finishNum is not an
        // integer.
        data.instActivity.Sort((a, b) => { return int.Parse(b.finishNum).CompareTo(int.Parse(a.finishNum)); });
        string finishNum = "0";//未召唤过英雄
        if (data.instActivity.Count > 0)
        {
            finishNum = data.instActivity[0].finishNum;
        }

        // The points per summon are fixed at 10 in the text itself, not taken from the response.
        sevenRecHeroPanelLbl2.text = string.Format(@_("[da9659]每次钻石召唤得[-] [ffffff]{0}[-] [da9659]积分[-]"), 10);
        sevenRecHeroPanelLbl3.text = string.Format(@_("[da9659]当前积分[-] [ffffff]{0}[-]"), finishNum);

        // This local scroll view belongs to heroChensGrid and is separate from the field used for
        // sevenGrid. Each row's drag component is pointed at it so dragging a row scrolls this
        // list.
        UIScrollView scrollView = heroChensGrid.transform.parent.GetComponent<UIScrollView>();
        Common.ClearChildren(heroChensGrid.gameObject);

        // Score thresholds are sorted in ascending order, so the lowest target appears first.
        data.activityHeroScoreItem.Sort((a, b) => { return int.Parse(a.score).CompareTo(int.Parse(b.score)); });

        foreach (ActivityHeroScoreItem item in data.activityHeroScoreItem)
        {
            List<ActivityReward> itemList = data.activityReward.FindAll(a =>
            {
                return a.activityItemId.Equals(item.pid);
            });

            InstActivity instActivity = data.instActivity.Find(a =>
            {
                return a.activityItemId.Equals(item.pid);
            });

            GameObject child = Instantiate(sevenItem) as GameObject;
            Common.AddChild(heroChensGrid.gameObject, child);
            SevenRewardItem itemObj = child.GetComponent<SevenRewardItem>();
            // finishNum is passed to every row so each one can compare the current score against
            // its own threshold.
            itemObj.SetInfo(item, itemList, instActivity, finishNum, OnGetReward);
            child.GetComponent<UIDragScrollView>().scrollView = scrollView;
        }

        heroChensGrid.Reposition();
    }

    /// <summary>
    /// Same pid matching as hero collect, over fight-value targets, into sevenGrid.
    /// </summary>
    void ProcessPowerIncreaseData(ReponseBody data)
    {
        Common.ClearChildren(sevenGrid.gameObject);

        foreach (ActivityFightValueItem item in data.activityFightValueItem)
        {
            List<ActivityReward> itemList = data.activityReward.FindAll(a =>
            {
                return a.activityItemId.Equals(item.pid);
            });

            InstActivity instActivity = data.instActivity.Find(a =>
            {
                return a.activityItemId.Equals(item.pid);
            });

            GameObject child = Instantiate(sevenItem) as GameObject;
            Common.AddChild(sevenGrid.gameObject, child);
            SevenRewardItem itemObj = child.GetComponent<SevenRewardItem>();
            itemObj.SetInfo(item, itemList, instActivity, OnGetReward);
        }
        sevenGrid.Reposition();
    }

    void ProcessSevenRechargeData(ReponseBody data)
    {
        // The highest finishNum among the claim records is shown as the amount recharged. If there
        // are no records, it stays "0".
        data.instActivity.Sort((a, b) => { return int.Parse(b.finishNum).CompareTo(int.Parse(a.finishNum)); });
        string finishNum = "0";//未付费
        if (data.instActivity.Count > 0)
        {
            finishNum = data.instActivity[0].finishNum;
        }

        sevenRecHeroPanelLbl2.text = string.Format(@_("[da9659]已充值[-] [ebdeb2]{0}[-] [da9659]元[-]"), finishNum);
        List<ActivityReward> itemList;
        InstActivity instActivity;
        GameObject child;
        SevenRecRewardItem itemObj;

        // The countdown starts only if it is not already repeating, so reopening the recharge
        // activity does not add a second per-second timer. It fires immediately and then every
        // second.
        bool isInvoking = IsInvoking("CutDownTimer");
        if (isInvoking.Equals(false))
        {
            InvokeRepeating("CutDownTimer", 0, 1);
        }

        Common.ClearChildren(sevenRecGrid.gameObject);

        // The rows go into sevenRecGrid, a UITable, rather than sevenGrid.
        foreach (ActivityRechargeItem item in data.activityRechargeItem)
        {
            itemList = data.activityReward.FindAll(a =>
            {
                return a.activityItemId.Equals(item.pid);
            });

            instActivity = data.instActivity.Find(a =>
            {
                return a.activityItemId.Equals(item.pid);
            });

            child = Instantiate(sevenRecgItem) as GameObject;
            Common.AddChild(sevenRecGrid.gameObject, child);
            itemObj = child.GetComponent<SevenRecRewardItem>();
            itemObj.SetInfo(item, itemList, instActivity, OnGetReward);
        }

        sevenRecGrid.Reposition();
    }

    /// <summary>
    /// Minutes and seconds are dropped from the display. For example, 97200 seconds gives 1 day 3
    /// hours, and 7200 seconds gives 2 hours. int.Parse throws on non-numeric input.
    /// </summary>
    void ProcessRemainTime(string seconds)
    {
        int s = int.Parse(seconds);
        // span is also the starting value for CutDownTimer.
        span = new TimeSpan(0, 0, s);

        string str = string.Empty;

        if (span.Days > 0)
        {
            str = string.Format(@_("{0}天{1}小时"), span.Days, span.Hours);
        }
        else
        {
            str = string.Format(@_("{0}小时"), span.Hours);
        }

        remainTimeLbl.text = string.Format(@_("剩余[1ae515]{0}[-]"), str);
    }

    /// <summary>
    /// ViewRewardBtn is shown after OpenPowerPanel, because OpenPowerPanel hides that button.
    /// Reversing the order would leave it hidden.
    /// </summary>
    void ProcessArenaRank()
    {
        OpenPowerPanel();
        ViewRewardBtn.SetActive(true);
        viewBtnLbl.text = @_("查看排行");
        powerPanelLbl1.text = @_("活动结束时,竞技场前十名即可领取相应礼包");
        powerPanelLbl2.text = @_("[869fa6]活动时间结束后保留48小时.[-]");
    }

    void ProcessHeroCollect()
    {
        OpenPowerPanel();
        powerPanelLbl1.text = @_("活动结束时,收集指定数量某星级英雄即可领取相应奖励.");
        powerPanelLbl2.text = @_("[869fa6]活动时间结束后保留48小时.[-]");
    }

    void ProcessHeroChens()
    {
        OpenHeroChensRecharge();
        sevenRecHeroPanelLbl1.text = @_("[ffde00]玩家在祭坛召唤英雄即可获得积分,活动结束后达到指定积分即可获得奖励,[-][869fa6]活动时间结束后保留48小时.[-]");
    }

    /// <summary>
    /// Same order as arena rank: the view button is re-shown after OpenPowerPanel hides it.
    /// </summary>
    void ProcessWealthRank()
    {
        OpenPowerPanel();
        ViewRewardBtn.SetActive(true);
        viewBtnLbl.text = @_("查看奖励");
        powerPanelLbl1.text = @_("活动中按当天已获得金币数量排行,每日一结");
        powerPanelLbl2.text = @_("每日23点结束,0点开启下一轮.");
    }

    void ProcessPowerIncrease()
    {
        OpenPowerPanel();
        powerPanelLbl1.text = @_("活动结束时,达到指定战斗力即可领取对应奖励.");
        powerPanelLbl2.text = @_("[869fa6]活动时间结束后保留48小时.[-]");
    }

    void ProcessSevenDayRecharge()
    {
        OpenHeroChensRecharge();
        sevenRecHeroPanelLbl1.text = @_("[ffde00]活动期间,每天充值达到一定金额即可领取相应奖励.[-]\n\n本活动每日23点结束,0点开启下一轮.");
    }

    /// <summary>
    /// descLbl is filled here, while the rows come from the "120" response.
    /// </summary>
    void ProcessLevelGift()
    {
        OpenPowerPanel();
        descLbl.text = @_("战队等级达到指定等级即可领取对应奖励");
        Common.netRequest("120", GetLevelGiftInfo, true);
    }

    void GetLevelGiftInfo(ReponseBody data)
    {
        // A response that arrives after the user has moved to another activity is dropped, so it
        // cannot overwrite that activity's grid.
        if (data.flag == 0 || curType != ActivityType_Enum.LevelGift) { return; }
        if (bindGridRoutine != null) { StopCoroutine(bindGridRoutine); }
        bindGridRoutine = StartCoroutine(BindGrid(data));
    }

    /// <summary>
    /// Gifts claimed according to the response are marked Got, unclaimed gifts at or below the
    /// player's level are CanGet, and higher ones are CannotGet. For example, at player level 20,
    /// an unclaimed gift with getLevel 15 is CanGet and one with getLevel 25 is CannotGet.
    /// </summary>
    IEnumerator BindGrid(ReponseBody data)
    {
        List<string> gotIds = new List<string>();
        foreach (InstLevelGift giftInfo in data.instLevelGift)
        {
            gotIds.Add(giftInfo.itemId);
        }
        Common.ClearChildren(sevenGrid.gameObject);
        List<DictLevelGiftItem> dataList = DictManager.GetObjcetListByClass<DictLevelGiftItem>();

        foreach (DictLevelGiftItem giftItem in dataList)
        {
            GameObject child = Instantiate(sevenItem) as GameObject;
            Common.AddChild(sevenGrid.gameObject, child);

            ActivityRewardState state = ActivityRewardState.None;
            // The player's level is stored as a string and parsed here for every gift.
            if (int.Parse(GlobalDataManager.player.level) >= giftItem.getLevel)
            {
                if (gotIds.Contains(giftItem.id))
                {
                    state = ActivityRewardState.Got;
                }
                else
                {
                    state = ActivityRewardState.CanGet;
                }
            }
            else
            {
                state = ActivityRewardState.CannotGet;
            }

            child.GetComponent<SevenRewardItem>().SetInfo(giftItem, OnGetReward, state);
            // The coroutine waits one frame per row and repositions the grid, spreading the work
            // across frames. This is why OnItemClick and GetLevelGiftInfo stop it before another
            // run begins.
            yield return null;
            sevenGrid.Reposition();
        }
        // A final reposition after all rows are added.
        sevenGrid.Reposition();
        yield break;
    }

    void ProcessSevenInfo()
    {
        OpenPowerPanel();
        descLbl.text = @_("七日连续登陆可以获得更加丰富的奖励");
        Common.netRequest("114", GetSevenLoginInfo_Handler, true);
    }

    /// <summary>
    /// singleParam[0] holds the current login day. Days 1 to 7 are built, and a day with a claim
    /// record is Got. Without a record, an earlier day is Overdue, the current day is CanGet and a
    /// later day is CannotGet. For example, on day 3 with no records, days 1 and 2 are Overdue, day
    /// 3 is CanGet and days 4 to 7 are CannotGet.
    /// </summary>
    void GetSevenLoginInfo_Handler(ReponseBody data)
    {
        if (data.flag == 0) { return; }

        int dayNum = int.Parse(data.singleParam[0].indexOrder);
        Common.ClearChildren(sevenGrid.gameObject);

        for (int i = 1; i < 8; i++)
        {
            // Find runs immediately, so the lambda reads the current value of the loop variable.
            InstSevenDayLogin itemData = data.instSevenDayLogin.Find(a =>
            {
                return a.sevenDayLoginId.Equals(i.ToString());
            });

            GameObject child = Instantiate(sevenItem) as GameObject;
            Common.AddChild(sevenGrid.gameObject, child);

            ActivityRewardState state = ActivityRewardState.None;
            if (itemData == null)
            {
                if (i < dayNum)
                {
                    state = ActivityRewardState.Overdue;
                }
                else if (i == dayNum)
                {
                    state = ActivityRewardState.CanGet;
                }
                else
                {
                    state = ActivityRewardState.CannotGet;
                }
            }
            else
            {
                state = ActivityRewardState.Got;
            }

            child.GetComponent<SevenRewardItem>().SetInfo(itemData, OnGetReward, state, i);
        }

        sevenGrid.Reposition();
    }

    /// <summary>
    /// The request depends on curType. Seven-day login sends "113" with no id, level gift sends
    /// "121" with the row id, and the three target-based activities send "125" with the activity
    /// pid and row id. Other types send nothing.
    /// </summary>
    void OnGetReward(SevenRewardItem clickItem)
    {
        getRewardItem = clickItem;
        if (curType.Equals(ActivityType_Enum.SevenDayLogin))
        {
            Common.netRequest("113", GetReward_Handler, true);
        }
        else if (curType.Equals(ActivityType_Enum.LevelGift))
        {
            Common.netRequest("121", GetReward_Handler, true, getRewardItem.ItemId);
        }
        else if (curType.Equals(ActivityType_Enum.PowerIncrease) || curType.Equals(ActivityType_Enum.HeroChens) || curType.Equals(ActivityType_Enum.HeroCollect))
        {
            Common.netRequest("125", GetReward_Handler, true, clickActivity.pid, getRewardItem.ItemId);
        }
    }

    /// <summary>
    /// Recharge rows always claim through "125", and the clicked row is remembered for
    /// GetReward_Handler.
    /// </summary>
    void OnGetReward(SevenRecRewardItem clickItem)
    {
        sevenRecRrdItem = clickItem;
        Common.netRequest("125", GetReward_Handler, true, clickActivity.pid, sevenRecRrdItem.ItemId);
    }

    /// <summary>
    /// Arena rank rows claim through "125" in the same way.
    /// </summary>
    void OnGetReward(ArenaRankItem clickItem)
    {
        clickArenaRankItem = clickItem;
        Common.netRequest("125", GetReward_Handler, true, clickActivity.pid, clickArenaRankItem.ItemId);
    }

    /// <summary>
    /// The reward popup receives the response's condition data and an action. The action refreshes
    /// the claimed row and then sends a RedPointEvent, which redPintHandler uses to update the
    /// selected item.
    /// </summary>
    void GetActiveAward_Handler(ReponseBody data, Action callBack)
    {
        Common.ShowReward().SetInfo(data.condition, () => {
            callBack();
            EventManager.SendEvent(new RedPointEvent());
        });
    }

    /// <summary>
    /// curType selects which remembered row to refresh, and each branch matches the field set by
    /// the corresponding OnGetReward overload. Wealth rank has no branch.
    /// </summary>
    void GetReward_Handler(ReponseBody data)
    {
        if (data.flag == 0) { return; }

        if (curType.Equals(ActivityType_Enum.SevenDayLogin) || curType.Equals(ActivityType_Enum.LevelGift)
            || curType.Equals(ActivityType_Enum.PowerIncrease) || curType.Equals(ActivityType_Enum.HeroChens)
            || curType.Equals(ActivityType_Enum.HeroCollect))
        {
            GetActiveAward_Handler(data, () => { getRewardItem.OnGetRewardHandler(); });
        }
        else if (curType.Equals(ActivityType_Enum.SevenDayRecharge))
        {
            GetActiveAward_Handler(data, () => { sevenRecRrdItem.OnGetRewardHandler(); });
        }
        else if (curType.Equals(ActivityType_Enum.ArenaRank))
        {
            GetActiveAward_Handler(data, () => { clickArenaRankItem.OnGetRewardHandler(); });
        }
    }

    /// <summary>
    /// This hides the view button and the previous panel, then shows commonPanel with the seven-day
    /// sub-panel for login and level gift, or the power/money sub-panel for everything else.
    /// </summary>
    void OpenPowerPanel()
    {
        ViewRewardBtn.SetActive(false);
        activePanel.SetActive(false);
        commonPanel.SetActive(true);

        if (curType.Equals(ActivityType_Enum.SevenDayLogin) || curType.Equals(ActivityType_Enum.LevelGift))
        {
            sevenDayPanel.SetActive(true);
            powerMoneyPanel.SetActive(false);
        }
        else
        {
            sevenDayPanel.SetActive(false);
            powerMoneyPanel.SetActive(true);
        }

        activePanel = commonPanel;
        scrollView.ResetPosition();

        // Row height and grid offset depend on the type: 195 at y 130 for arena rank, 52 at y 200
        // for wealth rank, and 157 at y 150 for all others.
        if (curType.Equals(ActivityType_Enum.ArenaRank))
        {
            sevenGrid.cellHeight = 195;
            sevenGrid.transform.localPosition = new Vector3(0, 130, 0);
        }
        else if(curType.Equals(ActivityType_Enum.WealthRank))
        {
            sevenGrid.cellHeight = 52;
            sevenGrid.transform.localPosition = new Vector3(0, 200, 0);
        }
        else
        {
            sevenGrid.cellHeight = 157;
            sevenGrid.transform.localPosition = new Vector3(0, 150, 0);
        }
    }

    /// <summary>
    /// Type "1" (recharge) shows the recharge table, and type "4" (hero summon) shows the summon
    /// grid. The summon branch cancels the countdown, because CutDownTimer and the score text both
    /// write to sevenRecHeroPanelLbl3.
    /// </summary>
    void OpenHeroChensRecharge()
    {
        if (clickActivity.type.Equals("1"))
        {
            sevenRecRrdBg.SetActive(true);
            sevenRecGrid.gameObject.SetActive(true);
            heroChensGrid.gameObject.SetActive(false);
        }
        else if (clickActivity.type.Equals("4"))
        {
            CancelInvoke("CutDownTimer");

            sevenRecRrdBg.SetActive(false);
            sevenRecGrid.gameObject.SetActive(false);
            heroChensGrid.gameObject.SetActive(true);
        }

        // When switching between recharge and summon, the panel is already shown, so the panel
        // swap and scroll reset are skipped.
        if (sevenRecHeroPanel.activeInHierarchy) { return; }
        commonPanel.SetActive(false);
        activePanel.SetActive(false);
        sevenRecHeroPanel.SetActive(true);
        activePanel = sevenRecHeroPanel;
        heroChensGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// Arena rank first requests "48" and opens the arena panel when it returns. Wealth rank opens
    /// the RewardRank view directly from the stored response.
    /// </summary>
    public void OnViewWealthReward()
    {
        if (curType.Equals(ActivityType_Enum.ArenaRank))
        {
            Common.netRequest("48", OpenArena_Handler, true);
        }
        else if (curType.Equals(ActivityType_Enum.WealthRank))
        {
            GameObject child = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/huodong/RewardRank") as GameObject);
            RewardRank info = child.GetComponent<RewardRank>();
            info.SetInfo(wealthRankData);
        }
    }

    /// <summary>
    /// The arena panel is added and this activity screen is removed from the game UI.
    /// </summary>
    void OpenArena_Handler(ReponseBody data)
    {
        if (data.flag == 0) { return; }
        GameObject child = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/arena/arenaPanel") as GameObject,0,true);
        child.GetComponent<ArenaPanelHandler>().SetInfoEx(data, true);
        GameUiHandler.instance.RemoveToGameUi(this.gameObject);
    }

    /// <summary>
    /// TimeSpan.ToString gives an optional "d." prefix before hh:mm:ss. Cutting after the first '.'
    /// drops the days: "1.02:03:04" becomes "02:03:04". With no days, IndexOf returns -1, so the
    /// whole string is kept.
    /// </summary>
    void CutDownTimer()
    {
        int s = (int)span.TotalSeconds;
        string spanStr = span.ToString();
        string timeStr = spanStr.Substring(spanStr.IndexOf('.') + 1);

        // The text is written only while the label is active.
        if (sevenRecHeroPanelLbl3.gameObject.activeSelf)
        {
            sevenRecHeroPanelLbl3.text = string.Format(@_("[da9659]今日剩余[-] [61ea18]{0}[-]"), timeStr);
        }

        s -= 1;

        // At zero, "00:00:00" has already been shown. The count then drops to -1 and the repeating
        // timer stops.
        if (s < 0)
        {
            CancelInvoke("CutDownTimer");
            return;
        }

        span = new TimeSpan(0, 0, s);
    }
}
