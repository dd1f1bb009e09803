/*
 * Keeps the player's guild state in statics and opens the guild panels. The fields hold the
 * player's faction, membership, faction props, the leave cooldown, the pending join requests and
 * the shield data. Other scripts change this state directly, for example when a join succeeds. The
 * `open` method maps each `ActivityType_Enum` value to one action. An action either instantiates a
 * panel prefab through `GameUiHandler` or sends a numbered `Common.netRequest`. That request's
 * callback then fills the statics from the `ReponseBody` and shows the panel. The leave and
 * disband callbacks clear the membership statics and then route back to the create/join panel.
 */
using UnityEngine;
using System.Collections.Generic;	
using Y4;

public class GuildHandler : I10NLibrary.Extensions.ExtendedMonoBehaviour
{


    /// <summary>
    /// Null while the player is in no guild. It is filled by `createGuildHandler` or by a
    /// successful join in `GuildItemHandler`, and cleared together with `myMember` and
    /// `CurrentPlayerFactionProp` after leaving or disbanding.
    /// </summary>
    public static Y4.InstFaction myFaction
    {
        get;
        set;
    }

    public static Y4.InstFactionMember myMember
    {
        get;
        set;
    }

    public static Y4.InstPlayerFactionProp CurrentPlayerFactionProp
    {
        get;
        set;
    }

    public static InstFactionShield kingShield {
        get;
        set;
    }

    /// <summary>
    /// Any non-zero value makes `IsCanJoinGuild` block creating or finding a guild. The value is
    /// passed to `Common.MsecToRemainTime` for display and is set from the server's first single
    /// parameter after leaving or disbanding.
    /// </summary>
    private static int _waitTime = 0;
    public static int WaitTime
    {
        get{
            return _waitTime;
        }
        set{
            _waitTime = value;
        }
    }

    /// <summary>
    /// Holds the guild requests this player has pending. It is compared by `factionId` against a
    /// guild's `pid` to pick the apply/cancel button, and is reset to null in `Start`.
    /// </summary>
    public static List<InstFactionRequest> reqList = null;
    /// <summary>
    /// Set by `openKingShieldResult` from the first single parameter, or 0 when the server sends
    /// none.
    /// </summary>
    public static int KingShieldDueTime=0;

    public static List<InstFactionShieldTask> shieldTaskList;

