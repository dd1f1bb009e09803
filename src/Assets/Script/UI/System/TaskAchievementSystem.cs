/*
 * Builds a scrollable grid of daily-task rows or achievement rows and handles reward claims for
 * them. Refresh sends a network request chosen by curType. Its handler merges dictionary rows
 * unlocked at the player's level with the player's instance records into TaskItemVo entries, sorts
 * them by reward state, and starts a coroutine that adds one row prefab per frame. Clicking a
 * row's reward button stores that row and sends a claim request. On success the row is marked
 * claimed and a reward popup opens, and closing the popup calls Refresh again. Awake sets
 * Instance, reads playerLevel once and loads the task tab first.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using I10NLibrary.Extensions;
using Y4;

public class TaskAchievementSystem : ExtendedMonoBehaviour {
    public UIGrid grid;
    public GameObject itemPrefab;
    public UILabel taskLbl;
    public UILabel achieveLbl;

    private UILabel lastBtnLbl;
    private UIScrollView scrollView;
    /// <summary>
    /// Decides which request Refresh sends and which claim path a click takes; each Init coroutine
    /// overwrites it when it starts filling the grid.
    /// </summary>
    private TaskEnum curType;
    /// <summary>
    /// The row whose claim request is in flight; GetTaskRewardHandler reads it when the response
    /// arrives.
    /// </summary>
    private TaskRowItem clickItem;
    /// <summary>
    /// Level cap for the openLevel filters, parsed once in Awake; int.Parse throws if the player's
    /// level string is not an integer.
    /// </summary>
    private int playerLevel;
    [NonSerialized]
    public int CanGet;
    [NonSerialized]
    public Transform fourMealGo;
    //新手指南
    public static TaskAchievementSystem Instance;


    public UILabel task;
    public UILabel achieve;
    public UILabel lb_1;
    public UILabel lb_2;
    public UILabel lb_3;
    public UILabel reware;
    public UILabel go;

    private void Awake() {
        // GetComponentInChildren also checks the object itself first, so the label's own text is
        // set here.
        task.GetComponentInChildren<UILabel>().text = _("任务");
        achieve.GetComponentInChildren<UILabel>().text = _("成就");
        lb_1.GetComponentInChildren<UILabel>().text = _("竞技场之神");
        lb_2.GetComponentInChildren<UILabel>().text = _("战斗等级达到");
        lb_3.GetComponentInChildren<UILabel>().text = _("奖励");
        reware.GetComponentInChildren<UILabel>().text = _("任务进度");
        go.GetComponentInChildren<UILabel>().text = _("前往");

        Instance = this;
        curType = TaskEnum.task;
        playerLevel = int.Parse(GlobalDataManager.player.level);
        // The scroll view must sit on the grid's parent, because both fill coroutines call
        // ResetPosition on it.
        scrollView = grid.transform.parent.GetComponent<UIScrollView>();
        // curType was just set to task, so the first load always requests the task list.
        Refresh();
    }
    /// <summary>
    /// 刷新
    /// </summary>
    public void Refresh() {
        // Reloads whichever tab is current, so a refresh after a claim stays on the same tab.
        if (curType == TaskEnum.achievement) {
            Common.netRequest("22", GetAchievementList_Handler);
        } else {
            Common.netRequest("24", GetTaskList_Handler);
        }
    }
    /// <summary>
    /// 请求每日日常列表.
    /// </summary>
    /// <param name="data"></param>
    private void GetTaskList_Handler(ReponseBody data) {
        // Stops any row-building coroutine first, so two fills never add rows to the grid at once.
        StopAllCoroutines();
        // A flag of 0 is treated as failure and keeps the previous list.
        if (data.flag == 0) {
            return;
        }
        alltask.Clear();
        List<InstPlayerEveryDoActive> instlist = data.instPlayerEveryDoActive;

        #region
        List<DictEveryDoActiveItem> dictlist = DictManager.GetObjcetListByClass<DictEveryDoActiveItem>();
        foreach (DictEveryDoActiveItem dict in dictlist) {
            // Items above the player's level are left out, e.g. openLevel 10 at level 8.
            if (dict.openLevel <= playerLevel) {
                TaskItemVo itemvo = new TaskItemVo();
                itemvo.pid = dict.id;
                itemvo.type = (int)TaskEnum.task;
                itemvo.dictObj = dict;
                // Defaults for items with no instance record: nothing finished and isCanReward
                // "0".
                itemvo.finishTimes = "0";
                itemvo.isCanReward = "0";
                foreach (InstPlayerEveryDoActive ist in instlist) {
                    // The first matching record wins, and its pid replaces the dictionary id, so
                    // the later claim sends the instance pid.
                    if (ist.everyDoActiveItemId == dict.id) {
                        itemvo.pid = ist.pid;
                        itemvo.finishTimes = ist.finishTimes;
                        itemvo.isCanReward = ist.isCanReward;
                        break;
                    }
                }
                alltask.Add(itemvo);
            }
        }
        #endregion
        listSort(alltask);
        StartCoroutine(InitTaskList());
    }
    /// <summary>
    /// 填充数据
    /// </summary>
    /// <returns></returns>
    private IEnumerator InitTaskList() {
        Common.ClearChildren(grid.gameObject);
        // curType is set before rows exist, so clicks during the build take the task path.
        curType = TaskEnum.task;
        SetLabel(taskLbl);

        foreach (TaskItemVo itemvo in alltask) {
            GameObject child = Instantiate(itemPrefab) as GameObject;
            TaskRowItem rowItem = child.GetComponent<TaskRowItem>();
            rowItem.SetRowInfo(itemvo, OnGetRewardClick);
            Common.AddChild(grid.gameObject, child, false);
            grid.Reposition();
            // Adds one row per frame and repositions after each, so a long list does not stall a
            // single frame.
            yield return 0;
        }
        // 新手指南
        for (int i = 0; i < grid.GetChildList().Count; i++) {
            grid.GetChild(i).gameObject.name = i + "item";
        }

        if (fourMealGo != null) {
            // fourMealGo goes to position 0 and the rest shift down from index 1; with cellHeight
            // 100 the others land at -100, -200 and so on.
            if (CanGet.Equals(1)) {
                fourMealGo.localPosition = Vector3.zero;
                List<Transform> trans = grid.GetChildList();
                int index = 1;
                foreach (Transform tran in trans) {
                    if (tran.Equals(fourMealGo)) {
                        continue;
                    }
                    tran.localPosition = new Vector3(0, -grid.cellHeight * index, 0);
                    index++;
                }
            } else if (CanGet.Equals(2)) {
                // The other rows are packed from index 0 and fourMealGo goes after them; with
                // three other rows it lands at -300.
                List<Transform> trans = grid.GetChildList();
                int index = 0;
                foreach (Transform tran in trans) {
                    if (tran.Equals(fourMealGo)) {
                        continue;
                    }
                    tran.localPosition = new Vector3(0, -grid.cellHeight * index, 0);
                    index++;
                }
                
                fourMealGo.localPosition = new Vector3(0, -grid.cellHeight * index, 0);
            }
            fourMealGo = null;
        }

        scrollView.ResetPosition();
    }
    /// <summary>
    /// 请求成就列表.
    /// </summary>
    /// <param name="data"></param>
    private void GetAchievementList_Handler(ReponseBody data) {
        if (data.flag == 0) {
            return;
        }

        StopAllCoroutines();
        allachi.Clear();
        List<InstPlayerTask> instlist = data.instPlayerTask;

        #region
        // Collects the ids of unlocked task types as strings, because item type ids are compared
        // after conversion to string.
        List<string> dictTypeList = new List<string>();
        List<DictTaskType> dictTaskList = DictManager.GetObjcetListByClass<DictTaskType>();
        foreach (DictTaskType dictTask in dictTaskList) {
            if (dictTask.openLevel <= playerLevel) {
                dictTypeList.Add(dictTask.id);
            }
        }

        List<DictTaskItem> dictItemList = new List<DictTaskItem>();
        List<DictTaskItem> DictTaskItemList = DictManager.GetObjcetListByClass<DictTaskItem>();
        foreach (DictTaskItem dictItem in DictTaskItemList) {
            if (dictTypeList.Contains(dictItem.taskItemTypeId.ToString())) {
                dictItemList.Add(dictItem);
            }
        }
        #endregion

        // Walks every type, but only items of unlocked types are in dictItemList, so locked types
        // add no entry.
        foreach (DictTaskType DictType in dictTaskList) {
            TaskItemVo itemvo = new TaskItemVo();
            itemvo.type = (int)TaskEnum.achievement;
            itemvo.finishTimes = "0";
            itemvo.isCanReward = "0";
            itemvo.pid = string.Empty;
            // With no record for this type, the chain is shown at step 1.
            int currentIndex = 1;
            // There is no break, so the last matching record sets pid, reward state and step.
            foreach (InstPlayerTask instTask in instlist) {
                if (instTask.taskTypeId == DictType.id) {
                    itemvo.pid = instTask.pid;
                    itemvo.isCanReward = instTask.isCanReward;
                    currentIndex = int.Parse(instTask.indexOrder);
                }
            }

            foreach (DictTaskItem item in dictItemList) {
                // Picks the dictionary item for this type at the player's current step in the
                // chain.
                if ((item.taskItemTypeId + "") == DictType.id && item.indexOrder == currentIndex) {
                    // Falls back to the dictionary item id when the player has no record for this
                    // type.
                    if (string.IsNullOrEmpty(itemvo.pid)) {
                        itemvo.pid = item.id;
                    }
                    itemvo.dictObj = item;
                    allachi.Add(itemvo);
                }
            }
        }

        listSort(allachi);
        StartCoroutine(InitAchievementList());
    }
    /// <summary>
    /// 填充数据
    /// </summary>
    /// <returns></returns>
    private IEnumerator InitAchievementList() {
        Common.ClearChildren(grid.gameObject);
        curType = TaskEnum.achievement;
        SetLabel(achieveLbl);

        foreach (TaskItemVo item in allachi) {
            GameObject child = Instantiate(itemPrefab) as GameObject;
            TaskRowItem rowItem = child.GetComponent<TaskRowItem>();
            rowItem.SetRowInfo(item, OnGetRewardClick);
            Common.AddChild(grid.gameObject, child, false);
            grid.Reposition();
            yield return 0;
        }
        // 新手指南
        for (int i = 0; i < grid.GetChildList().Count; i++) {
            grid.GetChild(i).gameObject.name = i + "item";
        }

        scrollView.ResetPosition();
    }

    private List<TaskItemVo> alltask = new List<TaskItemVo>();
    private List<TaskItemVo> allachi = new List<TaskItemVo>();

    /// <summary>
    /// Sorts claimable entries ("1") first, entries marked "2" last and all others between. For
    /// example, states "2", "0" and "1" become "1", "0", "2". List.Sort is not stable, so equal
    /// entries may change order.
    /// </summary>
    private void listSort(List<TaskItemVo> list) {
        list.Sort((TaskItemVo left, TaskItemVo right) => {
            if (left.isCanReward == "1") {
                if (right.isCanReward == "1") {
                    return 0;
                }
                return -1;
            } else if (left.isCanReward == "2") {
                if (right.isCanReward == "2") {
                    return 0;
                }
                return 1;
            } else {
                if (right.isCanReward == "1") {
                    return 1;
                } else if (right.isCanReward == "2") {
                    return -1;
                }
                return 0;
            }
        });
    }

    private void SetLabel(UILabel targetLbl) {
        if (lastBtnLbl != targetLbl) {
            lastBtnLbl = targetLbl;
        }
    }

    private static Comparison<TaskItemVo> sr;

    private void OnGetRewardClick(TaskRowItem clickItem) {
        SoundManager.clickSound();
        this.clickItem = clickItem;
        if (curType == TaskEnum.achievement) {
            // The type id sent with an achievement claim is read from the allachi entry that has
            // the clicked row's pid.
            Common.netRequest("23", GetAchievementReward_Handler, true, clickItem.itemvo.pid, "" + (allachi.Find(a => a.pid == clickItem.itemvo.pid).dictObj as DictTaskItem).taskItemTypeId);
        } else if (curType == TaskEnum.task) {
            // The row with id "10" uses its own request code and sends no pid.
            if (clickItem.id.Equals("10")) {
                Common.netRequest("26", GetAchievementReward_Handler);
            } else {
                Common.netRequest("25", GetAchievementReward_Handler, true, clickItem.itemvo.pid);
            }
        }
    }

    private void GetAchievementReward_Handler(ReponseBody data) {
        if (data.flag == 0) {
            return;
        }

        // A claim response with no stored row does nothing.
        if (clickItem != null) {
            GetTaskRewardHandler();
        }
    }
    /// <summary>
    /// 领取奖励.
    /// </summary>
    public void GetTaskRewardHandler() {
        // The row is switched to its claimed state before the popup opens.
        clickItem.goBtnGo.SetActive(false);
        clickItem.gotOverGo.SetActive(true);
        if (clickItem.itemvo.type == (int)TaskEnum.task) {
            // Task rewards are keyed by everyDoActiveItemId; achievement rewards (below) are keyed
            // by taskItemId, both matched with the row's dictionary id.
            ArrayList list = DictManager.findData<DictEveryDoActiveReward>(new string[] { "everyDoActiveItemId" },
               new string[] { (clickItem.itemvo.dictObj as DataObj).id });
            List<DictEveryDoActiveReward> rewal = new List<DictEveryDoActiveReward>();
            foreach (DictEveryDoActiveReward re in list) {
                rewal.Add(re);
            }
            Common.ShowReward().SetInfo(rewal, () =>
            {
                // Closing the popup reloads the current tab so reward states and order update.
                Refresh();
            });
        } else {
            ArrayList list = DictManager.findData<DictTaskReward>(new string[] { "taskItemId" },
               new string[] { (clickItem.itemvo.dictObj as DataObj).id });
            List<DictTaskReward> rewal = new List<DictTaskReward>();
            foreach (DictTaskReward re in list) {
                rewal.Add(re);
            }
            Common.ShowReward().SetInfo(rewal, () =>
            {
                Refresh();
            });
        }
    }

    public void OnTaskBtnClick() {
        // An already-shown tab is ignored; a cached list is redrawn without a request, and the
        // click sound plays only on the request path.
        if (curType == TaskEnum.task) {
            return;
        }
        if (alltask != null && alltask.Count > 0) {
            StartCoroutine(InitTaskList());
        } else {
            SoundManager.clickSound();
            Common.netRequest("24", GetTaskList_Handler);
        }
    }

    public void OnAchievementBtnClick() {
        if (curType == TaskEnum.achievement) {
            return;
        }
        if (allachi != null && allachi.Count > 0) {
            StartCoroutine(InitAchievementList());
        } else {
            SoundManager.clickSound();
            Common.netRequest("22", GetAchievementList_Handler);
        }
    }

    public void OnToggleValueChange(UIToggle to)
    {
        if (to.value)
        {
            // The selected tab's label gets the lighter color; byte values are divided by 255 into
            // Unity's 0–1 range.
            to.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(247 / 255F, 240 / 255F, 240 / 255F);
        }
        else
        {
            to.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(234 / 255F, 224 / 255F, 181 / 255F);
        }
    }
}

/// <summary>
/// One row's data. type holds a cast TaskEnum, and dictObj is a DictEveryDoActiveItem for tasks or
/// a DictTaskItem for achievements.
/// </summary>
public class TaskItemVo {
    public int type;
    public string pid;
    public object dictObj;
    public string finishTimes;
    public string isCanReward;
}
