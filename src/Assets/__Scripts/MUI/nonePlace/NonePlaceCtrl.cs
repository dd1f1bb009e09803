/*
 * Shows a paged map of five levels at a time, placing flag widgets and hero models on occupied
 * levels, and routes the screen's buttons to server requests and sub-panels. Start sends request
 * "92". Its handler, OpenNonePlace_Handler, parses the player's progress, picks the page (leftMin)
 * and background map (mapIndex), and then ProcessData redraws the page. Paging clicks only shift
 * leftMin and mapIndex and call ProcessData again. Reset, mop-up, occupy and battle-win all finish
 * by re-sending "92", so the page is rebuilt from fresh server data. PVP challenges keep their
 * inputs in fields until the deploy panel calls ArrayHandler, which copies them into BattleConst
 * and loads the battle.
 */
using UnityEngine;
using System.Collections.Generic;
using Y4;
using I10NLibrary.Extensions;

public class NonePlaceCtrl : ExtendedMonoBehaviour {
    public UILabel remainResetNumLbl;
    public UITexture map;
    public GameObject leftBtnGo;
    public GameObject rightBtnGo;
    /// <summary>
    /// Five flags, where index 0-4 is the slot on the current page. ProcessData and
    /// HoldPlaceHandler map a level to its slot with level % 5 (a remainder of 0 maps to slot 4).
    /// </summary>
    public List<NonePlaceFlag> flagList;

    /// <summary>
    /// Both dictionaries are keyed by map index 1-3, and each list holds five positions, one per
    /// flag slot.
    /// </summary>
    private Dictionary<int, List<Vector3>> flagPlaceDic;
    private Dictionary<int, List<Vector3>> modelPlaceDic;
    private List<Vector3> flagPlaceList;
    private List<Vector3> modelPlaceList;

    /// <summary>
    /// Models made by CreateModel, destroyed at the start of every ProcessData so switching pages
    /// does not stack models.
    /// </summary>
    private List<GameObject> others = new List<GameObject>();
    /// <summary>
    /// Slot indices (0-4) that ProcessData filled from PVP records, the player's own included. The
    /// state loop skips these slots.
    /// </summary>
    private List<int> otherHoldList = new List<int>();

    private List<InstSpaceVoidPVP> pvpList;
    private List<InstSpaceVoidPVE> pveList;

    /// <summary>
    /// The level the player occupies, taken from the server string or the last HoldPlace event. It
    /// is passed to the "mine" panel.
    /// </summary>
    private int myHoldLevel;

    /// <summary>
    /// Background map 1-3 for the current page, cycling 1, 2, 3 as pages advance. It is also the
    /// key into both position dictionaries.
    /// </summary>
    private int mapIndex;
    /// <summary>
    /// Lowest level on the current page: 1, 6, 11, and so on up to 96 for the last page.
    /// </summary>
    private int leftMin;

    private List<PlayerPVPHeroInfo> playerPVPHeroInfo;
    private InstSpaceVoidPVP targetEnemy;
    private List<InstHero> enemyHeros;

    [System.NonSerialized]
    public int myCurLevel;
    private InstSpaceVoidPVE myPVEInfo;
    private InstSpaceVoidPVP myPVPInfo;
    private NonePlaceFlag myHoldFlag;
    [System.NonSerialized]
    public int remainNum;
    private int myMaxLevel;

    /// <summary>
    /// Set in Awake. Flags read myCurLevel through it.
    /// </summary>
    public static NonePlaceCtrl Instance;

    public UILabel myplace;
    public UILabel rule;
    public UILabel rank;
    public UILabel battleinfo;
    public UILabel remainCountGo;
    public UILabel btnreset;
    public UILabel btnmopop;

    private InstKaer instKaer;
    private List<InstKaerElement> kaerElementList;
    private List<InstKaerEquip> kaerEqipList;
    private ReponseBody data;

