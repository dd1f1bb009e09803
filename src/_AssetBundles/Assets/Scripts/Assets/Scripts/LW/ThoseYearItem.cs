/*
 * A two-slot reward card for one entry of an old-years table, laid out with sibling cards in a
 * parent UIGrid. SetInfo must run first: it stores the table entry, resets both slots to
 * unclaimed, marks claimed slots from the server data, fills the reward labels and starts or fixes
 * the countdown. A click on either slot claims it through request "188". On success the returned
 * "id,seconds" string is passed to UpateView on every card in the grid, so each card decides again
 * whether it shows a live countdown, a not-started text or zero time.
 */
using UnityEngine;
using System.Collections;
using Y4;
using I10NLibrary.Extensions;
using System;

public class ThoseYearItem : MonoBehaviour
{
    public UISprite leftBg;
    public UISprite rightBg;

    public UISprite leftGetedBg;
    public UISprite rightGetedBg;

    public UILabel leftStateLb;
    public UILabel rightStateLb;

    public UILabel leftNameLb;
    public UILabel rightNameLb;

    public UILabel awardTimeLb;

    /// <summary>
    /// Set by SetInfo; the click handlers and UpateView read its id, so neither works before
    /// SetInfo has run.
    /// </summary>
    DictOldYears dictOldYear;

    void Start()
    { 
        // Both slots share one handler, which tells them apart by the clicked GameObject.
        UIEventListener.Get(leftBg.gameObject).onClick = GetAwardHand;
        UIEventListener.Get(rightBg.gameObject).onClick = GetAwardHand;
    }


    /// <summary>
    /// Seconds left on this card's countdown, ticked down once a second by TimeOutHandler.
    /// </summary>
    int leftTime;
    /// <summary>
    /// Called once a second through InvokeRepeating and cancels itself when the count reaches zero.
    /// </summary>
    void TimeOutHandler()
    {
        if (leftTime > 0)
        {
            int m;
            int f;
            int s;
            // Hours, minutes and seconds are printed without zero padding, e.g. 3725 gives 1:2:5.
            m = leftTime / 3600;
            f = leftTime % 3600 / 60;
            s = (leftTime % 3600) % 60;
            awardTimeLb.text = m + ":" + f + ":" + s;
            leftTime--;
        }
        else
        {
            awardTimeLb.text = "00:00:00";
            CancelInvoke("TimeOutHandler");
        }
    }

    void GetAwardHand(GameObject obj)
    {
        // The left slot sends claim type "1" and the right slot sends "2", together with this
        // card's table id.
        if (obj == leftBg.gameObject)
            Common.netRequest_s("188", (ReponseBody data) =>
            {
                if (data.flag == 1)
                {
                    if (data.condition.Count > 0)
                    {
                        GameObject award = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/AwardShowView") as GameObject);
                        award.GetComponent<AwardShowView>().SetInfo(data.condition);
                    }
                    leftGetedBg.gameObject.SetActive(true);
                    leftStateLb.text = string.Empty;
                    leftBg.spriteName = "thoseYear3";
                    if (data.singleParam.Count > 0)
                    {
                        // The new "id,seconds" state goes to every card in the grid, this one
                        // included, so all timers update together.
                        UIGrid grid = transform.parent.GetComponent<UIGrid>();
                        for (int i = 0; i < grid.GetChildList().Count; i++)
                        {
                            grid.GetChildList()[i].GetComponent<ThoseYearItem>().UpateView(data.singleParam[0].indexOrder);
                        }
                    }
                }
            }, true, dictOldYear.id, 1 + string.Empty);
        else
            Common.netRequest_s("188", (ReponseBody data) =>
            {
                if (data.flag == 1)
                {
                    if (data.condition.Count > 0)
                    {
                        GameObject award = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/AwardShowView") as GameObject);
                        award.GetComponent<AwardShowView>().SetInfo(data.condition);
                    }
                    rightGetedBg.gameObject.SetActive(true);
                    rightStateLb.text = string.Empty;
                    rightBg.spriteName = "thoseYear3";
                    // Matches the rotation SetInfo gives a right slot that is already claimed.
                    rightBg.transform.localRotation = new Quaternion(0, 0, 0, 0);
                    if (data.singleParam.Count > 0)
                    {
                        UIGrid grid = transform.parent.GetComponent<UIGrid>();
                        for (int i = 0; i < grid.GetChildList().Count; i++)
                        {
                            grid.GetChildList()[i].GetComponent<ThoseYearItem>().UpateView(data.singleParam[0].indexOrder);
                        }
                    }
                }
            }, true, dictOldYear.id, 2 + string.Empty);
    }

    /// <summary>
    /// Expects "id,seconds". If the id equals this card's id, the countdown restarts from those
    /// seconds, e.g. "3,120" on card 3 counts down from 120. A smaller id shows the not-started
    /// text and a larger id shows zero time.
    /// </summary>
    public void UpateView(string str)
    {
        string[] a = str.Split(',');

        if (int.Parse(a[0]) == int.Parse(dictOldYear.id))
        {
            leftTime = int.Parse(a[1]);
            // The old repeating call is cancelled first so that repeated updates do not stack two
            // timers.
            CancelInvoke("TimeOutHandler");
            InvokeRepeating("TimeOutHandler", 0, 1.0f);
        }
        else if (int.Parse(a[0]) < int.Parse(dictOldYear.id))
        {
            awardTimeLb.text = CharConfig.Instance.unStart;
        }
        else
        {
            awardTimeLb.text = "[DA9659]00:00:00";
        }
    }

