/*
 * Runs the checkpoint selection screen. Start sorts the chapters, then picks a checkpoint to show:
 * the one after the last finished, or one requested by another screen. ShowChapter rebuilds the
 * grid on each call, with one row per chapter and checkpoint rows only for the expanded chapter.
 * Selecting a checkpoint fills the info panel, resets the daily counters, and sends request "5"
 * for the used count. Later, the ChangeRemainCount event (sent after a mop-up) lowers the
 * remaining count. Whether a checkpoint is open comes from
 * GlobalDataManager.player.lastFinishCheckPointId.
 */
using UnityEngine;
using System.Collections.Generic;
using Y4;
using I10NLibrary.Extensions;

/// <summary>
/// 关卡选择 (MUI/selectLevel/selectLevel): 左边章节 (goN) 和展开章节的关卡 (gooN), 右边所选关卡的信息, 扫荡与进入战斗.
/// 关卡星数取自登录时的关卡数据 (3 协议) 的 singleParam, 每行 "关卡ID,星数"; 已通关而没有记录的算 3 星.
/// </summary>
public class SelectLevel : ExtendedMonoBehaviour
{
    /// <summary>
    /// Set in Awake. OnDestroy clears it only while it still points at this object.
    /// </summary>
    public static SelectLevel Instance;

    /// <summary>
    /// 所选关卡今日剩余次数, -1 为不限
    /// </summary>
    public static int perLevelRemainNum = -1;

    /// <summary>
    /// 所选关卡每日次数, 0 为不限
    /// </summary>
    public static int perLevelTotalNum;

    /// <summary>
    /// 章节宝箱的领取状态, 本次登录内保存
    /// </summary>
    private static Dictionary<int, ChapterStarFinish> chapterStars = new Dictionary<int, ChapterStarFinish>();

    /// <summary>
    /// 是否由别的界面指定了要打的关卡打开
    /// </summary>
    [System.NonSerialized]
    public bool isSpecified;

    public UIScrollView scrollView;
    public UIGrid grid;
    public GameObject levelItem;
    public GameObject smallLevelItem;
    public UILabel levelNameLbl;
    public UILabel descLbl;
    public UILabel powerLbl;
    public UILabel remainLbl;
    public GameObject enterfight;
    public GameObject mopUpBtn;
    public GameObject effectGo;

    /// <summary>
    /// Filled in Start and sorted by numeric id; chapterIndex indexes this list.
    /// </summary>
    private List<DictChapter> chapters = new List<DictChapter>();
    /// <summary>
    /// Stays -1 until ShowChapter runs. LevelData_Handler passes it back to redraw the same
    /// chapter.
    /// </summary>
    private int chapterIndex = -1;
    /// <summary>
    /// The checkpoint last chosen in OnLevelClick. Requests "8" and "9" send it as their argument.
    /// </summary>
    private int levelId;
    /// <summary>
    /// Null until a checkpoint is selected, and CanFight refuses while it is null.
    /// </summary>
    private DictCheckPoint curPoint;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        enterfight.GetComponentInChildren<UILabel>().text = _("进入战斗");
        mopUpBtn.GetComponentInChildren<UILabel>().text = _("扫荡");
        UIEventListener.Get(enterfight).onClick = OnEnterClick;
        UIEventListener.Get(mopUpBtn).onClick = OnMopUpClick;
        // Removed again in OnDestroy, because the handler writes to this component's labels.
        EventManager.RegisterHandler(EventName.ChangeRemainCount, ChangeRemainCount_Handler);

        chapters = DictManager.GetObjcetListByClass<DictChapter>();
        // Sorting on parsed ids keeps chapter "10" after chapter "9", which a string sort would
        // not.
        chapters.Sort((a, b) => int.Parse(a.id).CompareTo(int.Parse(b.id)));