    private void Awake()
    {
        myplace.GetComponentInChildren<UILabel>().text = _("我的领地");
        rule.GetComponentInChildren<UILabel>().text = _("规则说明");
        rank.GetComponentInChildren<UILabel>().text = _("排行榜");
        battleinfo.GetComponentInChildren<UILabel>().text = _("战报");
        remainCountGo.GetComponentInChildren<UILabel>().text = _("今日剩余重置次数：");
        btnreset.GetComponentInChildren<UILabel>().text = _("重置");
        btnmopop.GetComponentInChildren<UILabel>().text = _("扫荡");

        Instance            = this;
        // The right paging button. ProcessData toggles whether it is enabled.
        button              = rightBtnGo.GetComponent<UIButton>();

        flagPlaceDic = new Dictionary<int, List<Vector3>>();
        flagPlaceDic.Add(1, new List<Vector3>() { new Vector3(-434, 100, 0), new Vector3(-216, 38, 0), new Vector3(-22, -45, 0), new Vector3(200, -10, 0), new Vector3(415, -42, 0) });
        flagPlaceDic.Add(2, new List<Vector3>() { new Vector3(-393, 105, 0), new Vector3(-148, 148, 0), new Vector3(-20, -15, 0), new Vector3(157, -121, 0), new Vector3(384, -76, 0) });
        flagPlaceDic.Add(3, new List<Vector3>() { new Vector3(-411, -21, 0), new Vector3(-224, -136, 0), new Vector3(-20, -40, 0), new Vector3(203, 27, 0), new Vector3(365, -130, 0) });

        modelPlaceDic = new Dictionary<int, List<Vector3>>();
        modelPlaceDic.Add(1, new List<Vector3>() { new Vector3(-2.6f, 0.7f, 0), new Vector3(-1.28f, 0.32f, 0), new Vector3(-0.12f, -0.17f, 0), new Vector3(1.21f, 0.03f, 0), new Vector3(2.5f, -0.15f, 0) });
        modelPlaceDic.Add(2, new List<Vector3>() { new Vector3(-2.34f, 0.73f, 0), new Vector3(-0.88f, 0.99f, 0), new Vector3(-0.1f, 0.01f, 0), new Vector3(0.95f, -0.62f, 0), new Vector3(2.3f, -0.35f, 0) });
        modelPlaceDic.Add(3, new List<Vector3>() { new Vector3(-2.45f, -0.02f, 0), new Vector3(-1.33f, -0.7f, 0), new Vector3(-0.1f, -0.15f, 0), new Vector3(1.23f, 0.27f, 0), new Vector3(2.2f, -0.67f, 0) });
    }

    // Use this for initialization
    void Start() {
        Camera uicamera = GameUiHandler.instance.GetComponentInChildren<Camera>();
        NGUITools.FindInParents<UIAnchor>(rightBtnGo).uiCamera = NGUITools.FindInParents<UIAnchor>(leftBtnGo).uiCamera = uicamera;

        // Initial load. Every later refresh reuses this same request and handler.
        Common.netRequest("92", OpenNonePlace_Handler);
    }

