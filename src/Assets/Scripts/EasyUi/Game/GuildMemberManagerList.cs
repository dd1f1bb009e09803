/*
 * Fills a management grid with one GuildMemberManagerHandler row per member, sorted by numeric
 * duty, and passes the mode string through to each row. changeHZ later redraws the local player's
 * row with the plain-member badge.
 */
using I10NLibrary;
using UnityEngine;
using System.Collections.Generic;
using Y4;

public class GuildMemberManagerList : MonoBehaviour
{
    public UIGrid grid;
    public GameObject itemObj;
    

    List<InstFactionMember> _memberList;

    public void setData(InstFaction guild, List<InstFactionMember> memberList,string type)
    {
        _memberList = memberList;
        // The sort happens in place, so the caller's list is reordered too.
        _memberList.Sort((InstFactionMember a, InstFactionMember b) =>
        {
            return int.Parse(a.dutyType).CompareTo(int.Parse(b.dutyType));

        });
        foreach (InstFactionMember member in _memberList)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, itemObj);
            go.SetActive(true);
            // For a type other than "1" or "2", rows are added but never filled.
            if (type == "2")
            {
                go.GetComponent<GuildMemberManagerHandler>().setData(guild, member,"2");
            } 
            else if(type=="1")
            {
                go.GetComponent<GuildMemberManagerHandler>().setData(guild, member,"1");
            }
        }
    }

    public void changeHZ()
    {
        GuildMemberManagerHandler[] guildMemberManagerHandlerItems = grid.GetComponentsInChildren<GuildMemberManagerHandler>();
        foreach (GuildMemberManagerHandler item in guildMemberManagerHandlerItems)
        {
            // Only the displayed badge changes; _member.dutyType keeps its old value.
            if (item._member.pid==GuildHandler.myMember.pid)
            {
                item.setLevel("4");
            }
        }
    }
}
