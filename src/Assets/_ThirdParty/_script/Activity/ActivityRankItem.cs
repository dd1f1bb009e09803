/*
 * A row in an activity reward list that shows a title, fills reward slots, and chooses a button or
 * status label from the server state string: "0" not met, "1" claimable, "2" claimed. The
 * overloads of SetInfo differ in how they present state "0": as plain not-met text, as a shortcut
 * button to another function chosen by the activity pid, or as ended or disabled according to a
 * day index. A click claims through request "125" when functionId is 0 and otherwise opens
 * functionId. While the row is enabled, purchase events advance the progress count and can switch
 * the button to claiming.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Y4;
using I10NLibrary.Extensions;

public class ActivityRankItem : ExtendedMonoBehaviour
{
    public UILabel nameLbl;
    public GameObject btnGo;
    public UILabel tipLbl;              //已完成
    public UILabel numLbl;              //完成总数
    public List<RewardItem> itemList;

    private ActivityType activityType;

    private ActivityTotalItem activityTotalItem;

    /// <summary>
    /// Zero means the button claims the reward by request, and any other value is a function opened
    /// on click. Only the pid mapping in SetState sets it, and the purchase handler resets it to 0
    /// once the target is reached.
    /// </summary>
    private int functionId;

    /// <summary>
    /// curNum and tarNum hold the parsed progress and target, so purchase events can update the
    /// counter without a new request.
    /// </summary>
    private int curNum;

    private int tarNum;

    /// <summary>
    /// Mirrors the server state, plus "3" for an ended day row. The purchase handler acts only
    /// while it is "0".
    /// </summary>
    [NonSerialized]
    public string state;

    void Start()
    {

    }

    public void SetInfo(string seqName, ActivityType activityType, ActivityTotalItem item, InstActivity instActivity, List<ActivityReward> rewards)
    {
        nameLbl.text = seqName;
        SetReward(activityType, item, instActivity, rewards);
        SetState(instActivity);
    }

    public void OnGetRewardClick()
    {
        SoundManager.clickSound();
        if (functionId == 0)
        {
            Common.netRequest("125", GetReward_Handler, true, activityType.pid, activityTotalItem.pid);
        }
        else
        {
            // Only targets 34 and 35 leave the activity panel open; every other target closes it
            // before opening.
            if (functionId != 34 && functionId != 35)
            {
                EventManager.SendEvent(new CloseCBActivityPanelEvent());
            }
            FunctionManager.open(functionId);
        }
    }

    void GetReward_Handler(ReponseBody data)
    {
        // The row is marked claimed at once, but the button and label change only in the callback
        // that the reward popup runs.
        state = "2";
        var show = Common.ShowReward();

        show.SetInfo(data.condition, () =>
        {
            btnGo.SetActive(false);
            tipLbl.gameObject.SetActive(true);
            tipLbl.text = _("[19e315]已领取[-]");
            EventManager.SendEvent(new RedPointEvent());
            EventManager.SendEvent(new AutoUpScrollViewEvent());
        });
    }

    internal void SetInfo(ActivityType activityType, ActivityTotalItem item, InstActivity instActivity, List<ActivityReward> rewards)
    {
        nameLbl.text = item.name;
        SetReward(activityType, item, instActivity, rewards);
        SetState(activityType, item, instActivity);
    }

    internal void SetInfo(int todayIndex, ActivityType activityType, ActivityTotalItem item, InstActivity instActivity, List<ActivityReward> rewards)
    {
        nameLbl.text = item.name;

        state = instActivity == null ? "0" : instActivity.state;
        
       
        // Day-indexed rows: a not-met row whose dayIndex is before todayIndex is shown as ended
        // and its state becomes "3". Otherwise the claim button shows but is disabled. For
        // example, with todayIndex 3, days 1 and 2 read ended and day 4 is disabled.
        if (state == "0")
        {
            int index = int.Parse(item.dayIndex);
            if (index < todayIndex)
            {
                btnGo.SetActive(false);
                tipLbl.gameObject.SetActive(true);
                tipLbl.text = _("[ed1414]已结束[-]");
                this.state = "3";
            }
            else
            {
                btnGo.GetComponent<UIButton>().isEnabled = false;
                btnGo.GetComponentInChildren<UILabel>().text = _("领取");
            }
        }
        else if (state == "1")
        {
            btnGo.SetActive(true);
            btnGo.GetComponentInChildren<UILabel>().text = _("领取");
            tipLbl.gameObject.SetActive(false);
        }
        else if (state == "2")
        {
            btnGo.SetActive(false);
            tipLbl.gameObject.SetActive(true);
            tipLbl.text = _("[19e315]已领取[-]");
        }


        SetReward(activityType, item, instActivity, rewards);
    }

    /// <summary>
    /// Fills the reward slots in order and destroys the unused ones, so the rewards must not
    /// outnumber itemList or the indexing throws.
    /// </summary>
    private void SetReward(ActivityType activityType, ActivityTotalItem item, InstActivity instActivity, List<ActivityReward> rewards)
    {
        this.activityType = activityType;
        activityTotalItem = item;

        int count = 0;

        foreach (var v in rewards)
        {
            itemList[count].SetInfo(v);
            count++;
        }

        for (int i = count; i < itemList.Count; i++)
        {
            UnityEngine.Object.Destroy(itemList[i].gameObject);
        }
    }

    private void SetState(ActivityType activityType, ActivityTotalItem item, InstActivity instActivity)
    {
        // The counter label is optional. When it is present, finishNum/value shows green if the
        // two strings are equal and red over yellow otherwise. For example, 3/5 shows red and
        // yellow, and 5/5 shows green. Both values must parse as integers.
        if (numLbl != null)
        {
            var v = instActivity == null ? "0" : instActivity.finishNum;
            curNum = int.Parse(v);
            tarNum = int.Parse(item.value);
            if (v == item.value)
            {
                numLbl.text = string.Format("[61ea18]{0}/{1}[-]", v, item.value);
            }
            else
            {
                numLbl.text = string.Format("[ec0b0b]{0}[-][ffde00]/{1}[-]", v, item.value);
            }
        }
        
        state = instActivity == null ? "0" : instActivity.state;
        // For a not-met row, the pid decides the button. Several pids get a shortcut function id
        // with a recharge, go or buy label. Pid 37 gets a disabled claim button. Any other pid
        // hides the button and shows the not-met text.
        if (state == "0")
        {
            if (activityType.pid == "26")
            {
                functionId = 33;
                btnGo.GetComponentInChildren<UILabel>().text = _("充值");
            }
            else if (activityType.pid == "27")
            {
                functionId = 3;
                btnGo.GetComponentInChildren<UILabel>().text = _("前往");
            }
            else if (activityType.pid == "28")
            {
                functionId = 1;
                btnGo.GetComponentInChildren<UILabel>().text = _("前往");
            }
            else if (activityType.pid == "33" || activityType.pid == "35")
            {
                functionId = 23;
                btnGo.GetComponentInChildren<UILabel>().text = _("前往");
            }
            else if (activityType.pid == "24" || activityType.pid == "36")
            {
                functionId = 34;
                btnGo.GetComponentInChildren<UILabel>().text = _("购买");
            }
            else if (activityType.pid == "32" || activityType.pid == "34")
            {
                functionId = 35;
                btnGo.GetComponentInChildren<UILabel>().text = _("购买");
            }
            else if (activityType.pid == "37")
            {
                btnGo.GetComponent<UIButton>().isEnabled = false;
                btnGo.GetComponentInChildren<UILabel>().text = _("领取");
            }
            else
            {
                btnGo.SetActive(false);
                tipLbl.gameObject.SetActive(true);
                tipLbl.text = _("[d7965c]未达成[-]");
            }

        }
        else if (state == "1")
        {
            btnGo.SetActive(true);
            btnGo.GetComponentInChildren<UILabel>().text = _("领取");
            tipLbl.gameObject.SetActive(false);
        }
        else if (state == "2")
        {
            btnGo.SetActive(false);
            tipLbl.gameObject.SetActive(true);
            tipLbl.text = _("[19e315]已领取[-]");
        }
    }

    private void SetState(InstActivity instActivity)
    {
        state = instActivity == null ? "0" : instActivity.state;
        if (state == "0")
        {
            btnGo.SetActive(false);
            tipLbl.gameObject.SetActive(true);
            tipLbl.text = _("[d7965c]未达成[-]");
        }
        else if (state == "1")
        {
            btnGo.SetActive(true);
            btnGo.GetComponentInChildren<UILabel>().text = _("领取");
            tipLbl.gameObject.SetActive(false);
        }
        else if (state == "2")
        {
            btnGo.SetActive(false);
            tipLbl.gameObject.SetActive(true);
            tipLbl.text = _("[19e315]已领取[-]");
        }
    }

    /// <summary>
    /// The handler is registered only while the row is active, and OnDisable removes it.
    /// </summary>
    void OnEnable()
    {
        EventManager.RegisterHandler(EventName.BuyGoldOrPhysic, BuyGoldOrPhysicHandler);
    }

    /// <summary>
    /// Runs only for not-met rows. Each event adds one to curNum, up to tarNum. Reaching the target
    /// turns the counter green and sets functionId to 0, so the next click claims instead of
    /// opening a function. For example, 4/5 becomes 5/5 and the button reads claim.
    /// </summary>
    void BuyGoldOrPhysicHandler(CustomEvent e)
    {
        if (this.state != "0")
        {
            return;
        }

        if (curNum < tarNum)
        {
            curNum++;
        }

        if(curNum == tarNum)
        {
            numLbl.text = string.Format("[61ea18]{0}/{1}[-]", curNum, tarNum);
            functionId = 0;
            btnGo.GetComponentInChildren<UILabel>().text = _("领取");
        }
        else
        {
            numLbl.text = string.Format("[ec0b0b]{0}[-][ffde00]/{1}[-]", curNum, tarNum);
        }
    }

    void OnDisable()
    {
        EventManager.UnRegisterHandler(EventName.BuyGoldOrPhysic, BuyGoldOrPhysicHandler);
    }
}
