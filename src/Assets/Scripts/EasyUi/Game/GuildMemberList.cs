/*
 * Builds the guild member list. setData copies the worship and reward counters from the first two
 * singleParams into GuildHandler, writes the member count, then creates one GuildMemberItemHandler
 * row per member and shows the worship tally. Rows read those counters while they are built, so
 * the counters must be stored before setList runs. setSubBtnHide lets callers reapply the worship
 * limit to every existing row.
 */
using I10NLibrary;
using UnityEngine;
using System.Collections.Generic;
using Y4;
using I10NLibrary.Extensions;

public class GuildMemberList : ExtendedMonoBehaviour
{
    public UILabel memberNumLabel;
    public UILabel mobaiCount;
    public UIScrollView ScrollView;
    public UIGrid grid;
    public GameObject itemObj;
    public GameObject RuleButton;

    List<InstFactionMember> _memberList;

    public void setData(InstFaction guild, List<InstFactionMember> memberList,List<SingleParam> singleParams)
    {
        _memberList = memberList;
        // singleParams must hold at least two entries whose indexOrder is numeric; otherwise
        // indexing or int.Parse throws.
        GuildHandler.canMobaiCount = int.Parse(singleParams[0].indexOrder);
        GuildHandler.canRewardCount = int.Parse(singleParams[1].indexOrder);
        // The count is shown in green while the guild has room. A full guild shows "n/n" in the
        // base colour.
        if(guild.nowMemberNum!=guild.maxMemberNum)
        {
            memberNumLabel.text = "[EAE0B5]成员数量: [61EA17]" + guild.nowMemberNum + "[-][-]/" + guild.maxMemberNum;
        }
        else
        {
            memberNumLabel.text = "[EAE0B5]成员数量: " + guild.nowMemberNum + "/" + guild.maxMemberNum + "[-]";
        }
        setList();
        setMobaiCount();
        RuleButton.transform.FindChild("Label").GetComponent<UILabel>().text = _("规则说明");
        UIEventListener.Get(RuleButton).onClick = OnRuleClick;
    }
    public void setList()
    {
        // Sorts in place by numeric dutyType, ascending, so duty "1" rows come first and duty "4"
        // rows last. List.Sort is unstable, so rows with the same duty may change order.
        _memberList.Sort((InstFactionMember a, InstFactionMember b) =>
        {
            return int.Parse(a.dutyType).CompareTo(int.Parse(b.dutyType));

        });
        foreach (InstFactionMember member in _memberList)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, itemObj);
            go.SetActive(true);
            // Rows receive GuildHandler.myFaction rather than the guild argument.
            go.GetComponent<GuildMemberItemHandler>().setData(GuildHandler.myFaction,member);
        }
        grid.Reposition();
        ScrollView.ResetPosition();
    }

    public void setMobaiCount()
    {
        // The used count is shown in green while it is below the limit of 2.
        if (GuildHandler.canMobaiCount<2)
        {
            mobaiCount.text = "[EAE0B5]膜拜次数:[61EA17]"+GuildHandler.canMobaiCount+"[-]/2";
        }
        else
        {
            mobaiCount.text = "[EAE0B5]膜拜次数:" + GuildHandler.canMobaiCount + "/2[-]";
        }
    }

    public void setSubBtnHide()
    {
        GuildMemberItemHandler[] guildMemberItemHandlerItems = grid.gameObject.GetComponentsInChildren<GuildMemberItemHandler>();
        foreach (GuildMemberItemHandler item in guildMemberItemHandlerItems)
        {
            item.setBtnHide();
        }
    }
    private void OnRuleClick(GameObject go)
    {
        SoundManager.clickSound();
        RulePanel _ruleHandler = GameUiHandler.instance.AddToGameUi<RulePanel>(ResManager.getRes("MUI/util/rulePanel") as GameObject, 0, false);
        _ruleHandler.SetInfo("1、规则说明test1；\n\n2、规则说明test1；\n\n3、规则说明test1；\n\n4、规则说明test1；");
    }
}