    public void OpenNonePlace_Handler(ReponseBody data) {
        // A flag of 0 means the request failed, so nothing is updated.
        if (data.flag == 0) return;

        if (data.singleParam != null && data.singleParam.Count > 0)
        {
            // The packed field reads "remain,holdLevel[,resetTimes]". For example, "1,12,2" gives
            // remainNum 1, myHoldLevel 12 and a label of "2". A missing third part gives 0, and a
            // negative value shows "0". OnResetHandler later parses this label as the remaining
            // reset count.
            string[] str = data.singleParam[0].indexOrder.Split(',');
            remainNum = int.Parse(str[0]);
            myHoldLevel = int.Parse(str[1]);
            int occupyfloorTimes = (str.Length > 2) ? int.Parse(str[2]): 0;
            remainResetNumLbl.text = occupyfloorTimes >= 0 ? occupyfloorTimes.ToString() : "0";
        }

        this.pvpList = data.instSpaceVoidPVP;
        this.pveList = data.instSpaceVoidPVE;

        myPVPInfo = pvpList.Find(a => {
            return a.userId.Equals(GlobalDataManager.player.userId);
        });

        myPVEInfo = pveList.Find(a => {
            return a.userId.Equals(GlobalDataManager.player.userId);
        });

        // Levels arrive as strings and are parsed here.
        myMaxLevel = int.Parse(myPVEInfo.maxLevel);

        myCurLevel = int.Parse(myPVEInfo.nowLevel);

        if (myCurLevel == 0) {
            mapIndex = 1;
            leftMin = 1;
        } else {
            // Pages of five levels cycle through maps 1, 2, 3. For myCurLevel 7: f=1.4, li=1.4, so
            // map 2; more=2, so leftMin=6 (page 6-10). For 15: f=3, li=0, so map 3; more=0, so
            // leftMin=11. For 16: li=0.2 rounds up to map 1, and leftMin=16.
            float f     = (float)myCurLevel / 5;
            float li    = f % 3;
            mapIndex    = (li == 0) ? mapIndex = 3 : Mathf.CeilToInt(li);
            int more    = myCurLevel % 5;
            leftMin     = (more == 0) ? myCurLevel - 4 : myCurLevel - (more - 1);
        }

        leftBtnGo.SetActive(true);
        rightBtnGo.SetActive(true);

        // The left button is hidden on the first page and the right button on page 96-100. Both
        // are shown on every other page.
        if (leftMin == 1) {
            leftBtnGo.SetActive(false);
        } else if (leftMin == 96) {
            rightBtnGo.SetActive(false);
        }

        ProcessData();
    }

    UIButton button;
    /// <summary>
    /// Redraws the current page from leftMin, mapIndex, pvpList and myCurLevel without any server
    /// call, which is why paging works locally.
    /// </summary>
    void ProcessData() {

        // The right button is enabled only once the player's current level reaches the page's
        // fourth slot. For example, with leftMin 6 it needs myCurLevel of 9 or more.
        button.isEnabled    = true;
        if (myCurLevel < leftMin + 3) {
            button.isEnabled = false;
        }

        map.mainTexture = ResManager.getRes("img/map/" + mapIndex) as Texture;
        flagPlaceList   = flagPlaceDic[mapIndex];
        modelPlaceList  = modelPlaceDic[mapIndex];

        int rightMax = leftMin + 4;

        // Keeps only the occupied records whose level falls on this page.
        List<InstSpaceVoidPVP> pvpRoom = pvpList.FindAll(a => {
            int level = int.Parse(a.inLevel);
            return leftMin <= level && level <= rightMax;
        });
        
        // Clears the previous page's models and occupied slots before rebuilding.
        foreach (GameObject go in others) {
            Destroy(go);
        }

        others.Clear();
        otherHoldList.Clear();
        
        foreach (InstSpaceVoidPVP info in pvpRoom) {
            int level = int.Parse(info.inLevel);
            if (level < 0) {
                continue;
            }

            // Level to slot: level 7 gives 7%5=2, so slot 1; level 10 gives 0, so slot 4. Because
            // leftMin is always 1 mod 5, this matches leftMin + i in the loop below.
            int result = level % 5;
            int flagIndex = (result == 0) ? 4 : result - 1;
            otherHoldList.Add(flagIndex);  

            // The player's own record becomes MyPlace and is remembered in myHoldFlag so that
            // HoldPlaceHandler can clear it later.
            if (info.userId.Equals(GlobalDataManager.player.userId)) {
                myHoldFlag = flagList[flagIndex];
                flagList[flagIndex].SetInfo(level, VoidPlaceLevelState.MyPlace);
            } else {
                flagList[flagIndex].SetInfo(level, VoidPlaceLevelState.OtherHold,info);
            }

            CreateModel(info.heroPhotoId,flagIndex);
        }

        // Every slot is moved to this map's position. Unoccupied slots compare their level with
        // myCurLevel. For myCurLevel 7 on page 6-10: levels 6 and 7 are CanHold, 8 is CanBattle,
        // and 9 and 10 are DisableBattle.
        for (int i = 0; i < 5; i++) {
            int index               = leftMin + i;
            flagList[i].transform.localPosition = flagPlaceList[i];

            if (!otherHoldList.Contains(i)) {
                if (index <= myCurLevel) {
                    flagList[i].SetInfo(index, VoidPlaceLevelState.CanHold);
                } else if (index == myCurLevel + 1) {
                    flagList[i].SetInfo(index, VoidPlaceLevelState.CanBattle);
                } else {
                    flagList[i].SetInfo(index, VoidPlaceLevelState.DisableBattle);
                }
            }
        }
    }