        // With 1012 as the last finished checkpoint, the default target is 1013.
        int target = LastFinish() + 1;
        // Another screen's choice counts only when GlobalDataManager.isHeroEnterFight is set and
        // ThingSourceItem.levelId is positive.
        isSpecified = GlobalDataManager.isHeroEnterFight && ThingSourceItem.levelId > 0;
        if (isSpecified)
            target = ThingSourceItem.levelId;
        DictCheckPoint point = DictManager.getDataById<DictCheckPoint>(target.ToString());
        // An unknown or not yet open target falls back to the last finished checkpoint.
        if (point == null || !IsOpen(point))
        {
            target = LastFinish();
            point = DictManager.getDataById<DictCheckPoint>(target.ToString());
        }
        // Without a point, the first sorted chapter opens with selection id 0. With no chapters,
        // FindIndex gets -1 and no chapter is expanded.
        int chapterId = point != null ? point.chapterId : (chapters.Count > 0 ? int.Parse(chapters[0].id) : 0);
        ShowChapter(chapters.FindIndex(c => c.id == chapterId.ToString()), point != null ? int.Parse(point.id) : 0);
        // Star data is requested only when it is missing.
        if (GlobalDataManager.battleCheckPointData == null)
        {
            Common.netRequest("3", LevelData_Handler, false);
        }
    }

    /// <summary>
    /// 战斗后关卡数据已清空, 重新读取后刷新星数
    /// </summary>
    void LevelData_Handler(ReponseBody data)
    {
        // On failure the stored data stays as it was, and StarOf falls back to its finished-or-not
        // rule.
        if (data.flag != 1)
            return;
        GlobalDataManager.battleCheckPointData = data;
        // Redrawing calls OnLevelClick again for levelId, so request "5" is sent again too.
        ShowChapter(chapterIndex, levelId);
    }

    void OnDestroy()
    {
        EventManager.UnRegisterHandler(EventName.ChangeRemainCount, ChangeRemainCount_Handler);
        if (Instance == this)
            Instance = null;
    }

    /// <summary>
    /// TryParse leaves 0 for a missing player or a blank or non-numeric field, which means nothing
    /// is finished.
    /// </summary>
    static int LastFinish()
    {
        int last = 0;
        if (GlobalDataManager.player != null)
            int.TryParse(GlobalDataManager.player.lastFinishCheckPointId, out last);
        return last;
    }

    static bool IsOpen(DictCheckPoint point)
    {
        // Open means at most one past the last finished: with 1012 finished, 1013 is open and 1014
        // is not.
        return int.Parse(point.id) <= LastFinish() + 1;
    }

    /// <summary>
    /// The first matching row wins, and rows without a comma are skipped. ShowChapter calls this
    /// for every checkpoint, so each call scans all rows.
    /// </summary>
    static int StarOf(DictCheckPoint point)
    {
        ReponseBody data = GlobalDataManager.battleCheckPointData;
        if (data != null)
        {
            foreach (SingleParam row in data.singleParam)
            {
                string[] v = row.indexOrder.Split(',');
                if (v.Length > 1 && v[0] == point.id)
                    return int.Parse(v[1]);
            }
        }
        return int.Parse(point.id) <= LastFinish() ? 3 : 0;
    }

    /// <summary>
    /// Only checkPointType 1 rows are listed, ordered by indexOrder. That makes points[0] the
    /// checkpoint that decides whether the chapter is open.
    /// </summary>
    List<DictCheckPoint> PointsOf(DictChapter chapter)
    {
        List<DictCheckPoint> list = DictManager.FindData<DictCheckPoint>(new string[] { "chapterId", "checkPointType" }, new object[] { chapter.id, 1 });
        list.Sort((a, b) => a.indexOrder.CompareTo(b.indexOrder));
        return list;
    }

    /// <summary>
    /// The cached object keeps starCommonReward across redraws, while finish and total are
    /// recomputed on each call. The total is three per checkpoint, so 8 checkpoints give 24.
    /// </summary>
    ChapterStarFinish StarsOf(DictChapter chapter, List<DictCheckPoint> points)
    {
        ChapterStarFinish stars;
        int id = int.Parse(chapter.id);
        if (!chapterStars.TryGetValue(id, out stars))
        {
            stars = new ChapterStarFinish();
            // New entries start with reward state "0".
            stars.starCommonReward = "0";
            chapterStars.Add(id, stars);
        }
        int finish = 0;
        foreach (DictCheckPoint p in points)
            finish += StarOf(p);
        stars.finishStarCommon = finish.ToString();
        stars.totalStarCommon = (points.Count * 3).ToString();
        return stars;
    }

    /// <summary>
    /// 展开一个章节, 选中其中一个关卡
    /// </summary>
    void ShowChapter(int index, int selectLevelId)
    {
        // Clears and rebuilds every row, so objects from earlier calls no longer exist after this.
        chapterIndex = index;
        Common.ClearChildren(grid.gameObject);
        GameObject selected = null;
        GameObject lastOpen = null;
        for (int i = 0; i < chapters.Count; i++)
        {
            DictChapter chapter = chapters[i];
            List<DictCheckPoint> points = PointsOf(chapter);
            // A chapter with no type-1 checkpoints is always shown locked.
            bool chapterOpen = points.Count > 0 && IsOpen(points[0]);
            GameObject go = NGUITools.AddChild(grid.gameObject, levelItem);
            go.name = "go" + i;
            go.GetComponent<LevelItem>().SetInfo(int.Parse(chapter.id), chapter.chapterName, StarsOf(chapter, points), chapterOpen, OnChapterClick);
            if (i == index)
                go.GetComponent<LevelItem>().Selected();
            else
                go.GetComponent<LevelItem>().UnSelected();
            if (i != index)
                continue;
            for (int k = 0; k < points.Count; k++)
            {
                DictCheckPoint p = points[k];
                GameObject small = NGUITools.AddChild(grid.gameObject, smallLevelItem);
                small.name = "goo" + k;
                small.GetComponent<SmallLevelItem>().SetInfo(int.Parse(p.id), p.checkPointName, p.image, IsOpen(p), p.bossImgId > 0, StarOf(p), OnLevelClick);
                // The requested id wins. Otherwise, the last open checkpoint in indexOrder is
                // used; with 1001 to 1003 open and no match, 1003 is selected.
                if (p.id == selectLevelId.ToString())
                    selected = small;
                else if (IsOpen(p))
                    lastOpen = small;
            }
        }
        // Runs after every row is added, so the grid lays out the final list.
        grid.Reposition();
        if (selected == null)
            selected = lastOpen;
        // If nothing in the expanded chapter is open, no checkpoint is selected and the info panel
        // keeps its old contents.
        if (selected != null)
            OnLevelClick(selected.GetComponent<SmallLevelItem>().smallLevelId, selected);
    }

    void OnChapterClick(int chapterId, GameObject go)
    {
        // A manual chapter click drops any checkpoint requested by another screen.
        isSpecified = false;
        int index = chapters.FindIndex(c => c.id == chapterId.ToString());
        // The row's suo object being active marks a closed chapter, which stops the click with a
        // warning.
        if (go.GetComponent<LevelItem>().suo.activeSelf)
        {
            SystemManager.ShowWarnInfo(_("章节未开启"));
            return;
        }
        List<DictCheckPoint> points = PointsOf(chapters[index]);
        // The target ends as the last open checkpoint in indexOrder.
        int target = 0;
        foreach (DictCheckPoint p in points)
        {
            if (IsOpen(p))
                target = int.Parse(p.id);
        }
        ShowChapter(index, target);
    }

    void OnLevelClick(int id, GameObject go)
    {
        // Only the clicked row is highlighted.
        foreach (SmallLevelItem item in grid.GetComponentsInChildren<SmallLevelItem>())
            item.Selected(item.gameObject == go);
        levelId = id;
        GlobalDataManager.LevelId = id;
        curPoint = DictManager.getDataById<DictCheckPoint>(id.ToString());
        levelNameLbl.text = "[FFDE00]" + curPoint.checkPointName;
        descLbl.text = "[EAE0B5]" + curPoint.description;
        powerLbl.text = curPoint.powerConsumeNeed.ToString();
        perLevelTotalNum = curPoint.fightNum;
        // The counters reset before the server answers. fightNum 0 means unlimited and sets
        // remaining to -1; fightNum 3 starts remaining at 3 until UsedCount_Handler lowers it.
        perLevelRemainNum = perLevelTotalNum == 0 ? -1 : perLevelTotalNum;
        // Mop-up is offered only at three stars or more.
        mopUpBtn.SetActive(StarOf(curPoint) >= 3);
        ShowRemain();
        Common.netRequest("5", UsedCount_Handler, false, id.ToString());
    }

    void UsedCount_Handler(ReponseBody data)
    {
        // Ignored for unlimited checkpoints and for replies with no rows.
        if (data.flag != 1 || data.singleParam.Count == 0 || perLevelTotalNum == 0)
            return;
        int used;
        // Clamped at 0, so total 3 with 5 used gives 0. A non-numeric reply leaves the current
        // count.
        if (int.TryParse(data.singleParam[0].indexOrder, out used))
            perLevelRemainNum = Mathf.Max(0, perLevelTotalNum - used);
        ShowRemain();
    }

    void ChangeRemainCount_Handler(CustomEvent e)
    {
        ChangeRemainCountEvent evt = e as ChangeRemainCountEvent;
        // Lowers remaining by the event's Num, clamped at 0. Unlimited checkpoints only refresh
        // the label.
        if (perLevelTotalNum != 0)
            perLevelRemainNum = Mathf.Max(0, perLevelRemainNum - evt.Num);
        ShowRemain();
    }

    void ShowRemain()
    {
        // Unlimited checkpoints show no text; otherwise the count reads like 2/3.
        remainLbl.text = perLevelTotalNum == 0 ? string.Empty : string.Format(_("今日剩余次数: {0}/{1}"), perLevelRemainNum, perLevelTotalNum);
    }

    /// <summary>
    /// Checks a run of times fights: first the remaining count, then physical against
    /// powerConsumeNeed times times. With a cost of 6, one fight needs physical of at least 6.
    /// </summary>
    bool CanFight(int times)
    {
        if (curPoint == null)
            return false;
        if (perLevelTotalNum != 0 && perLevelRemainNum < times)
        {
            MessageBox.ShowSingle(_("次数不足"));
            return false;
        }
        if (int.Parse(GlobalDataManager.player.physical) < curPoint.powerConsumeNeed * times)
        {
            MessageBox.ShowSingle(_("体力不足"));
            return false;
        }
        return true;
    }

    void OnEnterClick(GameObject obj)
    {
        SoundManager.clickSound();
        if (!CanFight(1))
            return;
        // Request "8" must succeed before the deploy panel opens, and EnterBattle runs as that
        // panel's callback.
        Common.netRequest("8", delegate(ReponseBody data)
        {
            if (data.flag != 1)
                return;
            // Hides the screen's effect while the deploy panel covers it.
            ShowEffect(false);
            GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/DeployPanel") as GameObject, 0, true);
            DeploySystem.Instance.SetInfo(Static_Function.Checkpoint, EnterBattle, true);
        }, true, levelId.ToString());
    }

    void EnterBattle()
    {
        SoundManager.play("transformBattle", null, false, true);
        BattleHandler.loadBattle(levelId, Static_Function.Checkpoint);
    }

    void OnMopUpClick(GameObject obj)
    {
        SoundManager.clickSound();
        if (!CanFight(1))
            return;
        Common.netRequest("9", delegate(ReponseBody data)
        {
            if (data.flag != 1)
                return;
            // The count is lowered through the event, so ChangeRemainCount_Handler does the
            // arithmetic and updates the label.
            if (perLevelTotalNum != 0)
                EventManager.SendEvent(new ChangeRemainCountEvent(1));
            // Items, player state and result lists are all stored before the ui/mopUp2 panel is
            // added.
            DataLogic.addTings(data.instPlayerThing);
            if (data.instPlayerTeam.Count > 0)
                GlobalDataManager.player = data.instPlayerTeam[0];
            GlobalDataManager.IsSingleRush = true;
            GlobalDataManager.SingleRushThing = data.condition;
            GlobalDataManager.RushThingList = data.conditionProp;
            GameUiHandler.instance.AddToGameUi(ResManager.getRes("ui/mopUp2") as GameObject, 0, false);
        }, false, levelId.ToString());
    }

    /// <summary>
    /// 显示或隐藏界面上的特效 (布阵界面盖在上面时隐藏)
    /// </summary>
    public void ShowEffect(bool show)
    {
        // Skips the call when effectGo is unassigned.
        if (effectGo != null)
            effectGo.SetActive(show);
    }
}
