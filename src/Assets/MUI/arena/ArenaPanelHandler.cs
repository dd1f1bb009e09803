/*
 * Drives the arena main panel. Start wires the buttons, asks the server for panel data with
 * request "48", and starts a once-per-second countdown for the fight cooldown. SetInfo turns each
 * response into the player's rank, fight value, remaining attempts and a reused list of opponent
 * rows. Button clicks go through RequestData, which keeps the request id in netId so RequestResult
 * can pick which sub-panel to open or which label to update. A BattleExit event triggers the same
 * "48" refresh, and OnDestroy removes that listener.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Y4;
using I10NLibrary.Extensions;

public class ArenaPanelHandler : ExtendedMonoBehaviour {
    public GameObject btnFightRecord;
    public GameObject btnRank;
    public GameObject btnRule;
    public GameObject btnBuy;
    public GameObject btnReset;
    public GameObject btnExchange;

    public UILabel rankLabel;
    public UILabel deFightLabel;
    public UILabel leftTimeLabel;
    public UILabel resetTimeLabel;
    public UILabel moneyLabel;
    public UIGrid grid;

    /// <summary>
    /// Remaining cooldown in milliseconds, shared by all instances; timeHandler lowers it by 1000
    /// each second, and 0 means a fight is allowed without paying.
    /// </summary>
    public static int pvpTime = 0;
    public ReponseBody responData;
    private InstPlayerPVPRank myPlayerPVPRank;
    private GameObject pvpPlayerHome;
    /// <summary>
    /// Id of the latest RequestData call; RequestResult reads it when a response arrives, so it
    /// holds whichever id was requested last.
    /// </summary>
    private string netId;
    /// <summary>
    /// The player's own rank as text, "0" until SetInfo finds the player's row.
    /// </summary>
    public static string myRank = 0 + string.Empty;
    private string descriptionStr;

    public UILabel rank_Lb;
    public UILabel fight_Lb;

    /// <summary>
    /// Row handlers kept between refreshes; LoadItem reuses them by index and creates new rows only
    /// when the list grows.
    /// </summary>
    private List<ArenaItemHandler> itemList = new List<ArenaItemHandler>();

    private List<InstPlayerTeam> iptList = new List<InstPlayerTeam>();

    void Start() {
        UIEventListener.Get(btnFightRecord).onClick = BtnClickHandler;
        UIEventListener.Get(btnRank).onClick = BtnClickHandler;
        UIEventListener.Get(btnRule).onClick = BtnClickHandler;
        UIEventListener.Get(btnBuy).onClick = BtnClickHandler;
        UIEventListener.Get(btnReset).onClick = BtnClickHandler;
        UIEventListener.Get(btnExchange).onClick = BtnClickHandler;
        // Any BattleExit, such as the one sent when the result screen is closed, refreshes the
        // panel with request "48".
        EventManager.RegisterHandler(EventName.BattleExit, BattleWinHandler);
        Common.netRequest("48", SetInfo);
        // Runs timeHandler once per second, starting one second from now, which matches the 1000
        // ms step it subtracts.
        InvokeRepeating("timeHandler", 1, 1);

        rank_Lb.text = "[EAE0B5]" + CharConfig.Instance.arenaRank;
        fight_Lb.text = "[EAE0B5]" + CharConfig.Instance.arenaFight;
        btnRank.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_Rank;
        btnFightRecord.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_fightRecord;
        btnRule.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_Rule;
        btnBuy.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_buy;
        btnReset.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_Reset;
        btnExchange.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_Exchange;
    }

    private void BattleWinHandler(CustomEvent obj) {
        Common.netRequest("48", SetInfo);
    }

    void timeHandler() {
        // The countdown is skipped while the panel is inactive, so pvpTime drops only while it is
        // shown.
        if (gameObject == null || !gameObject.activeSelf) {
            return;
        }
        // While cooling down, the button shows the reset text and the label shows the remaining
        // time; at 0 it shows the replace text and a can-fight message.
        if (pvpTime > 0) {
            pvpTime -= 1000;
            if (pvpTime <= 0) {
                pvpTime = 0;
            }
            btnReset.GetComponentInChildren<UILabel>().text = CharConfig.Instance.arenaReset + string.Empty;
            string timeStr = UnixTime.ConvertoStringTime(pvpTime);
            resetTimeLabel.text = timeStr;
        } else {
            btnReset.GetComponentInChildren<UILabel>().text = CharConfig.Instance.arenaReplace + string.Empty;
            resetTimeLabel.text = "[EAE0B5]" + CharConfig.Instance.arenaNextFight+" [-][61EA17]" + CharConfig.Instance.arenaCanFight + "[-]";
        }
    }

    void BtnClickHandler(GameObject obj) {
        SoundManager.clickSound();
        if (obj == btnFightRecord) {
            RequestData("54");
        } else if (obj == btnRank) {
            RequestData("55");
        } else if (obj == btnRule) {
            GameObject addPrefab = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/arena/arenaRulePanel") as GameObject, 0, false);
            ArenaRuleHandler handler = addPrefab.GetComponent<ArenaRuleHandler>();
            handler.SetInfo(descriptionStr, myPlayerPVPRank);
        } else if (obj == btnBuy) {
            if (int.Parse(GlobalDataManager.playerProp.pvpFightTimes) > 0) {
                MessageBox.ShowSingle(CharConfig.Instance.haveTimesCanotBuy);
                return;
            }
            // The allowance shown is the base buy count plus the openTimes of the VIP entry for
            // the player's VIP level and function 4, when such an entry exists.
            int leftNum = int.Parse(GlobalDataManager.playerProp.pvpFightBuyTimes);
            ArrayList vipList = DictManager.findData<DictVIPOpenFunction>(new string[] { "vipId", "vipFunctionId" },
                new object[] { GlobalDataManager.player.vipId, 4 });
            if (vipList.Count > 0) {
                leftNum += int.Parse(((DictVIPOpenFunction)vipList[0]).openTimes);
            }
            // The price is looked up for the next purchase: with 2 already bought, the row with
            // buyTimes 3 is used; no row means no purchases remain.
            ArrayList cost = DictManager.findData<DictPVPConsume>(new string[] { "buyTimes" },
                new object[] { int.Parse(GlobalDataManager.playerProp.pvpFightHaveBuyTimes) + 1 });
            if (cost.Count > 0) {
                MessageBox.Show(BuyFightTimes,
                    string.Format(ExtendedMonoBehaviour.@_
                                  ("[EAE0B5]确定花费[61EA17]{0}[-]钻石购买次数\n今日已购买了[61EA17]{1}/{2}[-]"), ((DictPVPConsume)cost[0]).conditionValue,
                                  GlobalDataManager.playerProp.pvpFightHaveBuyTimes, leftNum), string.Empty);
            } else {
                MessageBox.ShowSingle(CharConfig.Instance.leftTimesNotEnough);
            }
        } else if (obj == btnReset) {
            // The reset button is disabled and greyed for 5 seconds before RefuseNormal restores
            // it, which limits repeated clicks.
            btnReset.GetComponent<UIButton>().isEnabled = false;
            btnReset.GetComponentInChildren<UILabel>().color = Color.gray;
            Invoke("RefuseNormal", 5f);
            if (pvpTime == 0) {
                RequestData("49");
            } else {
                // The diamond price is the remaining minutes rounded up: 90000 ms is 1.5 minutes,
                // so 2 is shown.
                float time = Mathf.Ceil(pvpTime / 60000f);
                MessageBox.Show(ResetTimeHandler,
                    string.Format(ExtendedMonoBehaviour.@_("[EAE0B5]确定花费[61EA17]{0}[-]钻石重置时间[-]"), time), string.Empty);
            }
        } else if (obj == btnExchange) {
            RequestData("56");
        }
    }

    private string GetLBColor(string str)
    {
        return "[61EA17]" + str + "[-]";
    }

    void RefuseNormal() {
        btnReset.GetComponent<UIButton>().isEnabled = true;
        btnReset.GetComponentInChildren<UILabel>().color = Color.white;
    }

    void BuyFightTimes() {
        RequestData("51");
    }

    void ResetTimeHandler() {
        RequestData("50");
    }

    void RequestData(string id) {
        netId = id;
        Common.netRequest(netId, RequestResult);
    }

    private void RequestResult(ReponseBody data) {
        // Responses whose flag is not 1 are ignored.
        if (data.flag == 1) {
            if (netId == "54") {
                GameObject addPrefab =
                    GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/arena/arenafightRecord") as GameObject, 0, false);
                ArenaFightRecordHandler handler = addPrefab.GetComponent<ArenaFightRecordHandler>();
                handler.SetInfo(data);
            } else if (netId == "55") {
                GameObject addPrefab = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/arena/arenaRankPanel") as GameObject, 0, false);
                ArenaRankHandler handler = addPrefab.GetComponent<ArenaRankHandler>();
                handler.SetInfo(data);
            } else if (netId == "56") {
                GameObject addPrefab = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/arena/arenaShopPanel") as GameObject, 0, true);
                ArenaShopHandler handler = addPrefab.GetComponent<ArenaShopHandler>();
                handler.SetInfo(data);
            } else if (netId == "49") {
                SetInfo(data);
            } else if (netId == "50") {
                // A paid reset only clears the local countdown; the next timeHandler tick shows
                // the can-fight state.
                pvpTime = 0;
            } else if (netId == "51") {
                leftTimeLabel.text = "[EAE0B5]" + CharConfig.Instance.arenaleftTimes + "[FFDE00] " + GlobalDataManager.playerProp.pvpFightTimes + "[-]/" +
                                     GlobalDataManager.playerProp.pvpFightMaxTimes;
            }
        }
    }

    public void BuyThingUpdate() {
        moneyLabel.text = GlobalDataManager.player.pvpMedal + string.Empty;
    }

    public void SetInfo(ReponseBody data) {
        responData = data;
        // Fight positions of the response's fight type, taken from its first entry, are removed
        // before the new ones are added, so repeated refreshes do not duplicate them.
        if (data.instHeroFightPosition.Count > 0) {
            DataLogic.heroFightPositionList.RemoveAll(
                delegate(InstHeroFightPosition a) { return a.fightTypeId.Equals(data.instHeroFightPosition[0].fightTypeId.ToString()); });
            DataLogic.addHeroFightPositionList(data.instHeroFightPosition);
        }
        if (data.singleParam.Count > 0) {
            SingleParam singleParam = data.singleParam[0];
            descriptionStr = singleParam.indexOrder;
        }
        InstPVPTeam[] instPVPTeam = data.instPVPTeam.ToArray();
        InstPlayerPVPRank[] instPlayerPVPRank = data.instPlayerPVPRank.ToArray();
        InstPlayerTeam[] instPlayerTeam = data.instPlayerTeam.ToArray();
        // Calling timeHandler at once updates the reset button and label without waiting for the
        // next tick, but it also subtracts 1000 ms, so a remainTime of 60000 shows as 59000.
        if (data.coolingTime.Count > 0) {
            CoolingTime coolingTime = data.coolingTime[0];
            pvpTime = int.Parse(coolingTime.remainTime);
            timeHandler();
        }
        List<InstHeroRobot> instHeroRobotList = data.instHeroRobot;
        List<ArenaItemInfo> list = new List<ArenaItemInfo>();
        foreach (InstPlayerPVPRank each in instPlayerPVPRank) {

            // The player's own row fills the rank and fight-value labels and is not added to the
            // opponent list.
            if (each.userId == GlobalDataManager.player.userId) {
                myPlayerPVPRank = each;
                myRank = each.rank;
                rankLabel.text = "[61EA17]" + each.rank;
                // The loop body ignores each2 and sets the same fight value once per team entry,
                // computed from the heroes on the team of function 23's fight type; with no team
                // entries the label is left unchanged.
                foreach (InstPlayerTeam each2 in instPlayerTeam) {
                    DictFunction dictFunction = DictManager.getDataById<DictFunction>(23 + string.Empty);
                    deFightLabel.text = "[61EA17]" + HeroFightValueHandler.getFightValueByHerosConsiderKaer(DataLogic.getOnTeamHero(dictFunction.fightTypeId + string.Empty),
                        DataLogic.getOnTeamHeroPostionList(dictFunction.fightTypeId + string.Empty));
                }
            } else {
                ArenaItemInfo itemInfo = new ArenaItemInfo();
                itemInfo.userId = each.userId;
                itemInfo.thisPVPRank = each;
                // The opponent's team is matched by userId; if several match, the last one wins.
                foreach (InstPVPTeam each2 in instPVPTeam) {
                    if (each2.userId == each.userId) {
                        itemInfo.thisPVPTeam = each2;
                        // teamFighting is cut to a whole number as text, so "1234.7" becomes
                        // "1234"; it must parse as a float.
                        itemInfo.thisPVPTeam.teamFighting = (int)float.Parse(itemInfo.thisPVPTeam.teamFighting) + string.Empty;
                    }
                }
                foreach (InstHeroRobot each2 in instHeroRobotList) {
                    if (each2.userId == each.userId) {
                        itemInfo.pvpHeroRobotList.Add(each2);
                    }
                }
                itemInfo.Convert();
                list.Add(itemInfo);
            }
        }
        leftTimeLabel.text = "[EAE0B5]" + CharConfig.Instance.arenaleftTimes + "[FFDE00] " + GlobalDataManager.playerProp.pvpFightTimes + "[-]/" +
                             GlobalDataManager.playerProp.pvpFightMaxTimes;
        moneyLabel.text = "[FFDE00]" + GlobalDataManager.player.pvpMedal + string.Empty;
        // LoadItem starts on each refresh, so the rows are filled one per frame after this method
        // returns.
        StartCoroutine(LoadItem(list));
    }

    IEnumerator LoadItem(List<ArenaItemInfo> pvpList) {
        for (int i = 0; i < pvpList.Count; i++) {
            // Rows past the new list length are not touched and keep their previous content.
            if (i >= itemList.Count) {
                GameObject item = NGUITools.AddChild(grid.gameObject, ResManager.getRes("MUI/arena/areaItem"));
                item.name = i + "arenaItem";
                ArenaItemHandler hand = item.GetComponent<ArenaItemHandler>();
                hand.SetInfo(pvpList[i]);
                itemList.Add(hand);
            } else {
                itemList[i].SetInfo(pvpList[i]);
            }
            grid.Reposition();
            yield return 0;
        }
    }

    /// <summary>
    /// Removes the listener added in Start so that BattleExit no longer reaches a destroyed panel.
    /// </summary>
    void OnDestroy() {
        EventManager.UnRegisterHandler(EventName.BattleExit, BattleWinHandler);
    }

    /// <summary>
    /// Refreshes from data and, when openRank is set, also requests "55" so the rank panel opens
    /// once that response returns.
    /// </summary>
    public void SetInfoEx(ReponseBody data, bool openRank = false) {
        SetInfo(data);
        if (openRank) {
            RequestData("55");
        }
    }
}
