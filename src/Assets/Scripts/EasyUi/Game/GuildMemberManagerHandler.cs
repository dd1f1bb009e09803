/*
 * Renders one member row in the management lists and routes its click by mode. Type "2" opens the
 * changeGuildMonster panel, type "1" opens the changeMember panel, and any other type leaves the
 * row without a click handler. setLevel is public so GuildMemberManagerList can redraw the duty
 * badge later.
 */
using I10NLibrary;
using UnityEngine;

using Y4;
using I10NLibrary.Extensions;
public class GuildMemberManagerHandler: ExtendedMonoBehaviour
{
    public UILabel nameLabel;
    public UILabel level;
    public UISprite vipSp;
    public GameObject zhiwu;
    public UILabel gongxian;
    public UILabel ptLabel;
    public UILabel onlineTime;
    /// <summary>
    /// Public so that GuildMemberManagerList.changeHZ can find the local player's row.
    /// </summary>
    public InstFactionMember _member;
    public UITable Table;

  public  void setData(InstFaction guild,InstFactionMember member,string type)
    {
        _member = member;
       setLevel(member.dutyType);
       if (type == "2")
       {
           UIEventListener.Get(gameObject).onClick = changeGuildMonster;
       }
       else if(type=="1")
       {
           UIEventListener.Get(gameObject).onClick = OnItemClick;
       }
        
        nameLabel.text = member.playerName;
        gongxian.text = "[EAE0B5]累计贡献 " + member.totalContributeValue;
        level.text = "[FFDE00]" + member.playerLevel + "级";
        if (member.playerVIP != "1")
        {

            vipSp.enabled = true;
        }
        else
        {
            vipSp.enabled = false;
        }
        Table.Reposition();
        // lastInTime must be a numeric string, because long.Parse throws otherwise.
        onlineTime.text = "[DA9659]" + Common.TimeParseBySeco(long.Parse( member.lastInTime) )+ "在线";
    }
    public void setLevel(string dutyType)
    {
        // Duty "4" shows the plain-member label. Other duties show the badge, whose child
        // "levelSprite" gets "level" plus the duty, so "3" gives "level3". If that child is
        // missing, the sprite is left unchanged.
        if (dutyType == "4" )
        {
            zhiwu.SetActive(false);
            ptLabel.text = _("普通成员");
            ptLabel.enabled = true;
        }
        else
        {
            zhiwu.SetActive(true);
            ptLabel.enabled = false;

            Transform tran = zhiwu.transform.FindChild("levelSprite");
            if (tran != null)
            {
                tran.gameObject.GetComponent<UISprite>().spriteName = "level" + dutyType;
            }
            
        }
    }
    private void OnItemClick(GameObject obj)
    {
        // Clicks do nothing on rows for duty "1" members or for the local player.
        // changeGuildMonster applies the same check.
        if (_member.dutyType!="1" && _member.pid!=GuildHandler.myMember.pid)
        {
            GameObject tipPanelGo = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/changeMember") as GameObject, 3, false);
            tipPanelGo.GetComponent<ChangeMember>().setData(_member, gameObject);
        }
    }

    private void changeGuildMonster(GameObject obj)
    {
        if (_member.dutyType != "1" && _member.pid != GuildHandler.myMember.pid)
        {
            GameObject tipPanelGo = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/changeGuildMonster") as GameObject, 3, false);
            tipPanelGo.GetComponent<ChangeGuildMonster>().setData(_member, gameObject);
        }
    }
    
}
