/*
 * Displays one row of a guild join-request list. setData fills the row from an InstFactionRequest
 * and shows how long ago the player acted, measured against a server time string. Agree and Refuse
 * both send request "133" with the requester's pid and "1" or "2". When the server confirms, both
 * buttons are hidden. A successful agree also raises the shared GuildHandler.myFaction member
 * count and reports the new and maximum counts through the callback given to setData.
 */
using I10NLibrary.Extensions;
using System;
using System.Collections.Generic;
using UnityEngine;
using Y4;

public class GuildReqItem : ExtendedMonoBehaviour
{
    public UILabel nameLabel;
    public UILabel level;
    public UISprite vipSp;
    public UILabel ArenaLabel;
    public UILabel DotimeLabel;
    public GameObject RefuseBtn;
    public GameObject AgreeBtn;

    /// <summary>
    /// Called after an accepted request with (current, max) member counts; may be null.
    /// </summary>
    System.Action<string, string> agreeCallbackAction;

    public InstFactionRequest _req { get; set; }

    void Start()
    {
        UIEventListener.Get(AgreeBtn).onClick = AgreeBtn_Onclick;
        UIEventListener.Get(RefuseBtn).onClick = RefuseBtn_Onclick;
    }

    public void setData(InstFaction guild,InstFactionRequest req, List<SingleParam> single, System.Action<string,string> agreeAction = null)
    {
        _req = req;
        agreeCallbackAction = agreeAction;
        nameLabel.text = req.playerName;
        level.text = ColorManager.getStrColor("FFCC66", CharConfig.Instance.level + "  " + req.playerLevel);
        ArenaLabel.text = ColorManager.getStrColor("FFCC66", req.rank);

        string time = string.Empty;
        if (single != null && single.Count != 0)
        {
            // The first single parameter carries the reference time that req.doTime is subtracted
            // from.
            time = single[0].indexOrder;
        }
        var currentTime = System.DateTime.Parse(time);
        var lastLoginTime = System.DateTime.Parse(req.doTime);
        TimeSpan times = currentTime.Subtract(lastLoginTime);
        DotimeLabel.text = ColorManager.getStrColor("DA9659", GetTimeDifference(times));

        // The VIP sprite is shown for every playerVIP value except "1".
        if (req.playerVIP != "1")
        {
            vipSp.enabled = true;
        }
        else { vipSp.enabled = false; }
    }

    /// <summary>
    /// Maps elapsed time to a coarse label. Over one day it buckets up to 3, 5, 7 or 15 days, and
    /// anything longer becomes the one-month label. For 1 to 24 hours it shows whole hours,
    /// truncated, so 3.7 hours gives 3. Under an hour it buckets at 5, 30 and 60 minutes. For
    /// example, 2.5 days falls in the 3-day bucket.
    /// </summary>
    private string GetTimeDifference(TimeSpan timeDiff)
    {
        if (timeDiff.TotalDays > 1)
        {
            if (timeDiff.TotalDays <= 3)
                return "3天前".@_();
            else if (timeDiff.TotalDays <= 5)
                return "5天前".@_();
            else if (timeDiff.TotalDays <= 7)
                return "7天前".@_();
            else if (timeDiff.TotalDays <= 15)
                return "15天前".@_();
            else
                return "1个月前".@_();
        }
        else
        {
            if (timeDiff.TotalHours <= 24 && timeDiff.TotalHours >= 1)
            {
                return string.Format("{0}小时前".@_(), (int)timeDiff.TotalHours);
            }
            if (timeDiff.TotalMinutes <= 5)
                return "刚刚在线".@_();
            else if (timeDiff.TotalMinutes <= 30)
                return "半小时前".@_();
            else if (timeDiff.TotalMinutes <= 60)
                return "1小时前".@_();
            else
                return "--";
        }
    }

    public void AgreeBtn_Onclick(GameObject obj)
    {
        Common.netRequest("133", new System.Action<ReponseBody>(AgreeHandler), true, _req.pid, "1");
    }

    public void AgreeHandler(ReponseBody data)
    {
        if (data.flag == 1 && data.singleParam.Count != 0)
        {
            // indexOrder "1" means the player already joined another guild, so the count is left
            // unchanged. In both branches the buttons are hidden afterwards.
            if (data.singleParam[0].indexOrder == "1")
            {
                MessageBox.Show(null, "该玩家已加入其他公会".@_());
            }
            else
            {
                // nowMemberNum is kept as a string, so it is parsed, incremented and written back.
                // For example, "19" becomes "20".
                GuildHandler.myFaction.nowMemberNum = (int.Parse(GuildHandler.myFaction.nowMemberNum) + 1) + "";
                if (agreeCallbackAction != null)
                {
                    agreeCallbackAction(GuildHandler.myFaction.nowMemberNum, GuildHandler.myFaction.maxMemberNum);
                }
            }
            RefuseBtn.SetActive(false);
            AgreeBtn.SetActive(false);
        }
    }

    public void RefuseBtn_Onclick(GameObject obj)
    {
        Common.netRequest("133", new System.Action<ReponseBody>(jujueHandler), true, _req.pid, "2");
    }

    public void jujueHandler(ReponseBody data)
    {
        if (data.flag == 1)
        {
            RefuseBtn.SetActive(false);
            AgreeBtn.SetActive(false);
        }
    }

}
