/*
 * Fills one sweep-result row with reward slots taken from a sweep's conditions. SetInfo sets the
 * optional title, then takes one of two paths. For a single sweep with no conditions given, it
 * hands the global single-sweep conditions straight to SetItems. Otherwise it first places the
 * rush-bonus experience entries and passes the next free experience index on, so both sources
 * share one running pair of slot counters. SetItems fills experience slots (index j) and goods
 * slots (index i) from the prefab's preset lists, then destroys the slots left unused.
 */
using UnityEngine;
using System.Collections.Generic;

public class EachMopUpOverRerawds : MonoBehaviour
{
    public UILabel title;
    public List<RewardItem> rewardExpList;
    public List<RewardItem> rewardGoodList;

    static Dictionary<string, int> rr;
    static Dictionary<string, int> rs;

    public void SetInfo(Y4.ConditionProp rewardThing,string titleName = null)
    {
        if (!string.IsNullOrEmpty(titleName) && title != null)
        {
            title.text = titleName;
        }
        // i counts used goods slots and j counts used experience slots; both are passed by value,
        // so SetItems starts where this loop stopped.
        var i = 0;
        var j = 0;
        //处理每次扫荡的奖励
        //主要是扫荡活动的处理
        if (rewardThing == null && GlobalDataManager.IsSingleRush)
        {
            SetItems(GlobalDataManager.SingleRushThing, i, j);
        }
        else
        {
            foreach (var item in rewardThing.conditionRush)
            {
                switch (item.conditionTypeId)
                {
                    // Only type "1" entries from conditionRush are placed; entries of other types
                    // in conditionRush are not shown.
                    case "1":
                        rewardExpList[j].gameObject.SetActive(true);
                        rewardExpList[j].SetInfo(item.conditionTypeId + string.Empty, item.conditionObj + string.Empty, item.conditionValue + string.Empty,true);
                        j++;
                        break;
                }
            }
            //处理每次推荐扫荡的奖励
            SetItems(rewardThing.condition, i, j);
        }
        
    }
    //处理条件
    void SetItems(List<Y4.Condition> conditions, int i , int j)
    {
        foreach (var item in conditions)
        {
            switch (item.conditionTypeId)
            {
                case "1":
                    if (j > rewardExpList.Count - 1) break;
                    rewardExpList[j].gameObject.SetActive(true);
                    rewardExpList[j].SetInfo(item.conditionTypeId, item.conditionObj, item.conditionValue, false);
                    j++;
                    break;
                case "2":
                    rewardGoodList[i].gameObject.SetActive(true);
                    rewardGoodList[i].SetInfo(item.conditionTypeId, item.conditionObj, item.conditionValue, false);
                    i++;
                    break;
                // A type "5" entry holds a reward id: every DictRewardItem row with that rewardId
                // takes its own goods slot, so one entry can fill several.
                case "5":
                    var temp = DictManager.findData<DictRewardItem>(new string[] { "rewardId" }, new object[] { item.conditionObj });
                    foreach (DictRewardItem item2 in temp)
                    {
                        rewardGoodList[i].gameObject.SetActive(true);
                        rewardGoodList[i].SetInfo(item2.conditionTypeId + string.Empty, item2.conditionObj + string.Empty, item2.conditionValue + string.Empty, false);
                        i++;
                    }
                    break;
            }
        }
        // Example: one rush entry, then types 1 and 2 and a type 5 that expands to two rows, leave
        // j=2 and i=3, so experience slots from 2 on and goods slots from 3 on are destroyed; the
        // list entries themselves stay in place.
        for (int k = j; k < rewardExpList.Count; k++)
        {
            Destroy(rewardExpList[k].gameObject);
        }
        for (int k = i; k < rewardGoodList.Count; k++)
        {
            Destroy(rewardGoodList[k].gameObject);
        }
    }
    public void OnCloseClick()
    {
        SoundManager.clickSound();
        Destroy(gameObject);
    }
}