    /// <summary>
    /// Records with no hero photo get no model. The model is parented under the flag's "di/di"
    /// child, found by a scene-wide name lookup. Its particle children are removed, and it is
    /// tracked in others.
    /// </summary>
    void CreateModel(string heroId, int index) {
        if (string.IsNullOrEmpty(heroId)) {
            return;
        }

        string bundleName       = "hero/" + heroId;
        // ++index turns slot 0-4 into object names nonePlaceFlag1 to nonePlaceFlag5.
        GameObject gameObject   = GameObject.Find(string.Format("nonePlaceFlag{0}/di/di", ++index));
        Transform model         = Common.Instantiate(gameObject, ResManager.getRes(bundleName), true).transform;

        model.localRotation     = Quaternion.Euler(0, 150, 0);
        model.localScale        = new Vector3(150, 150, 150);
        Common.GetComponent<UIParticleDepth>(model.gameObject);

        ParticleSystem[] particles = model.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem particle in particles) {
            Destroy(particle.gameObject);
        }

        others.Add(model.gameObject);
    }

    #region 翻页
    /// <summary>
    /// Steps back five levels. mapIndex decrements with wrap-around: 1 becomes 0, 0%3 is 0, so it
    /// becomes 3. Limits are only checked at 1 and 96, relying on the buttons being hidden.
    /// </summary>
    public void OnToLeftClick() {
        SoundManager.clickSound();
        leftMin -= 5;

        if (leftMin == 1) {
            leftBtnGo.SetActive(false);
        }
        if (leftMin < 96) {
            rightBtnGo.SetActive(true);
        }

        --mapIndex;
        int r = mapIndex % 3;
        mapIndex = (r == 0) ? 3 : r;

        ProcessData();
    }

    public void OnToRightClick() {
        SoundManager.clickSound();
        leftMin += 5;

        if (leftMin == 96) {
            rightBtnGo.SetActive(false);
        }

        if (leftMin > 1) {
            leftBtnGo.SetActive(true);
        }

        // Wrap forward: 3 becomes 4, and 4%3 gives 1.
        ++mapIndex;
        int r = mapIndex % 3;
        mapIndex = (r == 0) ? 3 : r;

        ProcessData();
    }
    #endregion

    #region 事件
    public void OnMyPlaceClick() {
        SoundManager.clickSound();
        GameObject go = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/nonePlace/nonePlaceMine") as GameObject, 0);
        NonePlaceMine script = go.GetComponent<NonePlaceMine>();
        script.SetInfo(myHoldLevel);
    }

    public void OnMopUpClick() {
        SoundManager.clickSound();

        // Compares the two string fields. When today's level already equals the maximum, a warning
        // is shown and no request is sent.
        if (myPVEInfo.maxLevel.Equals(myPVEInfo.todayLevel)) {
            SystemManager.ShowWarnInfo(_("已扫荡到挑战的最高领地"));
            return;
        }
        Common.netRequest("94", NonePlaceMopUp_Handler);
    }
    /// <summary>
    /// Shows the result panel with myMaxLevel as it was before the refresh, then reloads the page.
    /// </summary>
    private void NonePlaceMopUp_Handler(ReponseBody data) {
        if (data.flag == 0) return;

        GameObject go = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/nonePlace/nonePlaceMopUp") as GameObject, 0);
        NonePlaceMopUp script = go.GetComponent<NonePlaceMopUp>();
        script.SetInfo(myMaxLevel);

        Common.netRequest("92", OpenNonePlace_Handler);
    }

    public void OnResetClick() {
        SoundManager.clickSound();
        MessageBox.Show(OnResetHandler, _("重置将清空当前进度，是否重置"), string.Empty);
    }

    /// <summary>
    /// Reads the remaining count back from the label written by OpenNonePlace_Handler. At zero, it
    /// shows a dialog whose confirm closes this screen and opens function 33. Otherwise it sends
    /// "95".
    /// </summary>
    void OnResetHandler() {
        int remainRestCount = int.Parse(remainResetNumLbl.text);
        if (remainRestCount == 0)
        {
            MessageBox.Show(() =>
            {
                GameUiHandler.instance.RemoveToGameUi(gameObject, 0f);
                FunctionManager.open(33, null);
            }, _("虚无之境重置次数不足，提升VIP可增加重置次数"), _("升级VIP"));
            return;
        }
        Common.netRequest("95", NonePlaceReset_Handler);
    }

    private void NonePlaceReset_Handler(ReponseBody data) {
        if (data.flag == 0) return;

        Common.netRequest("92", OpenNonePlace_Handler);
    }

    public void OnBattleInfoClick() {
        SoundManager.clickSound();
        GameObject go = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/nonePlace/nonePlaceReport") as GameObject, 0);
    }

    public void OnRankClick() {
        SoundManager.clickSound();
        GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/nonePlace/nonePlaceRank") as GameObject, 0);
    }

    public void OnRuleClick(){
        GameObject go = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/rulePanel") as GameObject, 0);
        RulePanel ruleScript = go.GetComponent<RulePanel>();
        ruleScript.SetInfo(_("1、虚无之境共有100个关卡，玩家必须按顺序依次挑战；\n\n\n\n2、虚无之境每天可进入战斗1次，进入战斗后必须从第一层开始，期间只要未使用重置功能可随时退出该系统，" +
            "再次进入后可继续战斗；\n\n\n\n3、重置功能在任何条件下都不会对占有层产生影响，也不会影响结算收益；\n\n\n\n4、系统会自动记录玩家的最高通关层数，在新一轮的战斗中可使用" +
            "扫荡功能直接到达历时通关最高层；\n\n\n\n5、每个挑战胜利的关卡都可以进行占领，占领后在系统结算时间会按照层数给予相应奖励，并直接发送到玩家的邮箱中；\n\n\n\n" +
            "6、已经被玩家占领的层数可以被其他玩家夺走，其他玩家也可以看见当前占领本层玩家的防守阵容；"));
    }

    #endregion

    #region 事件处理
    /// <summary>
    /// A won battle reloads the page so progress and occupations update.
    /// </summary>
    void BattleWinHandler(CustomEvent obj) {
        Common.netRequest("92", OpenNonePlace_Handler);
    }

    /// <summary>
    /// Asks whether to occupy BattleConst.voidSpaceLevel, which was set by ArrayHandler before the
    /// battle. Both answers send "96" with that level and differ only in the last argument, "1" or
    /// "2".
    /// </summary>
    void NonePlacePvpHoldHandler(CustomEvent e) {
        MessageBox.Show(() => {
            Common.netRequest("96", NonePlaceOccupy, true, BattleConst.voidSpaceLevel + string.Empty, "1");
        }, () => {
            Common.netRequest("96", NonePlaceOccupy, true, BattleConst.voidSpaceLevel + string.Empty, "2");
        }, string.Format(_("是否占领第{0}层"), BattleConst.voidSpaceLevel), string.Empty, string.Empty);
    }

    private void NonePlaceOccupy(ReponseBody data) {
        if (data.flag == 0) return;

        Common.netRequest("92", OpenNonePlace_Handler);
    }

    /// <summary>
    /// Patches the local pvpList instead of reloading. It drops the player's old record and the
    /// record of whoever held that level, then adds the new record. ProcessData then redraws the
    /// page from the patched list.
    /// </summary>
    void HoldPlaceHandler(CustomEvent e) {

        HoldPlaceEvent holdPlaceEvent   = e as HoldPlaceEvent;
        InstSpaceVoidPVP holdInfo       = holdPlaceEvent.HoldInfo;
        int level                       = int.Parse(holdInfo.inLevel);
        myHoldLevel                     = level;
        int result                      = level % 5;
        int flagIndex                   = (result == 0) ? 4 : result - 1;

        myPVPInfo                       = pvpList.Find(a => {
            return a.userId.Equals(GlobalDataManager.player.userId);
        });

        InstSpaceVoidPVP enemyInfo      = pvpList.Find(a => {
            return a.inLevel.Equals(holdInfo.inLevel);
        });

        if (myPVPInfo != null) {
            pvpList.Remove(myPVPInfo);
        }
        if (enemyInfo != null) {
            pvpList.Remove(enemyInfo);
        }

        myPVPInfo = holdInfo;
        pvpList.Add(holdInfo);

        // The previously held flag goes back to CanHold before the new one is marked as the
        // player's.
        if (myHoldFlag != null) {
            myHoldFlag.ClearHoldFlag();
        }

        flagList[flagIndex].HoldPlace();
        myHoldFlag = flagList[flagIndex];

        ProcessData();
    }

    /// <summary>
    /// The arguments are stored in fields because the deploy panel later calls ArrayHandler with no
    /// arguments.
    /// </summary>
    public void OnChallengePvp(List<PlayerPVPHeroInfo> playerPVPHeroInfo,InstSpaceVoidPVP _targetEnemy,List<InstHero> _enemyHeros,InstKaer instKaer, List<InstKaerElement> kaerElementList, List<InstKaerEquip> kaerEqipList, ReponseBody data) {

        SoundManager.clickSound();

        this.targetEnemy        = _targetEnemy;
        this.enemyHeros         = _enemyHeros;
        this.instKaer           = instKaer;
        this.kaerEqipList       = kaerEqipList;
        this.kaerElementList    = kaerElementList;
        this.playerPVPHeroInfo  = playerPVPHeroInfo;
        this.data               = data;

        GameObject go           = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/DeployPanel") as GameObject, 0, true);
        DeploySystem script     = DeploySystem.Instance;
        script.SetInfo(45, ArrayHandler, true);
    }

    /// <summary>
    /// Copies the stored battle inputs into static BattleConst fields for the battle to use.
    /// voidSpaceLevel is read again by NonePlacePvpHoldHandler afterwards. The screen is removed
    /// only when TaskAchievementSystem.Instance exists.
    /// </summary>
    public void ArrayHandler() {
        SoundManager.play("transformBattle", null);

        if (TaskAchievementSystem.Instance != null) {
            GameUiHandler.instance.RemoveToGameUi(Instance.gameObject, 0);
        }

        BattleConst.voidSpaceLevel      = int.Parse(targetEnemy.inLevel);
        BattleConst.pvpHeroItems        = enemyHeros;
        BattleConst.instKaer            = instKaer;
        BattleConst.kaerElementList     = kaerElementList;
        BattleConst.kaerEqipList        = kaerEqipList;
        BattleConst.playerPVPHeroInfo   = playerPVPHeroInfo;
        BattleConst.reponseBody         = data;

        // The checkpoint is the first dictionary row whose indexOrder matches the target's level
        // string.
        DictSpaceVoid dic               = DictManager.findData<DictSpaceVoid>(new string[] { "indexOrder" }, new object[] { targetEnemy.inLevel })[0] as DictSpaceVoid;

        BattleHandler.loadBattle(dic.checkPointId, 1045);
    }
    #endregion

    void OnDestroy() {
        // Frees assets that are no longer referenced once this screen is gone.
        Resources.UnloadUnusedAssets();
    }

    # region 事件注册
    /// <summary>
    /// Registration is paired with OnDisable, so the three handlers fire only while this component
    /// is enabled.
    /// </summary>
    void OnEnable(){
        EventManager.RegisterHandler(EventName.HoldPlace, HoldPlaceHandler);
        EventManager.RegisterHandler(EventName.BattleWin, BattleWinHandler);
        EventManager.RegisterHandler(EventName.NonePlacePvpHold, NonePlacePvpHoldHandler);
    }

    void OnDisable(){
        EventManager.UnRegisterHandler(EventName.BattleWin, BattleWinHandler);
        EventManager.UnRegisterHandler(EventName.HoldPlace, HoldPlaceHandler);
        EventManager.UnRegisterHandler(EventName.NonePlacePvpHold, NonePlacePvpHoldHandler);
    }
    #endregion
}
