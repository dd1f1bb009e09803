/*
 * Fills the guild join-request panel. setData shows the member count and the number of requests,
 * then adds one active GuildReqItem per request under the grid. Each item receives
 * SetMemberNumLabel as its agree callback, so accepting a request refreshes this header. The grid
 * is repositioned and the scroll view reset only after all rows exist. Nothing is drawn when guild
 * is null.
 */
using I10NLibrary.Extensions;
using System.Collections.Generic;
using UnityEngine;
using Y4;

public class GuildReqJoinListHandler : ExtendedMonoBehaviour
{
    public UILabel memberNumLabel;
    public UILabel mobaiCount;
    public UIScrollView ScrollView;
    public UIGrid grid;
    public GameObject itemObj;

    public void setData(InstFaction guild, List<Y4.InstFactionRequest> reqList, List<SingleParam> single)
    {
        if (guild == null) return;
        SetMemberNumLabel(guild.nowMemberNum, guild.maxMemberNum);
        mobaiCount.text = "[EAE0B5]申请入会玩家: [-][FFDE00]".@_() + reqList.Count + "[-]";
        foreach (Y4.InstFactionRequest req in reqList)
        {
            GameObject tt = NGUITools.AddChild(grid.gameObject, itemObj);
            tt.SetActive(true);
            tt.GetComponent<GuildReqItem>().setData(guild, req, single, SetMemberNumLabel);
        }
        grid.Reposition();
        ScrollView.ResetPosition();
    }

    public void SetMemberNumLabel(string nowNum, string maxNum)
    {
        // Counts are compared as strings. A guild that is not full gets the green-coloured current
        // count, while a full guild is shown without that colour.
        if (nowNum != maxNum)
        {
            memberNumLabel.text = string.Format("[EAE0B5]当前公会玩家:[{0}] {1}[-]/{2}[-]".@_(), "61EA17", nowNum, maxNum);
        }
        else
        {
            memberNumLabel.text = string.Format("[EAE0B5]当前公会玩家 :{0}/{1}[-]".@_(), nowNum, maxNum);
        }
    }
}
