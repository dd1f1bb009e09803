/*
 * Fills the consume-diamond panel or the rank panel. SetInfo clears the labels and shows the
 * remaining time. It splits the current activity's description into a count and a description
 * text. It then rebuilds the grid with reward rows or rank rows, depending on curActivity. The
 * activity type comes from DailyActivitySystem.Instance.curActivity, not from the reply.
 */
using UnityEngine;
using I10NLibrary.Extensions;
using Y4;
using System;

public class ConsumeDiamondCtrl : ExtendedMonoBehaviour {
    public UIGrid grid;
    public GameObject itemPrefab;
    public GameObject rankItem;
    public UILabel remainTimeLbl;
    public UILabel consumeCountLbl;
    public UILabel descLbl;

    UIScrollView scrollView;
    void Awake() {
        // The scroll view is taken from the grid's parent. SetInfo depends on it, so Awake must
        // have run first.
        scrollView = grid.transform.parent.GetComponent<UIScrollView>();
    }

    public void SetInfo(ReponseBody data, 
		ActivityType_Enum curActivity) {
        // Clears the labels first so that text from an earlier call does not remain when the reply
        // lacks a field.
        Reset();
        if (data.singleParam.Count > 0) {
            ProcessRemainTime(data.singleParam[0].indexOrder);
        }
        ActivityType type = DailyActivitySystem.Instance.curActivity;
        string consumeDiamondValue = string.Empty;
        //当消费钻石活动刚开始，服务器并没有下发信息，因此type拿到的永远是null
        if (type != null) {
            consumeDiamondValue = type.description;
        }
        // A description such as "1200,Spend diamonds" gives the count "1200" and the description
        // text. An empty description gives no parts, and the labels stay blank after Reset.
        string[] parts = consumeDiamondValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length > 0) {
            //若没有取消费钻石的数目，则要将这个不正确的文本影藏掉，否则只需要较正确的数据
            consumeCountLbl.gameObject.SetActive(!string.IsNullOrEmpty(parts[0]) && 
				parts[0] != "null");
            consumeCountLbl.text = string.Format("{0}", parts[0]);
            // With only one part, the description label is blanked.
            descLbl.text = parts.Length > 1 ? parts[1] : string.Empty;
        }
        scrollView.ResetPosition();
        Common.ClearChildren(grid.gameObject);
        // ConsumeDiamond builds progress rows from itemPrefab. RankActivity builds rank rows from
        // rankItem. Any other value leaves the grid empty.
        if (curActivity == ActivityType_Enum.ConsumeDiamond) {
            foreach (ActivityTotalItem item in data.activityTotalItem) {
                ConsumeDiamondRewardItem t = Common.Instantiate<ConsumeDiamondRewardItem>(grid.gameObject, itemPrefab, true);
                t.SetInfo(type, item, data.instActivity.Find((InstActivity a) => {
                    return a.activityTypeId == item.activityTypeId && a.activityItemId == item.pid;
                }), data.activityReward.FindAll(
                    (ActivityReward a) => {
                        return a.activityTypeId == item.activityTypeId && a.activityItemId == item.pid;
                    }));
            }
        } else if (curActivity == ActivityType_Enum.RankActivity) {
            string typeName = null;
            // Sorts items by the numeric value of value, smallest first, so rows are created in
            // that order. For example, "10" and "5" give 5 first. Every value must parse as an
            // int.
            data.activityTotalItem.Sort((a, b) => {
                return int.Parse(a.value).CompareTo(int.Parse(b.value));
            });
            foreach (ActivityTotalItem item in data.activityTotalItem) {
                ActivityRankItem t = Common.Instantiate<ActivityRankItem>(grid.gameObject, rankItem, true);
                // The target-type name is looked up once, from the first item's typeId, and the
                // same name is used for every row.
                if (string.IsNullOrEmpty(typeName)) {
                    typeName = data.activityCommonTargetType.Find((ActivityCommonTargetType a) => {
                       return a.pid == item.typeId;
                    }).name;
                }
                // The row title is the type name followed by the item name in gold.
                string t1 = string.Format("{0} [ffde00] {1} [-]", typeName, item.name);
                t.SetInfo(t1,type, item, data.instActivity.Find((InstActivity a) => {
                    return a.activityTypeId == item.activityTypeId && a.activityItemId == item.pid;
                }), data.activityReward.FindAll(
                    (ActivityReward a) => {
                        return a.activityTypeId == item.activityTypeId && a.activityItemId == item.pid;
                    }));
            }
        }
        //有排序的，需要reposition
        grid.Reposition();
    }

    /// <summary>
    /// Converts seconds into days and hours and drops minutes. 97200 becomes 1天3小时, and 7200
    /// becomes 2小时.
    /// </summary>
    void ProcessRemainTime(string seconds) {
        int remainSecond = int.Parse(seconds);
        TimeSpan span = new TimeSpan(0, 0, remainSecond);
        string dayHour = string.Empty;
        if (span.Days > 0) {
            dayHour = string.Format(_("{0}天{1}小时"), span.Days, span.Hours);
        } else {
            dayHour = string.Format(_("{0}小时"), span.Hours);
        }
        remainTimeLbl.text = string.Format(_("剩余[1ae515]{0}[-]"), dayHour);
    }

    void Reset() {
        // Clears the three labels so SetInfo starts from blank text.
        remainTimeLbl.text = null;
        consumeCountLbl.text = null;
        descLbl.text = null;
    }
}
