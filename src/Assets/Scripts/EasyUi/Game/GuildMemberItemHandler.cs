/*
 * Renders one row of the guild member list and drives its single action button. setData stores the
 * member and fills the duty badge, name, contribution, level and VIP icon. It then calls setBtn to
 * pick the action and setBtnHide to apply the daily worship limit, both of which read the shared
 * counters in GuildHandler. The local player's own row offers a reward claim sent as request
 * "144", and other members' rows offer worship through a popup panel.
 */
using I10NLibrary;
using UnityEngine;

using Y4;
using I10NLibrary.Extensions;
public class GuildMemberItemHandler: ExtendedMonoBehaviour
{
    public UILabel nameLabel;
    public UILabel level;
    public UISprite vipSp;
    public GameObject zhiwu;
    public UILabel gongxian;
    public UILabel ptLabel;
   
    public GameObject itemBtn;


    InstFactionMember _member;
  public  void setData(InstFaction guild,InstFactionMember member)
    {
        _member = member;
       setLevel(member.dutyType);
        nameLabel.text = member.playerName;
        gongxian.text = "[EAE0B5]累计贡献 " + member.totalContributeValue;
        level.text = "[FFDE00]" + member.playerLevel + "级";
        // The VIP icon is shown for any playerVIP value other than "1".
        if (member.playerVIP!="1") {

            vipSp.enabled = true;
        } else {
            vipSp.enabled = false;
        }
        setBtn();
        setBtnHide();
    }
    public void setLevel(string dutyType)
    {
        // Duty "4" shows the plain-member text. Any other duty hides that text and shows a badge
        // sprite named "level" plus the duty, so "2" gives "level2".
        if (dutyType == "4")
        {
            zhiwu.SetActive(false);
            ptLabel.text = _("普通成员");
        }
        else
        {
            ptLabel.enabled = false;
            zhiwu.GetComponentInChildren<UISprite>().spriteName = "level" + dutyType;
            zhiwu.GetComponentInChildren<UISprite>().MakePixelPerfect();
        }
    }
    public void setBtnHide() {
       // Two worships is the limit. Once canMobaiCount reaches 2, the buttons on other members'
       // rows are hidden, while the local player's own row keeps its reward button.
       if(GuildHandler.canMobaiCount>=2 && _member.pid!=GuildHandler.myMember.pid)
       {
           itemBtn.SetActive(false);
       }
    }
    void setBtn() {
        if(_member.pid==GuildHandler.myMember.pid)
        {
            if (GuildHandler.canRewardCount>0)
            {
                itemBtn.GetComponentInChildren<UILabel>().text = "领取";
                itemBtn.GetComponentInChildren<UISprite>().spriteName = "mainDarkBtn2";
                UIEventListener.Get(itemBtn).onClick = GetGold;
            }
            else
            {
                itemBtn.SetActive(false);
            }
        }
        else
        {
            itemBtn.GetComponentInChildren<UILabel>().text = _("膜拜");

            UIEventListener.Get(itemBtn).onClick = mobai;
        }
        
    }

    void GetGold(GameObject o)
    {
        Common.netRequest("144", rewardHandler, true);
    }
    /// <summary>
    /// Only a response with flag 1 counts. The message shows 3000 gold per pending reward, so a
    /// canRewardCount of 2 announces 6000. The counter is then zeroed, so a second success shows no
    /// message.
    /// </summary>
    void rewardHandler(ReponseBody data)
    {
        if (data.flag==1)
        {
            if (GuildHandler.canRewardCount > 0)
            {
                SystemManager.ShowWarnInfo("获得" + GuildHandler.canRewardCount * 3000 + "金币");
                GuildHandler.canRewardCount = 0;
            }
            

            itemBtn.SetActive(false);
        }
    }

    void mobai(GameObject o) {
        // The limit is checked again at click time, before the worship popup is created for this
        // row's member.
        if (GuildHandler.canMobaiCount >= 2)
        {
            SystemManager.ShowWarnInfo("今日膜拜次数已用完");
            return;
        }
        GameObject guildWorshipPanel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/mobai") as GameObject, 3, false);
        guildWorshipPanel.GetComponent<MobaiPanelHandler>().setData(_member, gameObject);
    }
}