    /// <summary>
    /// A null or empty list is left untouched. Because `addToReqList` never stores a guild id
    /// twice, one removal normally covers the guild.
    /// </summary>
    public static void removeFromReqList(string guildId)
    {
        if(reqList !=null && reqList.Count>0)
        {
            for (int i = 0; i < reqList.Count; i++)
            {
                if(guildId == reqList[i].factionId)
                {
                    reqList.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// Adds a request only when no entry already carries `guildId`, and creates the list on first
    /// use. For example, with `[a]` as the list, adding `a` leaves it unchanged and adding `b`
    /// gives `[a, b]`.
    /// </summary>
    public static void addToReqList(string guildId)
    {
        bool isIn = false;
        if (reqList != null && reqList.Count > 0)
        {
            for (int i = 0; i < reqList.Count; i++)
            {
                if (guildId == reqList[i].factionId)
                {
                    isIn = true;
                }
            }
        }
        if (isIn == false)
        {
            if (reqList == null)
            {
                reqList = new List<InstFactionRequest>();
            }
            InstFactionRequest req = new InstFactionRequest();
            req.factionId = guildId;
            reqList.Add(req);
        }
    }

    /// <summary>
    /// Selects which panel or request `open` performs. `ChangeMonster` reuses the member-manager
    /// flow in mode "2".
    /// </summary>
    public enum ActivityType_Enum
    {
        createGuild,
        createJoinGuild,
        findGuild,
        guildInfo,
        guildManager,
        guildMember,
        joinReqList,

        memberManager,
        quitGuild,
        quitDialog,

        ChangeDes,
        changeGuildName,

        GuildLog,

        ChangeMonster,

        freeGuildDialog,

        freeGuild,

        ChangeImg,

        ChangeSetting,

        KingShield,

        Raffle
        
    }

    public static int canMobaiCount = 0;

    public static int canRewardCount = 0;

    public static int limitId = 0;

    public static int UIopenCount = 0;

    public static GuildHandler instance;

    /// <summary>
    /// Publishes this component as `instance` so panels can call `open`. It also drops any request
    /// list left over from a previous scene.
    /// </summary>
    void Start()
    {
        instance = this;
        reqList = null;
    }
    
    /// <summary>
    /// `guild` is used only by `guildInfo`. A null value there falls back to `myFaction`.
    /// `createGuild` and `findGuild` first pass the leave-cooldown check and return silently while
    /// it runs.
    /// </summary>
    public void open (ActivityType_Enum e,InstFaction guild=null) {

        if (e == ActivityType_Enum.createGuild) {
            if (!IsCanJoinGuild()) {
                return;
            }
            GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/guildCratePanel") as GameObject,3);
        }

        if (e == ActivityType_Enum.createJoinGuild)
        {

            // Unlike the other panels, this prefab is parented straight under the object named
            // "gameUI" rather than going through `GameUiHandler`. That is why callers remove it
            // with `Destroy` by name.
            NGUITools.AddChild(GameObject.Find("gameUI"), ResManager.getRes("MUI/guild/guildCrateJoinPanel") as GameObject);
        }
        else if (e == ActivityType_Enum.findGuild)
        {
            if (!IsCanJoinGuild()) {
                return;
            }
            findGuild();
        }
        else if (e == ActivityType_Enum.guildInfo)
        {
            showGuildInfo(guild);
        }
        else if (e == ActivityType_Enum.guildMember)
        {
            showMemberList();
        }
        else if (e == ActivityType_Enum.guildManager)
        {
            showManager();
        }
        else if (e == ActivityType_Enum.joinReqList)
        {
            showJoinReqList();
        }
        else if (e == ActivityType_Enum.memberManager)
        {
             showMemberManagerList("1");
        }
        else if (e == ActivityType_Enum.quitGuild)
        {
            quitGuild();
        }
        else if (e == ActivityType_Enum.quitDialog)
        {
            quitDialog();
        }
        else if (e == ActivityType_Enum.ChangeDes)
        {
            
            changeDes();
        }
        else if (e == ActivityType_Enum.changeGuildName)
        {
            changeGuildName();
        }
        else if (e == ActivityType_Enum.GuildLog)
        {
            openGuildLog();
        }
        else if (e == ActivityType_Enum.ChangeImg)
        {
            changeImg();
        }
        else if (e == ActivityType_Enum.ChangeMonster)
        {
            showMemberManagerList("2");
        }
        // This begins a second, independent if-chain. Since each enum value matches only one
        // branch across both chains, one call still triggers one action.
        if (e == ActivityType_Enum.freeGuildDialog)
        {
            GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/freeGuild") as GameObject,3);
        }
        else if(e == ActivityType_Enum.freeGuild)
        {
            freeGuild();
        }
        else if (e == ActivityType_Enum.ChangeSetting)
        {
            changeSetting();
        }
        else if (e == ActivityType_Enum.KingShield)
        {
            openKingShield();
        }
        else if (e == ActivityType_Enum.Raffle)
        {
            GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/guildRaffle") as GameObject,3);
        }

    }

    void findGuild()
    {
        Common.netRequest("141", findGuildHandler, true, "2", string.Empty);
    }

    /// <summary>
    /// The find panel opens even when the request fails, so the player then sees an empty list.
    /// `reqList` is replaced only when at least one faction came back.
    /// </summary>
    void findGuildHandler(ReponseBody data)
    {
        GameObject findGuildUI = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/findGuildPanel") as GameObject,3);
        if (data.flag == 1)
        {
            if(data.instFaction != null && data.instFaction.Count >0)
            {
                findGuildUI.GetComponent<GuildFindHandler>().setData(data.instFaction);
                reqList = data.instFactionRequest;
            }
        }
    }

    /// <summary>
    /// Shows the remaining cooldown in a single-button message box and returns false while
    /// `WaitTime` is non-zero.
    /// </summary>
    bool IsCanJoinGuild() {
        if (WaitTime != 0) {
            MessageBox.ShowSingle(null, string.Format(_("退出帮会冷却尚未结束!\n剩余时间：{0}"), Common.MsecToRemainTime(GuildHandler.WaitTime))
                , _("确定"));
            return false;
        }
        return true;
    }


    public void createGuild(string name){
        Common.netRequest("129",createGuildHandler,true,name);
    }

    /// <summary>
    /// Takes the first faction, member and prop entries as the player's new guild. The member and
    /// prop entries are kept only when present. The create panels are then closed by their
    /// GameObject names, so those names must match the prefabs.
    /// </summary>
    void createGuildHandler(ReponseBody data)
    {
        if (data.flag == 1)
        {
            if (data.instFaction.Count > 0)
            {
                myFaction = data.instFaction[0];
                if (data.instFactionMember.Count > 0)
                {
                    myMember = data.instFactionMember[0];
                }
                if (data.instPlayerFactionProp.Count > 0)
                {
                    CurrentPlayerFactionProp = data.instPlayerFactionProp[0];
                }
            }
            GameUiHandler.instance.RemoveToGameUi(GameObject.Find("guildCratePanel"), 0);
            Destroy(GameObject.Find("guildCrateJoinPanel"));
        }
    }

    /// <summary>
    /// The panel is instantiated before the null checks. When both `guild` and `myFaction` are
    /// null, it stays open with no data.
    /// </summary>
    public void showGuildInfo(InstFaction guild)
    {
        GameObject guildInfo = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/guildInfoPanel") as GameObject,3);
        if (guild != null)
        {
            guildInfo.GetComponent<GuildInfoHandler>().setData(guild);
        }
        else if(myFaction != null)
        {
            guildInfo.GetComponent<GuildInfoHandler>().setData(myFaction);
        }
        else
        {
            return ;
        }
    }

    public void showMemberList()
    {
        Common.netRequest("143",showMemberListHandler,true);
    }

    public void showMemberListHandler(ReponseBody data)
    {
        if (data.flag == 1 && data.instFactionMember.Count > 0)
        {
            GameObject memberPanel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/MemberListPanel") as GameObject,3);
            memberPanel.GetComponent<GuildMemberList>().setData(myFaction, data.instFactionMember, data.singleParam);
        }
    }

    /// <summary>
    /// Both modes send the same request, code "143", used by `showMemberList`. They differ only in
    /// the callback, which passes "1" or "2" to `GuildMemberManagerList.setData`. Any other `type`
    /// sends nothing.
    /// </summary>
    public void showMemberManagerList(string type)
    {
        if (type == "1")
        {
            Common.netRequest("143", showMemberManagerHandler, true);
        }
        else if (type == "2"){
            Common.netRequest("143", changeMonsterHandler, true);
        }
    }

    public void showMemberManagerHandler(ReponseBody data)
    {
        if (data.flag == 1 && data.instFactionMember.Count > 0)
        {
            GameObject guildMemberManagerPanel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/memberManagerPanel") as GameObject, 3);
            guildMemberManagerPanel.GetComponent<GuildMemberManagerList>().setData(myFaction,data.instFactionMember,"1");
        }
    }

    public void changeMonsterHandler(ReponseBody data)
    {
        if (data.flag == 1 && data.instFactionMember.Count > 0)
        {
            GameObject guildMemberManagerPanel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/memberManagerPanel") as GameObject,3);
            guildMemberManagerPanel.GetComponent<GuildMemberManagerList>().setData(myFaction, data.instFactionMember, "2");
        }
    }

    public void showJoinReqList()
    {
        Common.netRequest("145", showJoinReqListHandler, true);
    }

    public void showJoinReqListHandler(ReponseBody data)
    {
        if (data.flag == 1)
        {
            GameObject guildMemberListPanel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/ReqJoinListPanel") as GameObject,3);
            guildMemberListPanel.GetComponent<GuildReqJoinListHandler>().setData(myFaction, data.instFactionRequest, data.singleParam);
        }
    }

    public void showManager()
    {
        GameObject guildMemberListPanel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/guildManager") as GameObject,3);
    }

    public void quitDialog()
    {
        GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/guildQuitPanel") as GameObject,3);
    }

    public void quitGuild()
    {
        Common.netRequest("135", quitGuildHandler, true);
    }

    /// <summary>
    /// Only a successful response clears the local membership. The cooldown is taken from the first
    /// single parameter, and if the server sends none, the old `WaitTime` is kept. The quit and
    /// info panels are then closed by name and the create/join panel is opened, leaving the player
    /// outside any guild.
    /// </summary>
    public void quitGuildHandler(ReponseBody data)
    {
        if (data.flag == 1)
        {
            if (data.singleParam.Count != 0)
            {
                // `int.Parse` throws on a non-numeric value. In that case the membership fields
                // below are not cleared.
                WaitTime = int.Parse(data.singleParam[0].indexOrder);
            }
            else
            {
                Debug.Log("No waitTime Params !");
            }
            myMember = null;
            myFaction = null;
            CurrentPlayerFactionProp = null;
            GameUiHandler.instance.RemoveToGameUi(GameObject.Find("guildQuitPanel"), 0);
            GameUiHandler.instance.RemoveToGameUi(GameObject.Find("guildInfoPanel"), 0);

            open(ActivityType_Enum.createJoinGuild,null);
        }
    }

    public void changeDes()
    {
        GameObject guildMemberListPanel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/changeDes") as GameObject,3);
    }

    public void changeGuildName()
    {
        GameObject guildMemberListPanel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/chandGuildName") as GameObject,3);
    }

    public void openGuildLog()
    {
        Common.netRequest("139", openGuildLogResult, true, myFaction.pid);
    }

    public void openGuildLogResult(ReponseBody data)
    {
        GameObject log = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/guildLog") as GameObject,3);
        log.GetComponent<GuildLogHandler>().setData(data.instFactionLog);
    }

    public void freeGuild()
    {
        // `myFaction.pid` is read without a check, so this must only be reached while the player
        // has a faction.
        Common.netRequest("130", freeGuildResult, true, myFaction.pid);
    }

    /// <summary>
    /// Same cleanup as `quitGuildHandler`, except that it closes the disband dialog and the manager
    /// panel instead.
    /// </summary>
    public void freeGuildResult(ReponseBody data)
    {
        if (data.flag == 1)
        {
            if (data.singleParam.Count != 0)
            {
                WaitTime = int.Parse(data.singleParam[0].indexOrder);
            }
            else
            {
                Debug.Log("No waitTime Params !");
            }
            myMember = null;
            myFaction = null;
            CurrentPlayerFactionProp = null;

            GameUiHandler.instance.RemoveToGameUi(GameObject.Find("freeGuild"), 0);
            GameUiHandler.instance.RemoveToGameUi(GameObject.Find("guildManager"), 0);

            open(ActivityType_Enum.createJoinGuild, null);
        }
    }

    public void changeImg()
    {
        GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/changeImg") as GameObject,3);
    }

    public void changeSetting()
    {

        GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/changeSetting") as GameObject, 3);
    }

    public void openKingShield()
    {
        Common.netRequest("172", openKingShieldResult, true);
    }

    /// <summary>
    /// `shieldTaskList` is overwritten on every success, even with a null list. `kingShield` keeps
    /// its previous value when no shield entry arrives, while the due time falls back to 0. All
    /// three statics are set before the shield panel is instantiated.
    /// </summary>
    public void openKingShieldResult(ReponseBody data)
    {
        if (data.flag == 1)
        {
            shieldTaskList = data.instFactionShieldTask;

            if (data.instFactionShield != null && data.instFactionShield.Count > 0)
            {
                kingShield = data.instFactionShield[0];
            }

            if (data.singleParam.Count != 0)
            {
                KingShieldDueTime = int.Parse(data.singleParam[0].indexOrder);
            }
            else
            {
                KingShieldDueTime = 0;
            }

            GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/kingShieldPanel") as GameObject,3);
        }
    }
}
