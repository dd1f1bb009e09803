/*
 * Fills one row of the task and achievement list from a TaskItemVo, taking daily-activity or
 * achievement dictionary data depending on the item's type. SetRowInfo must run first, because it
 * sets canGetReward, functionId, id, finishedTimes and the click callback that OnGoBtnClick and
 * TimerLister read later. For daily item "10" it builds the meal-time stamina row from the current
 * hour: it either arms or greys the button and starts a once-a-minute TimerLister that re-enables
 * a greyed button when a claim window opens. The network and function callbacks ask
 * TaskAchievementSystem to refresh after success.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using I10NLibrary.Extensions;
using Y4;

public class TaskRowItem : ExtendedMonoBehaviour {
    public UILabel nameLbl;
    public UILabel explainLbl;
    public UILabel countLbl;
    public UILabel goBtnLbl;
    public UISprite goBtnSprite;
    public GameObject goBtnGo;
    public GameObject gotOverGo;
    /// <summary>
    /// Reward slots are filled in order from the matching reward dictionary rows, and unused slots
    /// are hidden, so the row count must not exceed the slot count.
    /// </summary>
    public List<RewardItem> goodsList;
    [NonSerialized]
    public int functionId;
    public UILabel getreve;
    /// <summary>
    /// Set at the end of SetRowInfo and invoked with this row when the button is clicked while a
    /// reward is claimable.
    /// </summary>
    private Action<TaskRowItem> OnItemClick;
    /// <summary>
    /// True when isCanReward is "1"; the stamina row also sets it when claiming is allowed and the
    /// current hour is inside a meal window.
    /// </summary>
    private bool canGetReward;
    [NonSerialized]
    public TaskItemVo itemvo;
    [NonSerialized]
    public string id;
    private bool isTask;
    /// <summary>
    /// Comes from itemvo.finishTimes, but row "10" replaces it with playerProp.physicalPush;
    /// TimerLister compares it against the meal index.
    /// </summary>
    private int finishedTimes;

    public void SetRowInfo(TaskItemVo itemvo, Action<TaskRowItem> OnGetReward) {
        getreve.text = _("已领取");
        this.itemvo = itemvo;
        isTask = itemvo.type == (int)TaskEnum.task;
        // 0未完成，1可领取，2已领取
        canGetReward = itemvo.isCanReward == "1";
        bool isCanPush = false;
        #region 可领取
        // The effect is attached under the button's child sprite, and its scale is set after
        // attaching.
        if (canGetReward) {
            GameObject particleGo = Instantiate(ResManager.getRes("eff/Efc_UI_renwu_jiangli_anniu")) as GameObject;
            Common.AddChild(goBtnGo.transform.FindChild("Sprite").gameObject, particleGo, true);
            particleGo.transform.localScale = new Vector3(384, 384, 384);
            particleGo.AddComponent<UIParticleDepth>();
        }
        #endregion

        if (isTask) {
            #region 每日
            DictEveryDoActiveItem ins = itemvo.dictObj as DictEveryDoActiveItem;
            id = ins.id;
            DictEveryDoActiveContext dict = null;
            // Only the first matching context row is used, as the target count; when there is
            // none, countLbl keeps its prefab text.
            ArrayList list = DictManager.findData<DictEveryDoActiveContext>(new string[] { "everyDoActiveItemId" }, new string[] { ins.id });
            if (list != null && list.Count > 0) {
                dict = list[0] as DictEveryDoActiveContext;
            }

            functionId = ins.functionId;
            nameLbl.text = ins.name;
            explainLbl.text = ins.description;
            finishedTimes = int.Parse(itemvo.finishTimes);
            // Claimed hides the button, claimable switches it to the claim look, and functions 35
            // and 34 get the buy label; any other state keeps the prefab label.
            if (itemvo.isCanReward == "2") {
                goBtnGo.SetActive(false);
                gotOverGo.SetActive(true);
                gotOverGo.GetComponent<UILabel>().text = _("已领取");
            } else if (itemvo.isCanReward == "1") {
                goBtnLbl.text = _("领取");
                goBtnSprite.gameObject.SetActive(true);
                goBtnSprite.transform.parent.GetComponent<UIButton>().tweenTarget = goBtnSprite.gameObject;
            } else if (functionId == 35
                 || functionId == 34) {
                goBtnLbl.text = _("购买");
            }
            list = DictManager.findData<DictEveryDoActiveReward>(new string[] { "everyDoActiveItemId" }, new string[] { id });
            int i = 0;
            // For example, 2 reward rows and 4 slots fill slots 0 and 1 and hide slots 2 and 3.
            foreach (DictEveryDoActiveReward re in list) {
                goodsList[i].SetInfo(re.conditionTypeId + "", re.conditionObj + "", re.conditionValue + "", true);
                i++;
            }
            for (int j = i; j < goodsList.Count; j++) {
                goodsList[j].gameObject.SetActive(false);
            }

            // This block replaces the button setup above with the claim label, whatever
            // isCanReward said.
            if (id.Equals("10")) {//领取体力
                finishedTimes = int.Parse(GlobalDataManager.playerProp.physicalPush);
                isCanPush = GlobalDataManager.playerProp.canGetPhysicalPush.Equals("1");
                // 可以领取体力
                goBtnLbl.text = _("领取");
                goBtnSprite.gameObject.SetActive(true);
                goBtnSprite.transform.parent.GetComponent<UIButton>().tweenTarget = goBtnSprite.gameObject;
                // Labels cover the whole day. For example, hour 13 gives the lunch suffix, and
                // hours 0 to 7 and hour 23 give breakfast.
                int hour = DateTime.Now.Hour;
                if ((hour >= 0 && hour < 8) || (hour >= 23)) {
                    nameLbl.text = nameLbl.text + _("-早餐");
                    explainLbl.text = _("每天6点-8点领取体力");
                } else if (hour >= 8 && hour < 14) {
                    nameLbl.text = nameLbl.text + _("-午餐");
                    explainLbl.text = _("每天12点-14点领取体力");
                } else if (hour >= 14 && hour < 20) {
                    nameLbl.text = nameLbl.text + _("-晚餐");
                    explainLbl.text = _("每天18点-20点领取体力");
                } else if (hour >= 20 && hour < 23) {
                    nameLbl.text = nameLbl.text + _("-夜宵");
                    explainLbl.text = _("每天21点-23点领取体力");
                }

                if (isCanPush) {
                    // Claim windows are 6-8, 12-14, 18-20 and 21-23, end hour excluded. For
                    // example, hour 7 with claiming allowed adds the effect and records CanGet 1
                    // on this row.
                    if ((hour >= 6 && hour < 8) || (hour >= 12 && hour < 14) || (hour >= 18 && hour < 20) || (hour >= 21 && hour < 23)) {
                        GameObject particleGo = Instantiate(ResManager.getRes("eff/Efc_UI_renwu_jiangli_anniu")) as GameObject;
                        particleGo.AddComponent<UIParticleDepth>();
                        Common.AddChild(goBtnGo.GetComponentInChildren<UISprite>().gameObject, particleGo, true);
                        particleGo.transform.localScale = new Vector3(384, 384, 384);
                        TaskAchievementSystem.Instance.CanGet = 1;
                        TaskAchievementSystem.Instance.fourMealGo = transform;
                        canGetReward = true;
                    } else {
                        goBtnLbl.color = new Color(120 / 255f, 120 / 255f, 120 / 255f);
                        goBtnSprite.spriteName = "mainBlackBtn1";
                        goBtnGo.GetComponent<UIButton>().isEnabled = false;
                    }
                } else {
                    // With claiming not allowed but inside a window, the row shows as claimed and
                    // CanGet becomes 2.
                    if ((hour >= 6 && hour < 8) || (hour >= 12 && hour < 14) || (hour >= 18 && hour < 20) || (hour >= 21 && hour < 23)) {
                        goBtnGo.SetActive(false);
                        gotOverGo.SetActive(true);
                        gotOverGo.GetComponent<UILabel>().text = _("已领取");
                        TaskAchievementSystem.Instance.CanGet = 2;
                        TaskAchievementSystem.Instance.fourMealGo = transform;
                    } else {
                        goBtnLbl.color = new Color(120 / 255f, 120 / 255f, 120 / 255f);
                        goBtnSprite.spriteName = "mainBlackBtn1";
                        goBtnGo.GetComponent<UIButton>().isEnabled = false;
                    }

                }
                // 循环监听.
                InvokeRepeating("TimerLister", 0, 60);
            }

            if (dict != null) {
                // The [rrggbb]...[-] NGUI markup colours the count green when finished equals the
                // target and red otherwise.
                if (finishedTimes == dict.finishTimes) {
                    countLbl.text = "[61ea17]" + finishedTimes + "/" + dict.finishTimes + "[-]";
                } else {
                    countLbl.text = "[ea1717]" + finishedTimes + "/" + dict.finishTimes + "[-]";
                }
            }
            #endregion
        } else {
            // Achievements show no progress count, so the whole count group is hidden.
            countLbl.transform.parent.gameObject.SetActive(false);

            #region 成就
            DictTaskItem ins = itemvo.dictObj as DictTaskItem;
            id = ins.id;
            nameLbl.text = ins.name;
            explainLbl.text = ins.description;
            int taskTypeId = ins.taskItemTypeId;
            // Achievements take functionId from their task type entry rather than from the item
            // itself.
            DictTaskType DictTaskType = DictManager.getDataById<DictTaskType>(taskTypeId.ToString());
            functionId = DictTaskType.functionId;
            if (itemvo.isCanReward == "2") {
                goBtnGo.SetActive(false);
                gotOverGo.SetActive(true);
                gotOverGo.GetComponent<UILabel>().text = _("已领取");
            } else if (canGetReward) {
                goBtnLbl.text = _("领取");
                goBtnSprite.gameObject.SetActive(true);
                goBtnSprite.transform.parent.GetComponent<UIButton>().tweenTarget = goBtnSprite.gameObject;
            }
            ArrayList list = DictManager.findData<DictTaskReward>(new string[] { "taskItemId" }, new string[] { id });
            int i = 0;
            foreach (DictTaskReward re in list) {
                goodsList[i].SetInfo(re.conditionTypeId + "", re.conditionObj + "", re.conditionValue + "", true);
                i++;
            }
            for (int j = i; j < goodsList.Count; j++) {
                goodsList[j].gameObject.SetActive(false);
            }
            #endregion
        }
        OnItemClick = OnGetReward;
    }

    /// <summary>
    /// A claimable reward takes priority, then the fixed function ids are checked, and any other id
    /// simply opens its function.
    /// </summary>
    public void OnGoBtnClick() {
        #region 新手指引
        // The active guide step is advanced before the click is handled.
        if (GuideHandler.guideObj != null) {
            GuideHandler.guideObj.GetComponent<GuideHandler>().ButtonClick(null);
        }
        #endregion
        SoundManager.clickSound();
        if (canGetReward) {
            OnItemClick(this);
        } else if (functionId == 35) {
            FunctionManager.open(35, AddPhysicalResult);
        } else if (functionId == 34) {
            FunctionManager.open(34, BuyCoin_Handler);
        } else if (functionId == 42) {
            // 领取4次体力.
            Common.netRequest("26", ReveivePhysics_Handler, false);
        } else if (functionId == 27) {
            // With no recorded first login time the click does nothing.
            if (!string.IsNullOrEmpty(GlobalDataManager.player.firstLoginTime)) {
                DateTime firstLoginTime = DateTime.Parse(GlobalDataManager.player.firstLoginTime);
                DateTime time = DateTime.Now;
                // The threshold is 24 minus the login hour. For example, a login at 20:30 gives 4
                // hours, so the function opens from 00:30 the next day.
                if ((time - firstLoginTime).TotalHours > 24 - firstLoginTime.Hour) {
                    FunctionManager.open(functionId);
                } else {
                    MessageBox.ShowSingle(_("第二天开启"));
                }
            }
        } else {
            FunctionManager.open(functionId);
        }
    }

    #region 查找.根据不同
    /// <summary>
    /// A flag of 0 is ignored, and any other flag refreshes the task list.
    /// </summary>
    private static void ReveivePhysics_Handler(ReponseBody data) {
        if (data.flag == 0) {
            return;
        }
        TaskAchievementSystem.Instance.Refresh();
    }

    /// <summary>
    /// Only flag 1 counts as success here, unlike ReveivePhysics_Handler, which refreshes on any
    /// nonzero flag.
    /// </summary>
    private void BuyCoin_Handler(object data) {
        if ((data as ReponseBody).flag == 1) {
            TaskAchievementSystem.Instance.Refresh();
        }
    }

    private void AddPhysicalResult(object data) {
        if ((data as ReponseBody).flag == 1) {
            TaskAchievementSystem.Instance.Refresh();
        }
    }
    #endregion

    private void TimerLister() {
        // Polling ends when the row is showing as claimed (button hidden) or the button is already
        // enabled.
        if (!goBtnGo.activeSelf || goBtnGo.GetComponent<UIButton>().isEnabled) {
            CancelInvoke("TimerLister");
            return;
        }
        int hour = DateTime.Now.Hour;
        // The window's meal index must still be open. For example, finishedTimes 1 at hour 12
        // passes (1 < 2), but finishedTimes 2 at hour 13 keeps the button grey.
        if (((finishedTimes < 1) && (hour >= 6 && hour < 8)) ||
            ((finishedTimes < 2) && (hour >= 12 && hour < 14)) ||
            ((finishedTimes < 3) && (hour >= 18 && hour < 20)) ||
            ((finishedTimes < 4) && (hour >= 21 && hour < 23))) {
            goBtnLbl.color = new Color(1, 1, 1);
            goBtnSprite.spriteName = "mainYellowBtn1";
            goBtnGo.GetComponent<UIButton>().isEnabled = true;
        }
    }
}
