/*
 * One row of the guild search list. `setData` shows name, id, member count and join condition,
 * then sets the button from the member count, the `GuildHandler.reqList` entries and whether the
 * player already has a guild. Apply and cancel requests update both the button and `reqList`, so
 * the button state survives a rebuild of the list.
 */
using UnityEngine;
using Y4;

public class GuildItemHandler : I10NLibrary.Extensions.ExtendedMonoBehaviour
{

    public GameObject itemBtn;

    public UILabel nameLabel;

    public UILabel id;
    public UILabel peopleNum;
    public UILabel levelLimit;

    /// <summary>
    /// The row's guild. Its `pid` is sent with requests and matched against `factionId` in
    /// `reqList`.
    /// </summary>
    public InstFaction _guild;

    public GameObject txItem;

    public void setData(InstFaction guild) {
        _guild = guild;
        nameLabel.text = guild.factionName;
        id.text = "ID:" + guild.identity;
        // Member counts are compared as strings here but parsed to ints in `setBtnStatus`.
        if (guild.nowMemberNum != guild.maxMemberNum)
        {
            peopleNum.text = string.Format(_("[{0}]人数:[{1}]{2}[-]/{3}[-]"), "EAE0B5", "61EA17", guild.nowMemberNum, guild.maxMemberNum);
        }
        else
        {
            peopleNum.text = string.Format(_("[{0}]人数:{1}/{2}[-]"), "EAE0B5", guild.nowMemberNum, guild.maxMemberNum);
        }
        
        // `applyType` arrives as a string and is matched against the enum's numeric values. "1"
        // means no limit and "2" means a level limit. Anything else, including "0" and "3", falls
        // to the refusal text.
        if (guild.applyType == ((int)_applyType.NoLimit).ToString()) {
            levelLimit.text = _("无限制");
        } else if (guild.applyType == ((int)_applyType.LevelLimit).ToString()) {

            // For a level limit, the condition row is looked up by `applyLevelId`, and its
            // `inLevel` is shown as the minimum level.
            DictFactionCondition condition =  DictManager.getDataById<DictFactionCondition>(guild.applyLevelId+string.Empty);
            levelLimit.text = _("等级不低于") + condition.inLevel;
        } else {
            levelLimit.text = _("拒绝加入");
        }
        setBtnStatus();
        setTxInfo();

    }

    void setTxInfo() {
        txItem.GetComponentInChildren<UITexture>().mainTexture = ResManager.getRes(UrlManager.guildImg + "tx"+ _guild.headPhotoId) as Texture;
        txItem.GetComponentInChildren<UILabel>().text = I10NLibrary.Extensions.SingletonMonoBehaviourBase<CharConfig>.Instance.level + "  " + _guild.factionLevel;
    }

    /// <summary>
    /// A full guild wins over the request state. For example, 20/20 shows the full label even if a
    /// request is pending. Otherwise a pending request shows cancel, and no request shows apply.
    /// </summary>
    void setBtnStatus() {
        if (int.Parse(_guild.maxMemberNum) == int.Parse(_guild.nowMemberNum)) {
            changeBtn(BtnStatus.Full);
            return;
        }

        if (isIsInReqList(_guild))
        {
            changeBtn(BtnStatus.cancelJoin);
            
        }
        else {
            changeBtn(BtnStatus.Join);
        }
    }


    public enum BtnStatus {
        Full,
        Join,
        cancelJoin
    }

    /// <summary>
    /// Ordered so that the numeric values line up with the `applyType` strings compared in
    /// `setData`.
    /// </summary>
    private enum _applyType {
        None,
        NoLimit,
        LevelLimit,
        RejectJoin
    }

    /// <summary>
    /// Players who already belong to a guild get no button at all. The full state hides the sprite
    /// and binds no click handler, so the label is display only.
    /// </summary>
    void changeBtn(BtnStatus st) {
        if (GuildHandler.myFaction != null)
        {
            itemBtn.SetActive(false);
            return;
        }
        if (st == BtnStatus.Full) {
            itemBtn.GetComponent<UISprite>().enabled = false;
            itemBtn.GetComponentInChildren<UILabel>().text = _("[ff0000]已满[-]");
        }else if (st == BtnStatus.Join)
        {
            itemBtn.GetComponent<UISprite>().spriteName = "mainYellowBtn1";
            itemBtn.GetComponentInChildren<UILabel>().text = _("申请");
            UIEventListener.Get(itemBtn).onClick = requestJoin;
        }
        else if (st == BtnStatus.cancelJoin)
        {
            itemBtn.GetComponent<UISprite>().spriteName = "mainDarkBtn2";
            itemBtn.GetComponentInChildren<UILabel>().text = _("取消");
            UIEventListener.Get(itemBtn).onClick = cancelJoin;
        }
    }

    bool isIsInReqList(InstFaction guild) {
        if (GuildHandler.reqList != null && GuildHandler.reqList.Count > 0)
        {
            foreach (InstFactionRequest req in GuildHandler.reqList)
            {
                if (req.factionId == guild.pid)
                {
                    return true;
                }
            }
        }
        return false;
    }

    void requestJoin(GameObject obj) {
        Common.netRequest("131",joinHandler,true,_guild.pid + string.Empty);
    }

    void joinHandler(ReponseBody data)
    {
        if (data.flag == 1)
        {
            // A first single parameter of "1" means the player joined at once. The first faction,
            // member and prop entries become the player's guild, and the search panels are closed
            // by name. Any other value means the request is pending, so it is recorded and the
            // button switches to cancel.
            if (data.singleParam[0].indexOrder == "1")
            {
                GuildHandler.myFaction = data.instFaction[0];
                GuildHandler.myMember = data.instFactionMember[0];
                GuildHandler.CurrentPlayerFactionProp = data.instPlayerFactionProp[0];
                Destroy(GameObject.Find("guildCrateJoinPanel"));
                Destroy(GameObject.Find("findGuildPanel"));
                SystemManager.ShowWarnInfo(_("恭喜加入公会 ： ") + GuildHandler.myFaction.factionName);
            }
            else
            {
                GuildHandler.addToReqList(_guild.pid);
                changeBtn(BtnStatus.cancelJoin);
            }

        }
    }


    void cancelJoin(GameObject obj)
    {
        Common.netRequest("132", cancelJoinHandler, true, _guild.pid + string.Empty);
    }

    /// <summary>
    /// Only a successful cancel flips the button back to apply and drops the guild from `reqList`,
    /// keeping the two in step.
    /// </summary>
    void cancelJoinHandler(ReponseBody data)
    {
        if (data.flag == 1) {
            changeBtn(BtnStatus.Join);
            GuildHandler.removeFromReqList(_guild.pid);
        }
    }
}