    public void SetInfo(DictOldYears dict, ReponseBody data)
    {
        dictOldYear = dict;

        // Both slots are reset to unclaimed before the claimed records are applied, so a reused
        // card keeps no earlier state.
        leftGetedBg.gameObject.SetActive(false);
        rightGetedBg.gameObject.SetActive(false);

        leftBg.spriteName = "thoseYear2";
        rightBg.spriteName = "thoseYearItem1";

        leftStateLb.text = "[61EA17]" + CharConfig.Instance.clickGet;
        rightStateLb.text = "[61EA17]" + CharConfig.Instance.clickGet;

        if (data.singleParam.Count > 0)
        {
            string[] a = data.singleParam[0].indexOrder.Split(',');

            if (int.Parse(a[0]) == int.Parse(dict.id))
            {
                leftTime = int.Parse(a[1]);
                InvokeRepeating("TimeOutHandler", 0, 1.0f);
            }
            else if (int.Parse(a[0]) < int.Parse(dict.id))
            {
                awardTimeLb.text = CharConfig.Instance.unStart;
            }
            else
            {
                awardTimeLb.text = "[DA9659]00:00:00";
            }
        }

        // A record marks a slot claimed only when it matches this card's id, its type is "1" for
        // left or "2" for right, and its state is "2".
        for (int i = 0; i < data.instOldYears.Count; i++)
        {
            if (data.instOldYears[i].oldYearsId == dictOldYear.id && data.instOldYears[i].type == 1 + string.Empty && data.instOldYears[i].state == 2 + string.Empty)
            {
                leftGetedBg.gameObject.SetActive(true);
                leftStateLb.text = string.Empty;
                leftBg.spriteName = "thoseYear3";
            }
            else if (data.instOldYears[i].oldYearsId == dictOldYear.id && data.instOldYears[i].type == 2 + string.Empty && data.instOldYears[i].state == 2 + string.Empty)
            {
                rightGetedBg.gameObject.SetActive(true);
                rightStateLb.text = string.Empty;
                rightBg.spriteName = "thoseYear3";
                rightBg.transform.localRotation = new Quaternion(0, 0, 0, 0);
            }
        }

        // Each reward row for this card writes one slot's name label. If several rows share a
        // type, the last one wins.
        ArrayList arrayRewards = DictManager.findData<DictOldYearsReward>(new string[] { "oldYearsId" }, new object[] { dictOldYear.id });
        for (int i = 0; i < arrayRewards.Count; i++)
        {
            DictOldYearsReward r = arrayRewards[i] as DictOldYearsReward;

            
            if (r.type == 1)// 左边
            {
                // Condition type 3 reads its name from the hero table and type 2 from the thing
                // table, both shown as "name x amount". Type 1 shows an amount with a currency
                // word picked by conditionObj 3 or 2; other values leave the label unchanged.
                if (r.conditionTypeId == 3)
                {
                    DictHero d = DictManager.getDataById<DictHero>(r.conditionObj + string.Empty);
                    leftNameLb.text = "[EAE0B5]" + d.name + "x" + r.conditionValue;
                }
                else if (r.conditionTypeId == 2)
                {
                    DictThing d = DictManager.getDataById<DictThing>(r.conditionObj + string.Empty);
                    leftNameLb.text = "[EAE0B5]" + d.name + "x" + r.conditionValue;
                }
                else if (r.conditionTypeId == 1)
                {
                    if (r.conditionObj == 3)
                    {
                        leftNameLb.text = "[EAE0B5]" + r.conditionValue + CharConfig.Instance.zuanshi;
                    }
                    else if (r.conditionObj == 2)
                    {
                        leftNameLb.text = "[EAE0B5]" + r.conditionValue + CharConfig.Instance.coin;
                    }
                }
            }
            else// 右边
            {
                if (r.conditionTypeId == 3)
                {
                    DictHero d = DictManager.getDataById<DictHero>(r.conditionObj + string.Empty);
                    rightNameLb.text = "[EAE0B5]" + d.name + "x" + r.conditionValue;
                }
                else if (r.conditionTypeId == 2)
                {
                    DictThing d = DictManager.getDataById<DictThing>(r.conditionObj + string.Empty);
                    rightNameLb.text = "[EAE0B5]" + d.name + "x" + r.conditionValue;
                }
                else if (r.conditionTypeId == 1)
                {
                    if (r.conditionObj == 3)
                    {
                        rightNameLb.text = "[EAE0B5]" + r.conditionValue + CharConfig.Instance.zuanshi;
                    }
                    else if (r.conditionObj == 2)
                    {
                        rightNameLb.text = "[EAE0B5]" + r.conditionValue + CharConfig.Instance.coin;
                    }
                }
            }
        }
    }
}
