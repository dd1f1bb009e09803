/*
 * Fills the guild info panel from one `InstFaction`. It also wires the buttons that reopen the
 * guild search or the quit dialog through `GuildHandler.open`.
 */
using UnityEngine;


public class GuildInfoHandler : I10NLibrary.Extensions.ExtendedMonoBehaviour {


    public UILabel nameLabel;

    public GameObject otherBtn;
    public GameObject quitBtn;

    public GameObject progressbar;

    public UILabel memberNumLabel;

    public UILabel guildOwnerLabel;

    public UILabel guildIdLabel;
    public UILabel guildDes;
    public UILabel guildDesTittle;

    public UILabel mygongxianLabel;

    public GameObject txGameObj;

    /// <summary>
    /// Wires the two buttons here rather than in `Start`, so each call rebinds them along with the
    /// data.
    /// </summary>
    public void setData(Y4.InstFaction guild)
    {
        UIEventListener.Get(otherBtn).onClick = otherGuild;
        UIEventListener.Get(quitBtn).onClick = quitGuild;

        otherBtn.transform.FindChild("Label").GetComponent<UILabel>().text = _("其他公会");
        quitBtn.transform.FindChild("Label").GetComponent<UILabel>().text = _("退出公会");
        guildDesTittle.text = _("公会宣言");



        nameLabel.text = guild.factionName;
        // Experience values arrive as strings and are parsed here. For example, "30" / "120" fills
        // the bar to 0.25.
        progressbar.GetComponent<UIProgressBar>().value = float.Parse(guild.factionExp) / float.Parse(guild.maxExp);
        progressbar.GetComponentInChildren<UILabel>().text = "[EAE0B5]"+ guild.factionExp + "/" + guild.maxExp ;
        // The counts are compared as they arrive. When they differ, the current count is wrapped
        // in a green colour tag to show there is room. For example, 18 of 20 shows the 18
        // highlighted, while 20 of 20 shows it plain.
        if (guild.nowMemberNum != guild.maxMemberNum)
        {
            memberNumLabel.text = string.Format(_("[EAE0B5]公会成员: [{0}]{1}[-][-]/{2}"), "61EA17", guild.nowMemberNum, guild.maxMemberNum);
        }
        else
        {
            memberNumLabel.text = string.Format(_("[EAE0B5]公会成员: {0}[-]/{1}"), guild.nowMemberNum, guild.maxMemberNum);
        }
        guildOwnerLabel.text ="[EAE0B5]公会会长 :  [-]" + guild.ownerName;
        guildIdLabel.text = "[EAE0B5]公会  I D :  [-] " + guild.identity;
        // The contribution shown is always the viewer's own, from `GuildHandler.myMember`,
        // whichever guild is displayed.
        mygongxianLabel.text = "[EAE0B5]个人贡献 :  [-]" + GuildHandler.myMember.totalContributeValue;
        guildDes.text = guild.description;


        setTxAndLevel(guild);
    }


    /// <summary>
    /// Uses the same photo path scheme as the image picker: `guildImg` + "tx" + photo id.
    /// </summary>
    void setTxAndLevel(Y4.InstFaction guild)
    {
        txGameObj.GetComponentInChildren<UITexture>().mainTexture = ResManager.getRes(UrlManager.guildImg + "tx" + guild.headPhotoId) as Texture;
        txGameObj.GetComponentInChildren<UILabel>().text = guild.factionLevel +"级";
    }

    void otherGuild(GameObject obj) {
        GuildHandler.instance.open(GuildHandler.ActivityType_Enum.findGuild);
    }

    void quitGuild(GameObject obj) {
        GuildHandler.instance.open(GuildHandler.ActivityType_Enum.quitDialog);
    }
}
