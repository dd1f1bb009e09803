/*
 * Fills the list for reward-type activities. SetInfo shows the description and remaining time,
 * then rebuilds one ActivityRankItem for each total item. Each row gets its instance record and
 * rewards, matched by activity type id and item pid. Rows are then placed by state through Sort.
 * targetList keeps the current rows, so an AutoUpScrollView event can reorder them without
 * building them again.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using I10NLibrary.Extensions;
using System.Collections.Generic;
using Y4;

public class CBActivityRewardPanel : ExtendedMonoBehaviour {

    public UIGrid grid;
    public GameObject itemPrefab;

    public UILabel timeLbl;
    public UILabel descLbl;
    public UIScrollView scrollView;
    /// <summary>
    /// The rows built by the last SetInfo call. It is cleared at the start of each call.
    /// </summary>
    List<ActivityRankItem> targetList = new List<ActivityRankItem>();
    void Start() {
        // Start places five unconfigured prefab copies in the grid. SetInfo clears the grid's
        // children before it builds real rows.
        for (int i = 0; i < 5; i++) {
			Common.Instantiate(grid.gameObject, itemPrefab, false);
        }
        grid.Reposition();
    }

    internal void SetInfo(CBActivityItem curItem, ReponseBody data) {
        targetList.Clear();
        descLbl.text = curItem.activityType.description;
        // Type "0" takes the server's remaining time from singleParam[0]. Other types count hours
        // left until midnight, so at 15:40 the label reads 9 hours.
        if (curItem.activityType.timeShowType == "0") {//时间轴类活动
            if (data.singleParam.Count > 0) {
                timeLbl.text = Common.ProcessRemainTime(data.singleParam[0].indexOrder);
            }
        } else {
            timeLbl.text = string.Format(_("剩余[1ae515]{0}小时[-]"),24 - System.DateTime.Now.Hour);
        }
        // Resets the scroll position before rebuilding so the new list starts at the top.
        scrollView.ResetPosition();
        Common.ClearChildren(grid.gameObject);
        // The pid-25 rank list also passes each row the rank number from singleParam[1], so it
        // expects at least two entries.
        if (int.Parse(curItem.activityType.pid) == 25) {//发会战榜
            var regex = new Regex("[0-9]*");
            int seq = int.Parse(data.singleParam[1].indexOrder);
            foreach (ActivityTotalItem item in data.activityTotalItem) {
                ActivityRankItem t = Common.Instantiate<ActivityRankItem>(grid.gameObject, itemPrefab, true);
                // Find gives null when the item has no instance record. FindAll gives an empty
                // list when there are no rewards.
                t.SetInfo(seq,curItem.activityType, item, data.instActivity.Find((InstActivity a) => {
                    return a.activityTypeId == item.activityTypeId && a.activityItemId == item.pid;
                }), data.activityReward.FindAll((ActivityReward a) => {
                    return a.activityTypeId == item.activityTypeId && a.activityItemId == item.pid;
                }));
                targetList.Add(t);
            }
        } else {
            foreach (ActivityTotalItem item in data.activityTotalItem) {
                ActivityRankItem t = Common.Instantiate<ActivityRankItem>(grid.gameObject, itemPrefab, true);
                t.SetInfo(curItem.activityType, item, data.instActivity.Find((InstActivity a) => {
                    return a.activityTypeId == item.activityTypeId && a.activityItemId == item.pid;
                }), data.activityReward.FindAll(
                    (ActivityReward a) => {
                        return a.activityTypeId == item.activityTypeId && a.activityItemId == item.pid;
                    }));
                targetList.Add(t);
            }
        }
        Sort(targetList);
    }

    /// <summary>
    /// Stacks rows in groups by state in the order "1", "0", "3", "2", continuing k from group to
    /// group. States [2,1,0] put the "1" row at 0, the "0" row at -cellHeight and the "2" row at
    /// -2×cellHeight. Rows with any other state are not moved.
    /// </summary>
    void Sort(List<ActivityRankItem> targetList) {
        int k = 0;
        SetPosition(targetList.FindAll((ActivityRankItem a) => {
            return a.state == "1";
        }), ref k);
        SetPosition(targetList.FindAll((ActivityRankItem a) => {
            return a.state == "0";
        }), ref k);
        SetPosition(targetList.FindAll((ActivityRankItem a) => {
            return a.state == "3";
        }), ref k);
        SetPosition(targetList.FindAll((ActivityRankItem a) => {
            return a.state == "2";
        }), ref k);
    }
    void SetPosition(List<ActivityRankItem> tmpList, ref int k) {
        foreach (ActivityRankItem tmpItem in tmpList) {
            // Sets the position directly as -cellHeight × k, without calling grid.Reposition.
            tmpItem.gameObject.transform.localPosition = new Vector3(0, -grid.cellHeight * k, 0);
            ++k;
        }
    }

    void OnEnable() {
        // Registered only while enabled and removed in OnDisable.
        EventManager.RegisterHandler(EventName.AutoUpScrollView, AutoUpScrollViewHandler);
    }
    void AutoUpScrollViewHandler(CustomEvent e) {
        Sort(targetList);
    }
    void OnDisable() {
        EventManager.UnRegisterHandler(EventName.AutoUpScrollView, AutoUpScrollViewHandler);
    }
}
