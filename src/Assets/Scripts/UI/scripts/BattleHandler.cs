/*
 * Runs one battle scene. It builds the player's and the enemy's lineups from dictionary tables and
 * server data, spawns their models at slots from PositionHandler, and drives turns frame by frame
 * from Update. Loading is staged: loadBattle stores the point and battle type in static fields and
 * loads a scene; Start builds the UI and calls startGame; initInfo picks a player loader;
 * showPlayer spawns heroes and dispatches to an enemy loader; and showNpc spawns the current wave.
 * Both showPlayer and showNpc end with loaderComplete, and turns run only once loadFinish reaches
 * 2. Units fill a speed bar each step and act when it reaches speedLength, while checkIsOver
 * advances waves or ends the fight, and playerWin or showFailResult report the outcome per battle
 * type through static flags shared in BattleLogic and BattleConst.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using I10NLibrary;
using UnityEngine;

/// <summary>
/// Its own transform is set to battle/p1 in Start and moved by iTween to battle/p{n} between waves.
/// </summary>
public class BattleHandler : MonoBehaviour
{
    public static int chooseSceneId;

    /// <summary>
    /// Checkpoint id whose sub-checkpoints loadDictChapterNpcInfos reads and that playerWin
    /// reports; Start copies it from choosePointId, or sets 20 for a test battle.
    /// </summary>
    public int pointID;
    private UILabel timeTxt;
    private UILabel roundTxt;
    private int maxRound;
    /// <summary>
    /// Seconds left on the battle clock; initInfo sets 200 (shown as 03:20) and battleTimeHandler
    /// counts it down, with 0 ending the fight as a loss.
    /// </summary>
    private int restTime;
    /// <summary>
    /// Length of the action bar every unit fills; set in showPlayer and showTTPlayer as maxSpeed *
    /// speedLengthPre, so the fastest unit recorded needs speedLengthPre battle steps per action.
    /// </summary>
    public float speedLength;
    /// <summary>
    /// Current wave, starting at 1; showNpc spawns enemies whose indexOrder equals it, and
    /// moveCameraWithRot advances it.
    /// </summary>
    private int nowRound = 1;
    /// <summary>
    /// Highest speed raised by the enemy loaders; the player loaders leave it untouched. It feeds
    /// speedLength.
    /// </summary>
    private float maxSpeed;
    /// <summary>
    /// Example: maxSpeed 150 gives speedLength 10500, so a speed-150 unit acts every 70 steps and a
    /// speed-75 unit every 140.
    /// </summary>
    private int speedLengthPre = 70;
    /// <summary>
    /// Counts loaderComplete calls; Update runs turns only when it equals 2, i.e. after the player
    /// spawn pass and the enemy spawn pass. moveCameraWithRot drops it back to 1 so the next
    /// showNpc brings it to 2 again.
    /// </summary>
    public static int loadFinish = 0;
    /// <summary>
    /// Keeps nextRound from starting a second wave transition while one is running; cleared at the
    /// end of moveCameraWithRot.
    /// </summary>
    private bool isNeedMoveCamera;
    /// <summary>
    /// Every spawned BattleHeroHandler of both teams in spawn order; that order decides who acts
    /// first when several bars fill in the same step.
    /// </summary>
    public List<BattleHeroHandler> heroItems;
    /// <summary>
    /// Player-side unit data built by the player loaders and consumed by showPlayer.
    /// </summary>
    private List<BattleHeroVo> myHeroItems;
    /// <summary>
    /// Enemy unit data for all waves; showNpc picks the entries of the current wave by indexOrder.
    /// </summary>
    private List<BattleHeroVo> npcHeroItems;
    /// <summary>
    /// Passed to SoundManager.play for the background music and destroyed when a result is shown.
    /// </summary>
    GameObject sound;
    public Camera battleCamera;
    public Camera battleUICamera;

    //下面2项为连接竞技场时用到
    public static int battleType;
    /// <summary>
    /// User id of the last enemy unit loaded; sent with the type-23 loss and win requests.
    /// </summary>
    string targetUserId;

    public float hurtTotle;

    /// <summary>
    /// When true, Start takes the TestStarter path, initInfo starts no clock, and chapter enemies
    /// get blood 1000000.
    /// </summary>
    public static bool isTestBattle;
    /// <summary>
    /// Set by loadBattle; Update returns at once while it is false, even in a test battle.
    /// </summary>
    public static bool isLoadBattle;

    /// <summary>
    /// Star rating sent with the win request; starts at 3 and playerWin lowers it when player units
    /// died.
    /// </summary>
    int statr = 3;

    //战斗总时间
    int battleUseTime;

    /// <summary>
    /// Player-side Kaer handler, attached to BattleUI; supplies stat bonuses in addKaerProp and its
    /// skill fires from Update.
    /// </summary>
    BattleKaerHander battleKaerHander;
    /// <summary>
    /// Enemy-side Kaer handler on its own object; created only for test battles and types 23, 45
    /// and 21, so otherwise it stays null and addKaerProp gives enemies no Kaer bonus.
    /// </summary>
    BattleKaerHander enemyKaerHander;

    /// <summary>
    /// Percent of blood the enemy lost, computed in showFailResult for type 25 and passed to the
    /// result panel.
    /// </summary>
    int bloodPre;
    /// <summary>
    /// Set true when the last wave is cleared; Start resets it.
    /// </summary>
    public static bool isNpcAllDead = false;

    /// <summary>
    /// Win popup that winCallBack fills; it must be assigned before winCallBack runs.
    /// </summary>
    GameObject fightOver;
    /// <summary>
    /// Parent for spawned unit models and spawn effects, found as battle/ps/heros.
    /// </summary>
    GameObject battlePsObj;

    //标记是否可以继续攻击
    int isMarkTime = 0;
    /// <summary>
    /// With isMarkTime, gates battle(): while true, no bar moves until no unit holds marks or
    /// attacks, or until more than 300 waiting calls pass.
    /// </summary>
    bool isMarkOk = true;
    #region 加载场景更改参数信息
    /// <summary>
    /// Point id chosen by loadBattle; Start copies it into pointID, and it selects story talks and
    /// the first-clear guide.
    /// </summary>
    public static int choosePointId = 0;

    #region awake
    /// <summary>
    /// Clone gives this battle its own copy of positions_pint, so later writes to positions leave
    /// the source table intact.
    /// </summary>
    void Awake()
    {
        //战斗加载前要保存好
        PositionHandler.positions = PositionHandler.positions_pint.Clone() as Vector3[,];

        if (!ProgressHandler.isReg)
        {
            if (Application.loadedLevelName.Equals("battle_boss") || Application.loadedLevelName.Equals("battle_Normal05"))
            {
                Destroy(GameObject.Find("StoryCtrl"));
            }

        }
    }
    #endregion

    #region start
    /// <summary>
    /// Builds the battle UI, Kaer handlers, cameras and labels, then calls startGame; it does
    /// nothing when ProgressHandler.isReg is set or when neither isTestBattle nor isLoadBattle is
    /// set.
    /// </summary>
    void Start()
    {
        if (ProgressHandler.isReg)
        {
            return;
        }
        BattleHandler.isNpcAllDead = false;
        // Physics steps every 0.05 seconds, i.e. 20 per second.
        Time.fixedDeltaTime = 0.05f;
        
        //初始化场景
        if (isTestBattle || isLoadBattle)
        {
            // Test path: reads dict.db, fakes a level-50 player, fixes point 20 and mounts
            // BattleUI under testUI; initFightSpeed is not called, so the time scale stays as it
            // was.
            if (isTestBattle)
            {
                DictManager.ReadDb("dict.db");

                Y4.InstPlayerTeam temp = new Y4.InstPlayerTeam();
                temp.level = 50 + string.Empty;
                pointID = 20;
                GameObject battleUI = NGUITools.AddChild(UnityEngine.GameObject.Find("testUI"), ResManager.getRes("ui/BattleUI"));
                battleUI.name = "BattleUI";
                battleUICamera = UnityEngine.GameObject.Find("testUI").transform.Find("Camera").GetComponent<Camera>();
                GlobalDataManager.player = temp;
                enemyKaerHander = new GameObject().AddComponent<BattleKaerHander>();
                enemyKaerHander.isEnemy = true;
                enemyKaerHander.gameObject.name = "enemyKaer";

                battleKaerHander = battleUI.AddComponent<BattleKaerHander>();

            }
            else
            {
                // Created only when null, so entries added by earlier type-71 rounds are kept.
                if (BattleConst.ttBattleInfo == null)
                {
                    BattleConst.ttBattleInfo = new List<int>();
                }
                pointID = choosePointId;
                GameObject battleUI = GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/battle/BattleUI"), 0, false);
                battleUI.name = "BattleUI";
                battleKaerHander = battleUI.AddComponent<BattleKaerHander>();
                battleKaerHander.readKaerProp();

                if (battleType == 23 || battleType == 45 || battleType == 21)
                {
                    enemyKaerHander = new GameObject().AddComponent<BattleKaerHander>();
                    enemyKaerHander.isEnemy = true;
                    enemyKaerHander.gameObject.name = "enemyKaer";
                    enemyKaerHander.readKaerProp();
                }
                battleUICamera = GlobalDataManager.gameUI;

                // Parses GlobalDataManager.player.level, so the player data must already be
                // loaded.
                initFightSpeed();
                if (battleType == 21)
                {
                    battleUICamera.enabled = true;
                }
            }

            sound = new GameObject();
            battleCamera = GameObject.Find("battleCamera").GetComponent<Camera>();

            battlePsObj = GameObject.Find("battle/ps/heros");
            GameObject battleBg = GameObject.Find("battle/p1");
            // Aligns this object with the first waypoint; later waves move it to battle/p2,
            // battle/p3 and so on.
            if (battleBg != null)
            {
                this.transform.localPosition = battleBg.transform.localPosition;
            }
            timeTxt = GameObject.Find("TimeTxt").GetComponent<UILabel>();
            // Matches the initial restTime of 200 seconds; battleTimeHandler rewrites it each
            // second in its own format.
            timeTxt.text = "03:20";
            roundTxt = GameObject.Find("roundTxt").GetComponent<UILabel>();
            // Placeholder wave count; showNpc overwrites it with the real current/max once enemies
            // spawn.
            if (battleType == 1 || battleType == 28)
            {
                roundTxt.text = "1/3";
            }
            else
            {
                roundTxt.text = "1/1";
            }
            Transform timeTrans = GameObject.Find("time").transform;
            // Clears Kaer skill flags left by a previous battle so Update does not fire a stale
            // Kaer skill.
            BattleLogic.isUseKareSkill = false;
            BattleLogic.isEnemyUseKareSkill = false;
            BattleLogic.isPlayingKareSkill = false;
            startGame();
        }
    }
	
    /// <summary>
    /// Entry point for non-test battles: it stores the point and type in statics that Start reads
    /// after the scene loads, hides the game UI and picks a scene by type. Random.Range with ints
    /// excludes the maximum, so Range(1, 5) yields battle_Normal01 to 04 and Range(1, 3) yields
    /// battle_huodong01 or 02.
    /// </summary>
    public static void loadBattle(int pointId, int battleType, Action callBack = null)
    {

        choosePointId = pointId;
        BattleHandler.battleType = battleType;
        chooseSceneId = 0;
        isTestBattle = false;
        //1创建一个battle加载界面。

        GameUiHandler.instance.ShowOrHideUi(false);
        isLoadBattle = true;
        if (DeploySystem.Instance != null)
        {
            GameUiHandler.instance.RemoveToGameUi(DeploySystem.Instance.gameObject, 0);
        }
        //2根据战斗不同的类型加载不同的场景

        string loadScene = string.Empty;
        if (battleType == 23)
        {
            loadScene = "PVP01";
        }
        else if (battleType == 43)
        {
            loadScene = "battle_Normal0" + UnityEngine.Random.Range(1, 5);
        }
        else if (battleType == 25)
        {
            loadScene = "battle_boss";
        }
        else if (battleType == 27)
        {
            loadScene = "battle_huodong0" + UnityEngine.Random.Range(1, 3);
        }
        else if (battleType == 21)
        {
            // Type 21 does not change scene: it adds the battle prefab to the current scene, runs
            // the callback at once and returns, so oldeSceneName is not recorded for it.
            GameObject bloodPVPObj = NGUITools.AddChild(null, ResManager.getRes("battle/battle"));
            bloodPVPObj.name = "battle";
            if (callBack != null)
            {
                callBack.Invoke();
            }
            return;
        }
        else
        {
            // Point 2 always uses battle_Normal01; other points get a random normal scene.
            if (choosePointId == 2)
            {
                loadScene = "battle_Normal01";
            }
            else
            {
                loadScene = "battle_Normal0" + UnityEngine.Random.Range(1, 5);
            }
        }
        // Remembered so types 77 and 78 can return to it from showFailResult.
        BattleConst.oldeSceneName = Application.loadedLevelName;
        SceneManager.LoadBattleScene(loadScene, callBack);
    }
    #endregion
    #endregion
    //开始战斗
    public void startGame()
    {
        // Fresh lists per battle; the loaders started by initInfo fill them.
        myHeroItems = new List<BattleHeroVo>();
        npcHeroItems = new List<BattleHeroVo>();
        initInfo();
    }
	
    /// <summary>
    /// Resets the shared BattleLogic state, registers this instance as BattleLogic.battle and
    /// starts the player loader for the battle type; each player loader ends in showPlayer, which
    /// then loads the enemies.
    /// </summary>
    private void initInfo()
    {
        this.restTime = 200;
        loadFinish = 0;
        BattleConst.loadProgress = 0;
        BattleLogic.totatlKillCount = 0;
        BattleLogic.isPause = false;
        BattleLogic.usingSkillNum.Clear();
        BattleLogic.isOver = false;
        BattleLogic.battle = this;
        BattleLogic.isFinish = false;
        heroItems = new List<BattleHeroHandler>();
        //初始化我方英雄显示信息
        if (isTestBattle)
        {
            // Test battles load enemies right away from the chapter tables, while the test heroes
            // appear only after a 3-second wait.
            StartCoroutine(initTestPlayerInfo());
            loadDictChapterNpcInfos();
        }
        else if (battleType == 21)
        {
            initBloodPvpPlayerHero();
        }
        else if (battleType == 71)
        {
            initTTPlayerHero();
        }
        else
        {
            initPlayerHero();
        }
        //进入战斗后开始读秒
        if (!isTestBattle)
        {
            // Ticks once a second, starting after one second.
            InvokeRepeating("battleTimeHandler", 1, 1);
        }
        SoundManager.play("battle01Bgm", sound, true, true);
    }

    /// <summary>
    /// Applies the saved 1.3x speed choice only from player level 3 up; below that Time.timeScale
    /// is left unchanged.
    /// </summary>
    void initFightSpeed()
    {
        if (int.Parse(GlobalDataManager.player.level) >= 3)
        {
            if (GlobalDataManager.fightScaleTime)
            {
                Time.timeScale = 1.3f;
            }
            else
            {
                Time.timeScale = 1f;
            }
        }
    }
    /// <summary>
    /// 自动战斗开关
    /// </summary>
    public void autoFight()
    {
        GlobalDataManager.isAutoFight = !GlobalDataManager.isAutoFight;
    }
    /// <summary>
    /// 是否1.3倍速
    /// </summary>
    public void setFightSpeed()
    {
        // Flips the saved flag and sets Time.timeScale to match: on gives 1.3, off gives 1.
        if (GlobalDataManager.fightScaleTime)
        {
            GlobalDataManager.fightScaleTime = !GlobalDataManager.fightScaleTime;
            Time.timeScale = 1f;
        }
        else
        {
            GlobalDataManager.fightScaleTime = !GlobalDataManager.fightScaleTime;
            Time.timeScale = 1.3f;
        }
    }

    /// <summary>
    /// 战斗计时器
    /// </summary>
    private void battleTimeHandler()
    {
        // Paused time, such as spawning or talks, does not count against the clock or
        // battleUseTime.
        if (BattleLogic.isPause)
        {
            return;
        }
        battleUseTime++;
        restTime--;
        // Example: restTime 125 gives min 2 and sceed 5, shown as 2 : 05 after the NGUI color
        // prefix.
        int min = restTime / 60;
        int sceed = restTime % 60;
        string timeString;
        if (sceed < 10)
        {
            timeString = min + " : 0" + sceed;
        }
        else
        {
            timeString = min + " : " + sceed;
        }

        if (timeTxt != null)
        {
            timeTxt.text = "[eae0b5]" + timeString;
        }

        // Running out of time is a loss: the tick stops and showFailResult runs.
        if (restTime <= 0)
        {
            CancelInvoke("battleTimeHandler");
            BattleLogic.isOver = true;
            StartCoroutine(showFailResult());
        }

        // Kaer handlers are ticked once per clock second, so they also stop while paused.
        if (battleKaerHander != null)
        {
            battleKaerHander.kaerTime();
        }
        if (enemyKaerHander != null)
        {
            enemyKaerHander.kaerTime();
        }
    }
    #region 初始化英雄
    /// <summary>
    /// 初始化玩家英雄阵容 
    /// </summary>
    public void initPlayerHero()
    {
        // Types above 1000 reuse the row of battleType - 1000; for example, 1045 reads row 45. The
        // row's fightTypeId selects which saved team enters the battle.
        DictFunction dict_ = DictManager.getDataById<DictFunction>(battleType + string.Empty);
        if (battleType > 1000)
        {
            dict_ = DictManager.getDataById<DictFunction>((battleType - 1000) + string.Empty);
        }
        ArrayList instParam = DataLogic.getOnTeamHero(dict_.fightTypeId + string.Empty);

        List<VoInstHero> sortList = new List<VoInstHero>();
        foreach (VoInstHero vo in instParam)
        {
            sortList.Add(vo);
        }
        // Sorts by position and then reverses, so units are added in descending position order;
        // position is compared with its own CompareTo.
        sortList.Sort((VoInstHero a, VoInstHero b) =>
		{
			return a.position.CompareTo(b.position);
		});
        sortList.Reverse();
        foreach (VoInstHero instHero in sortList)
        {
            BattleHeroVo vo = BattleHeroInfoLogic.readplayerHeroInfo(instHero, BattlePropLogic.readPlayerHeroInfo(instHero));
            // Formation slots are 1-based in the data; subtracting 1 gives the 0-based slot used
            // by PositionHandler.positions and isHeroInScope.
            vo.positionId = int.Parse(DataLogic.getHeroFPByTypeAndHeroId(dict_.fightTypeId + string.Empty, instHero.heroId)) - 1;
            // Kaer bonuses check line scope by positionId, so positionId must be set before this
            // call.
            addKaerProp(vo, false);
            myHeroItems.Add(vo);

            GameObject heroUiItem = ResManager.getRes("battle/battleHeroItem") as GameObject;
            GameObject TableList = GameObject.Find("BattleUI/bottom/Grid");
            GameObject item = NGUITools.AddChild(TableList, heroUiItem);
            // The 0_{slot}_ui name is how playerLoaderHandler later finds this card to link it to
            // the spawned model.
            item.name = "0_" + vo.positionId + "_ui";
            item.GetComponent<BattleHeroItemHandler>().setInfo(vo);
            TableList.GetComponent<UIGrid>().Reposition();
        }
        StartCoroutine(showPlayer());
    }

    /// <summary>
    /// Same as initPlayerHero, but it reads the round's lineup from
    /// BattleConst.ttSelfHeroList[ttPvpRound] and uses the index in the descending sort as the
    /// slot.
    /// </summary>
    private void initTTPlayerHero()
    {
        List<VoInstHero> sortList = new List<VoInstHero>();
        ArrayList instParam = BattleConst.ttSelfHeroList[BattleConst.ttPvpRound] as ArrayList;
        ArrayList boosResult = BattleConst.ttSelfPosList[BattleConst.ttPvpRound] as ArrayList;
        foreach (VoInstHero vo in instParam)
        {
            sortList.Add(vo);
        }
        sortList.Sort((VoInstHero a, VoInstHero b) =>
        {
            return a.position.CompareTo(b.position);
        });
        sortList.Reverse();
        for (int i = 0; i < sortList.Count; i++)
        {
            BattleHeroVo vo = BattleHeroInfoLogic.readplayerHeroInfo(sortList[i], BattlePropLogic.readPlayerHeroInfo(sortList[i]));
            vo.positionId = i;
            addKaerProp(vo, false);
            myHeroItems.Add(vo);

            GameObject heroUiItem = ResManager.getRes("battle/battleHeroItem") as GameObject;
            GameObject TableList = GameObject.Find("BattleUI/bottom/Grid");
            GameObject item = NGUITools.AddChild(TableList, heroUiItem);
            item.name = "0_" + vo.positionId + "_ui";
            item.GetComponent<BattleHeroItemHandler>().setInfo(vo);
            TableList.GetComponent<UIGrid>().Reposition();
        }
        StartCoroutine(showPlayer());
    }
	
    /// <summary>
    /// Builds level-50, 5-star unit data from the TestStarter ids, waits 3 seconds, then creates
    /// cards and spawns the units; no Kaer bonus is applied.
    /// </summary>
    private IEnumerator initTestPlayerInfo()
    {
        ArrayList instParam = new ArrayList();
        TestStarter starter = this.gameObject.GetComponent<TestStarter>();
        for (int i = 0; i < starter.heroIds.Count; i++)
        {
            VoInstHero instHeroVo = new VoInstHero(starter.heroIds[i] + string.Empty);
            instHeroVo.heroId = starter.heroIds[i] + string.Empty;
            instHeroVo.rpId = 9 + string.Empty;
            instHeroVo.position = i + string.Empty;
            instHeroVo.star = 5 + string.Empty;
            instHeroVo.level = 50 + string.Empty;
            instParam.Add(instHeroVo);
            Transform prefab = Resources.Load<Transform>("hero/" + instHeroVo.heroId);
        }
        yield return new WaitForSeconds(3);
        foreach (VoInstHero instHero in instParam)
        {
            BattleHeroVo vo = BattleHeroInfoLogic.readHeroInfo(instHero);
            vo.positionId = int.Parse(instHero.position);
            vo.physicsCrit = 200;
            myHeroItems.Add(vo);

            GameObject heroUiItem = ResManager.getRes("battle/battleHeroItem") as GameObject;
            GameObject TableList = GameObject.Find("BattleUI/bottom/Grid");
            GameObject item = NGUITools.AddChild(TableList, heroUiItem);
            item.name = "0_" + vo.positionId + "_ui";
            item.GetComponent<BattleHeroItemHandler>().setInfo(vo);
            TableList.GetComponent<UIGrid>().Reposition();
        }
        StartCoroutine(showPlayer());
        yield return new WaitForSeconds(0.3f);

    }

    /// <summary>
    /// Builds test enemies the same way, all in wave 1 on team 1 with fixed crit and dodge, then
    /// spawns them.
    /// </summary>
    private void initTestNPCInfo()
    {
        ArrayList npcs = new ArrayList();
        TestStarter starter = this.gameObject.GetComponent<TestStarter>();

        for (int i = 0; i < starter.npcIds.Count; i++)
        {
            VoInstHero instHeroVo = new VoInstHero(starter.npcIds[i] + string.Empty);
            instHeroVo.heroId = starter.npcIds[i] + string.Empty;
            instHeroVo.rpId = 9 + string.Empty;
            instHeroVo.position = i + string.Empty;
            instHeroVo.star = 5 + string.Empty;
            instHeroVo.level = 50 + string.Empty;
            npcs.Add(instHeroVo);
        }
        foreach (VoInstHero npc in npcs)
        {
            BattleHeroVo npcVo = BattleHeroInfoLogic.readHeroInfo(npc);
            npcVo.positionId = int.Parse(npc.position);
            npcVo.physicsCrit = 100;
            npcVo.dodge = 100;
            npcVo.indexOrder = 1;
            npcVo.team = 1;
            npcVo.star = int.Parse(npc.star);
            npcHeroItems.Add(npcVo);
        }

        StartCoroutine(showNpc());

    }

    #region 血色竞技场
    /// <summary>
    /// Uses only own units (isSelf "1") that are alive and have a non-zero position; the position
    /// is 1-based, so "1" becomes slot 0. Magic carries over as starting power, and blood only when
    /// it is not "0"; float.Parse then truncation turns "350.7" into 350.
    /// </summary>
    public void initBloodPvpPlayerHero()
    {
        foreach (Y4.InstBloodPVPAttr attr in BattleConst.pvpHeros)
        {
            if (attr.isSelf == "1" && attr.isDie != "1" && attr.position != "0")
            {
                BattleHeroVo vo = BattleHeroInfoLogic.readHeroInfo(DataLogic.getHeroById(attr.heroId));
                vo.positionId = int.Parse(attr.position) - 1;
                vo.lastPower = ((int)float.Parse(attr.magic));
                if (attr.blood != "0")
                {
                    vo.lastBlood = (int)float.Parse(attr.blood);
                }
                myHeroItems.Add(vo);
                GameObject heroUiItem = ResManager.getRes("battle/battleHeroItem") as GameObject;
                GameObject TableList = GameObject.Find("BattleUI/bottom/Grid");
                GameObject item = NGUITools.AddChild(TableList, heroUiItem);
                item.name = "0_" + vo.positionId + "_ui";
                item.GetComponent<BattleHeroItemHandler>().setInfo(vo);
                TableList.GetComponent<UIGrid>().Reposition();
            }
        }
        StartCoroutine(showPlayer());
    }
    #endregion

    /// <summary>
    /// Builds every opponent for wave 1 on team 1 from BattleConst.pvpHeroItems, pairing each with
    /// its PlayerPVPHeroInfo by heroId (null when none matches), applying enemy Kaer bonuses and
    /// tracking the highest speed for speedLength.
    /// </summary>
    public void loadArenaNpcInfos()
    {
        // The local list shadows the field; results go to this.npcHeroItems.
        List<Y4.InstHero> npcHeroItems = BattleConst.pvpHeroItems;
        Y4.PlayerPVPHeroInfo play = null;
        foreach (Y4.InstHero vo in npcHeroItems)
        {
            play = findInfoInList(vo.heroId, BattleConst.playerPVPHeroInfo);
            BattleHeroVo npcVo = BattleHeroInfoLogic.readplayerHeroInfo(vo, BattlePropLogic.readPvpEnemyHeroInfo(vo, play));
            if (npcVo.speed > maxSpeed)
            {
                maxSpeed = npcVo.speed;
            }
            npcVo.indexOrder = 1;
            npcVo.star = int.Parse(vo.star);
            npcVo.team = 1;
            // Overwritten per unit, so the last unit's userId is the one reported.
            targetUserId = vo.userId;
            addKaerProp(npcVo, true);
            this.npcHeroItems.Add(npcVo);
        }
        StartCoroutine(showNpc());
    }

    /// <summary>
    /// Linear search returning the first entry with the same heroId, or null for a null or empty
    /// list or when nothing matches.
    /// </summary>
    private Y4.PlayerPVPHeroInfo findInfoInList(string heroId, List<Y4.PlayerPVPHeroInfo> playerPvpList)
    {
        if (playerPvpList != null && playerPvpList.Count > 0)
        {
            foreach (Y4.PlayerPVPHeroInfo playerPVP in playerPvpList)
            {
                if (heroId == playerPVP.heroId)
                {
                    return playerPVP;
                }
            }
        }
        return null;
    }

    #region 预留的血色竞技场NCP批量初始化(未验证)
    /// <summary>
    /// Enemy units are the records with isSelf not "1" that are alive and placed; each keeps its
    /// stored blood (unless "0") and magic.
    /// </summary>
    public void loadBloodPvpNpcInfos()
    {
        List<Y4.InstBloodPVPAttr> npcHeroItems = BattleConst.pvpHeros;
        foreach (Y4.InstBloodPVPAttr attr in npcHeroItems)
        {
            if (attr.isSelf != "1" && attr.isDie != "1" && attr.position != "0")
            {
                BattleHeroVo npcVo = BattleHeroInfoLogic.readBloodHeroInfo(attr);
                if (npcVo.speed > maxSpeed)
                {
                    maxSpeed = npcVo.speed;
                }
                if (attr.blood != "0")
                {
                    npcVo.lastBlood = (int)float.Parse(attr.blood);
                }
                npcVo.lastPower = (int)float.Parse(attr.magic);
                npcVo.indexOrder = 1;
                npcVo.team = 1;
                npcVo.star = int.Parse(attr.star);
                targetUserId = attr.userId;
                addKaerProp(npcVo, true);
                this.npcHeroItems.Add(npcVo);
                // The grade multipliers run after addKaerProp, so they scale the Kaer bonuses too;
                // for example, blood 1000 with lifeRadio 1.5 becomes 1500.
                if (!string.IsNullOrEmpty(BloodArenaHandler.Instance.bloodPVP.gradeing))
                {
                    DictBloodPVP dictBP = DictManager.getDataById<DictBloodPVP>(BloodArenaHandler.Instance.bloodPVP.gradeing);
                    npcVo.blood *= dictBP.lifeRadio;
                    npcVo.outerHurt *= dictBP.outHurtRadio;
                    npcVo.outerDefense *= dictBP.outDefenceRadio;
                    npcVo.interHurt *= dictBP.innerHurtRadio;
                    npcVo.interDefense *= dictBP.innerDefenceRadio;
                }
            }
        }

        StartCoroutine(showNpc());
    }
    #endregion

    /// <summary>
    /// Finds the stored record for a unit on the given team: team 0 matches records whose isSelf is
    /// not "0" (own units carry "1"), and team 1 matches isSelf not "1". The first record with the
    /// same heroId wins.
    /// </summary>
    private Y4.InstBloodPVPAttr getInstAttr(string heroId, int team)
    {
        foreach (Y4.InstBloodPVPAttr attr in BattleConst.pvpHeros)
        {
            if (attr.isSelf != team + string.Empty && attr.heroId == heroId)
            {
                return attr;
            }
        }
        return null;
    }

    /// <summary>
    /// Builds enemies exactly like loadArenaNpcInfos from BattleConst.pvpHeroItems, all in wave 1.
    /// </summary>
    public void loadVoidSpaceInfos()
    {
        List<Y4.InstHero> instHeroes = BattleConst.pvpHeroItems;

        foreach (Y4.InstHero vo in instHeroes)
        {
            Y4.PlayerPVPHeroInfo play = findInfoInList(vo.heroId, BattleConst.playerPVPHeroInfo);
            BattleHeroVo npcVo = BattleHeroInfoLogic.readplayerHeroInfo(vo, BattlePropLogic.readPvpEnemyHeroInfo(vo, play));
            if (npcVo.speed > maxSpeed)
            {
                maxSpeed = npcVo.speed;
            }
            npcVo.indexOrder = 1;
            npcVo.team = 1;
            npcVo.star = int.Parse(vo.star);
            targetUserId = vo.userId;
            addKaerProp(npcVo, true);
            npcHeroItems.Add(npcVo);
        }
        StartCoroutine(showNpc());
    }

    /// <summary>
    /// Builds a single wave-1 enemy from the DictAbyssType row. Its attribute growth uses a level
    /// of 1 rather than npcVo.level, while crit and dodge grow with npcVo.level.
    /// </summary>
    public void loadArenaNpcAbyss()
    {
        maxRound = 1;
        npcHeroItems = new List<BattleHeroVo>();
        DictAbyssType dictAbyssType = DictManager.getDataById<DictAbyssType>(BattleConst.instAbyss.abyssTypeId);
        BattleHeroVo npcVo = new BattleHeroVo();
        npcVo.type = 1;
        npcVo.positionId = dictAbyssType.fightNpcPosition;
        npcVo.level = dictAbyssType.fightNpcLevel;
        npcVo.fightNpcSkillLevel = dictAbyssType.fightNpcSkillLevel;
        npcVo.indexOrder = 1;

        DictFightNpc dfn = DictManager.getDataById<DictFightNpc>(dictAbyssType.fightNpcId + string.Empty);
        DictFightNpcProp dnfp = DictManager.findData<DictFightNpcProp>(new string[] { "fightNpcId" }, new string[] { dictAbyssType.fightNpcId + string.Empty })[0] as DictFightNpcProp;
        // Example: powerGrowUp 2 and powerRatio 10 give powerPlus 12, so a base-prop row of type 1
        // with blood 5 adds 60 blood.
        float powerPlus = 1 * dnfp.powerGrowUp + dnfp.powerRatio;
        float agilePlus = 1 * dnfp.agileGrowUp + dnfp.agileRatio;
        float wisdomPlus = 1 * dnfp.wisdomGrowUp + dnfp.wisdomRatio;

        npcVo.npcTypeId = dfn.npcTypeId;
        npcVo.zhongZuId = dfn.zhongZuId;
        npcVo.team = 1;
        npcVo.image = dfn.image;
        npcVo.id = dfn.id;

        // When a speed is already recorded, the enemy gets twice that speed and fills its bar
        // first; with maxSpeed 0 it uses the table speed for its level.
        if (maxSpeed > 0)
        {
            npcVo.speed = maxSpeed * 2;//速度至少要大于我方最大值
        }
        else
        {
            npcVo.speed = dnfp.speed + npcVo.level * dnfp.speedGrowUp;
        }
        npcVo.physicsCrit = (int)(dnfp.outerCrit + npcVo.level * dnfp.outerCritGrowUp);
        npcVo.innerCrit = (int)(dnfp.interCrit + npcVo.level * dnfp.interCritGrowUp);
        npcVo.dodge = dnfp.dodgeLevel + npcVo.level * dnfp.dodgeLevelGrowUp;
        if (npcVo.speed > maxSpeed)
        {
            maxSpeed = npcVo.speed;
        }
        ArrayList bps = DictManager.findData<DictBaserProp>(new string[] { "heroAndNpcTypeId" }, new string[] { dfn.npcTypeId + string.Empty });
        foreach (DictBaserProp bp in bps)
        {
            if (bp.propTypeId == 1)
            {
                npcVo.blood += powerPlus * bp.blood;
                npcVo.outerHurt += powerPlus * bp.outerHurt;
                npcVo.interHurt += powerPlus * bp.interHurt;
                npcVo.outerDefense += powerPlus * bp.outerDefense;
                npcVo.interDefense += powerPlus * bp.interDefense;
            }
            else if (bp.propTypeId == 2)
            {
                npcVo.blood += agilePlus * bp.blood;
                npcVo.outerHurt += agilePlus * bp.outerHurt;
                npcVo.interHurt += agilePlus * bp.interHurt;
                npcVo.outerDefense += agilePlus * bp.outerDefense;
                npcVo.interDefense += agilePlus * bp.interDefense;
            }
            else if (bp.propTypeId == 3)
            {
                npcVo.blood += wisdomPlus * bp.blood;
                npcVo.outerHurt += wisdomPlus * bp.outerHurt;
                npcVo.interHurt += wisdomPlus * bp.interHurt;
                npcVo.outerDefense += wisdomPlus * bp.outerDefense;
                npcVo.interDefense += wisdomPlus * bp.interDefense;
            }
        }
        // Base hp plus one level of hp growth, added after the attribute contributions.
        npcVo.blood += dnfp.hp;
        npcVo.blood += 1 * dnfp.hpGrowUp;
        npcVo.star = dfn.npcStar;
        npcHeroItems.Add(npcVo);
        StartCoroutine(showNpc());
    }

    /// <summary>
    /// Adds one side's Kaer bonuses to a unit in two passes and returns the same object. First,
    /// each prop with a listed numeric propId adds a flat value to its stat, limited by
    /// addValueOfLine to the unit's line; other ids are ignored. Second, props 15, 16 and 17 add
    /// prePorpValue / 100 of the already raised power, agile and intellect, converted through the
    /// unit type's DictBaserProp rows into blood, hurt and defense.
    /// </summary>
    private BattleHeroVo addKaerProp(BattleHeroVo vo, bool isEnemy)
    {
        Dictionary<string, BattleKaerProp>.ValueCollection kaerValue;
        if (isEnemy)
        {
            if (enemyKaerHander != null)
            {
                kaerValue = enemyKaerHander.kaerProp.Values;
            }
            else
            {
                kaerValue = null;
            }
        }
        else
        {
            kaerValue = battleKaerHander.kaerProp.Values;
        }
        // An empty or missing prop set leaves the unit untouched, including the percentage pass.
        if (kaerValue != null && kaerValue.Count > 0)
        {
            foreach (BattleKaerProp bkp in kaerValue)
            {
                switch (int.Parse(bkp.propId))
                {
                    case 1:
                        vo.blood += addValueOfLine(bkp, vo.positionId);
                        break;
                    case 9:
                        vo.speed += addValueOfLine(bkp, vo.positionId);
                        break;
                    case 3:
                        vo.outerHurt += addValueOfLine(bkp, vo.positionId);
                        break;
                    case 5:
                        vo.outerDefense += addValueOfLine(bkp, vo.positionId);
                        break;

                    case 4:
                        vo.interHurt += addValueOfLine(bkp, vo.positionId);
                        break;
                    case 6:
                        vo.interDefense += addValueOfLine(bkp, vo.positionId);
                        break;

                    case 10:
                        vo.physicsCrit += (int)addValueOfLine(bkp, vo.positionId);
                        break;
                    case 11:
                        vo.innerCrit += (int)addValueOfLine(bkp, vo.positionId);
                        break;
                    case 7:
                        vo.boolReply += (int)addValueOfLine(bkp, vo.positionId);
                        break;
                    case 8:
                        vo.internalReply += (int)addValueOfLine(bkp, vo.positionId);
                        break;
                    case 12:
                        vo.vampire += (int)addValueOfLine(bkp, vo.positionId);
                        break;
                    case 13:
                        vo.cure += (int)addValueOfLine(bkp, vo.positionId);
                        break;
                    case 21:
                        vo.outhurtreduce += (int)addValueOfLine(bkp, vo.positionId);
                        break;
                    case 22:
                        vo.outhurtincrease += (int)addValueOfLine(bkp, vo.positionId);
                        break;
                    case 23:
                        vo.innerhurtreduce += (int)addValueOfLine(bkp, vo.positionId);
                        break;
                    case 24:
                        vo.innerhurtincrease += (int)addValueOfLine(bkp, vo.positionId);
                        break;
                    case 25:
                        vo.injuryResilience += (int)addValueOfLine(bkp, vo.positionId);
                        break;
                    case 15:
                        vo.power += (int)addValueOfLine(bkp, vo.positionId);
                        break;
                    case 16:
                        vo.agile += (int)addValueOfLine(bkp, vo.positionId);
                        break;
                    case 17:
                        vo.intellect += (int)addValueOfLine(bkp, vo.positionId);
                        break;
                }
            }
            // These use the stats after the flat bonuses above, so a flat 15, 16 or 17 bonus also
            // raises the percentage bonus.
            float addPower = 0f, addAgile = 0f, addLearn = 0f;
            BattleKaerHander kaerHander = isEnemy ? enemyKaerHander : battleKaerHander;
            if (kaerHander.kaerProp.ContainsKey(15 + string.Empty))
            {
                addPower = vo.power * (kaerHander.kaerProp[15 + string.Empty].prePorpValue / 100);
            }
            if (kaerHander.kaerProp.ContainsKey(16 + string.Empty))
            {
                addAgile = vo.agile * (kaerHander.kaerProp[16 + string.Empty].prePorpValue / 100);
            }
            if (kaerHander.kaerProp.ContainsKey(17 + string.Empty))
            {
                addLearn = vo.intellect * (kaerHander.kaerProp[17 + string.Empty].prePorpValue / 100);
            }

            // Example: addPower 12 and a type-1 row with blood 5 add 60 blood; rows of type 2 and
            // 3 use addAgile and addLearn in the same way.
            ArrayList bps = DictManager.findData<DictBaserProp>(new string[] { "heroAndNpcTypeId" }, new string[] { vo.npcTypeId + string.Empty });
            foreach (DictBaserProp bp in bps)
            {
                if (bp.propTypeId == 1)
                {
                    vo.blood += addPower * bp.blood;
                    vo.outerHurt += addPower * bp.outerHurt;
                    vo.interHurt += addPower * bp.interHurt;
                    vo.outerDefense += addPower * bp.outerDefense;
                    vo.interDefense += addPower * bp.interDefense;
                }
                else if (bp.propTypeId == 2)
                {
                    vo.blood += addAgile * bp.blood;
                    vo.outerHurt += addAgile * bp.outerHurt;
                    vo.interHurt += addAgile * bp.interHurt;
                    vo.outerDefense += addAgile * bp.outerDefense;
                    vo.interDefense += addAgile * bp.interDefense;
                }
                else if (bp.propTypeId == 3)
                {
                    vo.blood += addLearn * bp.blood;
                    vo.outerHurt += addLearn * bp.outerHurt;
                    vo.interHurt += addLearn * bp.interHurt;
                    vo.outerDefense += addLearn * bp.outerDefense;
                    vo.interDefense += addLearn * bp.interDefense;
                }
            }
        }
        return vo;
    }

    /// <summary>
    /// Maps a line id to its two slots: 3 covers slots 0 and 1, 26 covers 2 and 3, and 4 covers 4
    /// and 5; any other id covers none.
    /// </summary>
    private bool isHeroInScope(int position, int scope)
    {
        if (scope == 3)
        {
            if (position == 0 || position == 1)
            {
                return true;
            }
        }
        if (scope == 26)
        {
            if (position == 2 || position == 3)
            {
                return true;
            }
        }
        if (scope == 4)
        {
            if (position == 4 || position == 5)
            {
                return true;
            }
        }
        return false;

    }
    private float addValueOfLine(BattleKaerProp kp, int position)
    {
        if (kp.line == 2 || kp.line == 0)
        {
            return kp.propValue;
        }
        if (isHeroInScope(position, kp.line))
        {
            return kp.propValue;
        }
        return 0;
    }
    /// <summary>
    /// Spawns living player units half a second apart, then runs the enemy loader for the battle
    /// type, sets speedLength and counts one loaderComplete. Units without a prefab are skipped
    /// without the wait.
    /// </summary>
    private IEnumerator showPlayer()
    {
        foreach (BattleHeroVo vo in myHeroItems)
        {
            if (!vo.isDead)
            {
                UnityEngine.Object heroPrefab = ResManager.getRes("hero/" + vo.image);
                if (heroPrefab == null)
                {
                    continue;
                }
                StartCoroutine(playerLoaderHandler(UnityEngine.Object.Instantiate(heroPrefab) as GameObject, vo));
            }
            yield return new WaitForSeconds(0.5f);
        }  // 核心加载的地方

        
        #region next single or double is npc
        // Each enemy loader starts showNpc, which runs until its first wait before control returns
        // here; a type with no branch starts no enemy loader from here.
        if (battleType == 1)
        {
            loadDictChapterNpcInfos();
        }
        else if (battleType == 23)//竞技场
        {
            loadArenaNpcInfos();
        }
        else if (battleType == 27)//魔族入侵
        {
            loadDictMonsterNpcInfos();
        }
        else if (battleType == 43)
        {
            loadArenaNpcInfos();
        }
        else if (battleType == 25)
        {
            loadArenaNpcAbyss();
        }
        else if (battleType == 45)
        {
            loadDictChapterNpcInfos();
        }
        else if (battleType == 1045)
        {
            loadVoidSpaceInfos();
        }
        else if (battleType == 21)
        {
            loadBloodPvpNpcInfos();
        }
        else if (battleType == 28)
        {
            loadDictChapterNpcInfos();
        }
        else if (battleType == 71)
        {
            loadTTNpcInfo();
        }
        else if (battleType == 77)
        {
            loadAwakeNpcInfo();
        }
        else if (battleType == 78)
        {
            loadAwakeNpcInfo();
        }
        #endregion

        // Set only after the enemy loaders have raised maxSpeed.
        speedLength = maxSpeed * speedLengthPre;
        loaderComplete();
    }

    /// <summary>
    /// Builds the round's enemies from ttEnemyHeroList[ttPvpRound] in list order, with slot equal
    /// to the index; PVP details come from BattleConst.reponseBody when present, and null is passed
    /// otherwise.
    /// </summary>
    private void loadTTNpcInfo()
    {
        ArrayList reposs = BattleConst.ttEnemyHeroList[BattleConst.ttPvpRound] as ArrayList;
        Y4.PlayerPVPHeroInfo play = null;
        for (int i = 0; i < reposs.Count; i++)
        {
            Y4.InstHero instAttr = reposs[i] as Y4.InstHero;
            BattleHeroVo vo;
            if (BattleConst.reponseBody != null)
            {
                play = findInfoInList(instAttr.heroId, BattleConst.reponseBody.playerPVPHeroInfo);
                vo = BattleHeroInfoLogic.readplayerHeroInfo(instAttr, BattlePropLogic.readPvpEnemyHeroInfo(instAttr, play));
            }
            else
            {
                vo = BattleHeroInfoLogic.readplayerHeroInfo(instAttr, BattlePropLogic.readPvpEnemyHeroInfo(instAttr, null));
            }
            if (vo.speed > maxSpeed)
            {
                maxSpeed = vo.speed;
            }
            vo.positionId = i;
            vo.indexOrder = 1;

            vo.star = int.Parse(instAttr.star);
            vo.team = 1;
            targetUserId = instAttr.userId;
            addKaerProp(vo, true);
            npcHeroItems.Add(vo);
        }
        StartCoroutine(showNpc());
    }
    /// <summary>
    /// 觉醒怪物
    /// </summary>
    private void loadAwakeNpcInfo()
    {
        // Enemies come from BattleConst.awakeEnemyHeroList, all in wave 1; positionId is not
        // assigned here.
        List<Y4.InstHero> reposs = BattleConst.awakeEnemyHeroList;
        foreach (Y4.InstHero instAttr in reposs)
        {
            BattleHeroVo vo = BattleHeroInfoLogic.readplayerHeroInfo(instAttr, BattlePropLogic.readAwakeEnemyHeroInfo(instAttr));
            if (vo.speed > maxSpeed)
            {
                maxSpeed = vo.speed;
            }
            vo.indexOrder = 1;
            vo.star = int.Parse(instAttr.star);
            vo.team = 1;
            targetUserId = instAttr.userId;
            addKaerProp(vo, true);
            npcHeroItems.Add(vo);
        }
        StartCoroutine(showNpc());
    }

    /// <summary>
    /// Spawns player units like showPlayer but without an enemy loader; it sets speedLength, counts
    /// one loaderComplete and then starts showNpc itself.
    /// </summary>
    private IEnumerator showTTPlayer()
    {
        foreach (BattleHeroVo vo in myHeroItems)
        {
            if (!vo.isDead)
            {
                UnityEngine.Object heroPrefab = ResManager.getRes("hero/" + vo.image);
                if (heroPrefab == null)
                {
                    continue;
                }
                StartCoroutine(playerLoaderHandler(UnityEngine.Object.Instantiate(heroPrefab) as GameObject, vo));
            }
            yield return new WaitForSeconds(0.5f);
        }
        speedLength = maxSpeed * speedLengthPre;
        loaderComplete();
        StartCoroutine(showNpc());
    }

    /// <summary>
    /// Spawns one player model: it parks the model off-screen, shows the spawn effect at its slot,
    /// waits 0.3 seconds, wires the handler and adds it to heroItems, then moves it to the slot and
    /// links its UI card. Below 4 stars, the wq_{id}_1 and wq_{id}_2 children are hidden.
    /// </summary>
    private IEnumerator playerLoaderHandler(GameObject obj, BattleHeroVo hvo)
    {
        SoundManager.play("chuansong", 4);
        // Parked out of view so it does not show at the prefab's origin during the delay.
        obj.transform.localPosition = new Vector3(100000, 100000, 100000);
        if (battlePsObj != null)
        {
            obj.transform.parent = battlePsObj.transform;
        }
        obj.transform.localScale = new Vector3(1, 1, 1);

        if (hvo.star < 4)
        {
            Transform wq1 = getWqTransform(obj.transform, "wq_" + hvo.id + "_1");
            Transform wq2 = getWqTransform(obj.transform, "wq_" + hvo.id + "_2");
            if (wq1 != null)
            {
                wq1.gameObject.SetActive(false);
            }
            if (wq2 != null)
            {
                wq2.gameObject.SetActive(false);
            }
        }
        BattleHeroHandler handler = Common.GetComponent<BattleHeroHandler>(obj);
        // Slot table indexed by [team, slot].
        Vector3 ps = PositionHandler.positions[hvo.team, hvo.positionId];
        GameObject eff = NGUITools.AddChild(battlePsObj, ResManager.getRes("battle/CJ_efc_cs"));
        eff.transform.localPosition = ps;
        eff.transform.localRotation = handler.transform.localRotation;
        Destroy(eff, 3f);
        yield return new WaitForSeconds(0.3f);
        handler.HeroInfo = hvo;
        handler.Team = hvo.team;
        handler.battle = this;
        handler.initSkill();
        handler.getSkill(false);
        handler.Postion = hvo.positionId;
        handler.NowSpeedLength = 0;
        // Type 21 carries blood and magic over from the stored record when that unit is alive with
        // blood above 0.
        if (battleType == 21)
        {
            Y4.InstBloodPVPAttr pvparr = getInstAttr(handler.HeroInfo.id, handler.Team);
            if (pvparr != null && pvparr.isDie != "1" && float.Parse(pvparr.blood) > 0)
            {
                handler.NowBlood = float.Parse(pvparr.blood);
                handler.power = (int)float.Parse(pvparr.magic);
            }
        }
        // Added only after the delay, so a unit cannot act or be targeted during its spawn effect.
        heroItems.Add(handler);
        // Name format is team_id_slot; for example, 0_1001_2.
        obj.name = hvo.team + "_" + hvo.id + "_" + hvo.positionId;
        handler.play("Idle1");
        obj.transform.localPosition = ps;
        handler.initLookAt();
        GameObject uiObj = GameObject.Find("0_" + hvo.positionId + "_ui");
        if (uiObj != null)
        {
            uiObj.GetComponent<BattleHeroItemHandler>().handler = handler;
        }
    }

    /// <summary>
    /// Snaps units to their slots, then counts this pass toward the 2 that Update waits for.
    /// </summary>
    private void loaderComplete()
    {
        heroInBattle();
        loadFinish++;
        BattleConst.loadProgress = 1;
    }

    /// <summary>
    /// Refreshes the HP/MP display and snaps every living unit back to its slot; used after
    /// spawning and after a wave transition.
    /// </summary>
    void heroInBattle()
    {
        foreach (BattleHeroHandler hero in heroItems)
        {
            if (hero.isDead) continue;
            hero.upDateHpMp();
            Vector3 ps = PositionHandler.positions[hero.Team, hero.Postion];
            hero.transform.localPosition = ps;
        }
    }

    /// <summary>
    /// 刷新走动的主战斗函数
    /// </summary>
    void Update()
    {
        // Runs turns only when the battle is live and fully loaded, not paused, with no skill in
        // progress and no Kaer skill playing.
        if (!isLoadBattle) return;
        if (!BattleLogic.isOver && !BattleLogic.isFinish && loadFinish == 2 && !BattleLogic.isPause && BattleLogic.usingSkillNum.Count <= 0 && !BattleLogic.isPlayingKareSkill)
        {
            // A queued Kaer skill waits until no unit is mid-attack, then fires and skips the
            // normal turn for this frame; the player's side is checked first.
            if (BattleLogic.isUseKareSkill)
            {
                foreach (BattleHeroHandler hero in heroItems)
                {
                    if (hero != null && hero.isAttack) return;
                }
                battleKaerHander.kareSkill();
                return;
            }
            else if (BattleLogic.isEnemyUseKareSkill)
            {
                foreach (BattleHeroHandler hero in heroItems)
                {
                    if (hero != null && hero.isAttack) return;
                }
                enemyKaerHander.kareSkill();
                return;
            }
            else
            {
                battle();
            }
        }
        // Kaer auto play is polled every frame, outside the turn guard, so it also runs while
        // paused or loading.
        if (battleKaerHander != null)
        {
            battleKaerHander.kaerAutoFight();
        }
        if (enemyKaerHander != null)
        {
            enemyKaerHander.kaerAutoFight();
        }
    }
    /// <summary>
    /// 战斗主函数
    /// </summary>
    void battle()
    {
        // Wait phase: while isMarkOk is true, no bar moves until no unit holds marks or attacks.
        // After more than 300 waiting calls, the marks are cleared and isAttackPlayEnd is reset on
        // every unit, so a lingering mark cannot hold the battle forever.
        if (isMarkOk)
        {
            isMarkTime++;
            foreach (BattleHeroHandler hero in heroItems)
            {
                if (hero != null)
                {
                    if (isMarkTime > 300)
                    {
                        hero.markNum.Clear();
                        hero.isAttackPlayEnd = false;
                    }
                    else
                        if (hero.markNum.Count > 0 || hero.isAttack) return;
                }
            }
            isMarkTime = 0;
            isMarkOk = false;
        }
        // Fill phase: each idle, living unit gains its speed, and several units may attack in one
        // call, in heroItems order.
        foreach (BattleHeroHandler hero in heroItems)
        {
            if (hero == null || hero.isAttack || hero.isDead)
            {
                continue;
            }
            hero.NowSpeedLength += hero.HeroInfo.speed;
            // A unit still marked when its bar fills ends the phase and returns to waiting instead
            // of acting; its bar keeps its value.
            if (hero.markNum.Count > 0 && hero.NowSpeedLength >= speedLength)
            {
                isMarkOk = true;
                return;
            }
            if (hero.NowSpeedLength >= speedLength && hero.isCanAttack())
            {
                // Targets come from the skill's scope around the attacker's slot, chosen from the
                // team the skill aims at (see getTarget).
                hero.getSkill(true);
                List<BattleHeroHandler> battleProps = PositionHandler.getAttackTarget(hero.HeroInfo.positionId, hero.attackingSkill.dictSkil.scopeId, 
                    getTarget(hero.Team, hero.attackingSkill.dictSkil.skillTargetId), hero);
                if (targetsIsCanAttack(battleProps))
                {

                    attack(hero, battleProps);
                    hero.NowSpeedLength = 0;
                }
                else
                {
                    // If a target is missing or mid-attack, the skill choice is stepped back, the
                    // bar stays full and the loop returns to waiting, so the unit retries later.
                    hero.skillOrder--;
                    isMarkOk = true;
                    return;
                }
            }
        }
    }
    /// <summary>
    /// 有操作的攻击
    /// </summary>
    /// <param name="attackHero"></param>
    /// <param name="hitHeros"></param>
    public void attack(BattleHeroHandler attackHero, List<BattleHeroHandler> hitHeros)
    {
        // Skills aimed at a team other than the attacker's own mark each target with the
        // attacker's id_slot, unless isNotMoveBattle is set or the skill's playPosition is 2;
        // battle() waits while any mark remains.
        if (attackHero.attackingSkill.dictSkil.skillTargetId != 1)
        {
            foreach (BattleHeroHandler hero in hitHeros)
            {
                if (!BattleConst.isNotMoveBattle && attackHero.attackingSkill.dictSkil.playPosition != 2)
                {
                    hero.markNum.Add(attackHero.HeroInfo.id + "_" + attackHero.HeroInfo.positionId);
                }
            }
        }
        attackHero.NowTargetList = hitHeros;
        attackHero.heroAttack();
    }
    /// <summary>
    /// 攻击目标是否允许攻击
    /// </summary>
    /// <param name="hitHeros"></param>
    /// <returns></returns>
    private bool targetsIsCanAttack(List<BattleHeroHandler> hitHeros)
    {
        // A null list counts as attackable, and so does an empty one, since the loop never runs.
        if (hitHeros == null) return true;
        foreach (BattleHeroHandler hero in hitHeros)
        {
            if (hero == null || hero.isAttack) return false;
        }
        return true;
    }
    #endregion

    #region 关卡流程控制
    /// <summary>
    /// 玩家回合结束转npc回合
    /// </summary>
    void nextRound()
    {
        // Wave transition: it clears scene leftovers except the listed children, heals survivors,
        // refreshes their skill order and starts the camera move.
        if (isNeedMoveCamera) return;
        isNeedMoveCamera = true;
        BattleLogic.usingSkillNum.Clear();
        Common.ClearChildren(GameObject.Find("battle"), new string[] { "ps", "battleCamera", "p1", "p2", "p3" });
        Common.ClearChildren(GameObject.Find("battle/ps"), new string[] { "heros" });
        List<BattleHeroHandler> adds = getHeroHandlerList(0);
        foreach (BattleHeroHandler hvo in adds)
        {
            if (!hvo.isDead)
            {
                hvo.cleanAllEff();
                NGUITools.AddChild(hvo.gameObject, ResManager.getRes("battle/buff/Buff_huixue"));
                SoundManager.play("huifu", 4);
                // The heal is boolReply plus one twentieth of max blood, capped at max; for
                // example, max 2000 and boolReply 30 heal 130. Power gains internalReply without a
                // cap here.
                int addblood = (int)(hvo.HeroInfo.boolReply + hvo.HeroInfo.blood / 20);
                int addpower = hvo.HeroInfo.internalReply;
                hvo.NowBlood += addblood;
                hvo.power += addpower;
                if (hvo.NowBlood > hvo.HeroInfo.blood)
                {
                    hvo.NowBlood = hvo.HeroInfo.blood;
                }
                hvo.refashSkillOrder();
                hvo.showHpText(addblood);
                hvo.showMpText(addpower);
            }
        }
        StartCoroutine(moveCameraWithRot());
    }

    /// <summary>
    /// After 1.5 seconds it snaps survivors to their slots, plays Run with a smoke effect and moves
    /// this object to battle/p{nowRound + 1} over 3 seconds. iTween calls moveCameraFinish at the
    /// end, which starts showNpc; after its own 3-second wait this coroutine returns units to
    /// Idle1, advances nowRound and sets loadFinish to 1.
    /// </summary>
    private IEnumerator moveCameraWithRot()
    {
        yield return new WaitForSeconds(1.5f);
        heroInBattle();
        List<BattleHeroHandler> hearos = getHeroHandlerList(0);
        foreach (BattleHeroHandler hero in hearos)
        {
            GameObject yanEff = NGUITools.AddChild(hero.gameObject, ResManager.getRes("battle/eff/Efc_tongyong_jiaose_yan"));
            Destroy(yanEff, 3);
            hero.play("Run");
        }
        iTween.MoveTo(gameObject,
            iTween.Hash(
                "position", GameObject.Find("battle/p" + (nowRound + 1)).transform.localPosition,
                "time", 3,
                "easetype", iTween.EaseType.linear,
                "oncomplete", "moveCameraFinish",
                "oncompletetarget", this.gameObject
                )
            );

        yield return new WaitForSeconds(3);
        foreach (BattleHeroHandler hero in hearos)
        {
            hero.play("Idle1");
        }
        nowRound++;
        // Set to 1 so that the loaderComplete at the end of showNpc brings it back to 2 and turns
        // resume.
        loadFinish = 1;
        isNeedMoveCamera = false;
    }

    private void moveCameraFinish()
    {
        BattleLogic.isFinish = false;
        StartCoroutine(showNpc());
    }

    /// <summary>
    /// Spawns one enemy like playerLoaderHandler, except that its weapon parts are always hidden,
    /// it carries its own BattleHeroItemHandler instead of a grid card, and it joins heroItems only
    /// at the very end.
    /// </summary>
    private IEnumerator npcLoaderHandler(GameObject obj, BattleHeroVo hvo)
    {
        obj.transform.position = new Vector3(100000, 100000, 100000);
        obj.transform.parent = battlePsObj.transform;
        BattleHeroHandler handler = Common.GetComponent<BattleHeroHandler>(obj);
        BattleHeroItemHandler itemHandler = obj.AddComponent<BattleHeroItemHandler>();
        Vector3 ps = PositionHandler.positions[hvo.team, hvo.positionId];

        Transform wq1 = getWqTransform(obj.transform, "wq_" + hvo.id + "_1");
        Transform wq2 = getWqTransform(obj.transform, "wq_" + hvo.id + "_2");
        if (wq1 != null)
        {
            wq1.gameObject.SetActive(false);
        }
        if (wq2 != null)
        {
            wq2.gameObject.SetActive(false);
        }
        GameObject eff = NGUITools.AddChild(battlePsObj, ResManager.getRes("battle/CJ_efc_cs"));
        SoundManager.play("chuansong", 4);
        eff.transform.localPosition = ps;
        eff.transform.localRotation = handler.transform.localRotation;
        Destroy(eff, 3f);
        yield return new WaitForSeconds(0.3f);
        handler.HeroInfo = hvo;
        handler.Team = hvo.team;
        handler.battle = this;
        handler.initSkill();
        handler.getSkill(false);
        handler.NowSpeedLength = 0;
        handler.Postion = hvo.positionId;
        if (handler.HeroInfo.outerDefense >= 99999)
        {
            handler.externalOffsetNum = 99999;
        }
        if (handler.HeroInfo.interDefense >= 99999)
        {
            handler.internalOffsetNum = 99999;
        }
        if (battleType == 21)
        {
            Y4.InstBloodPVPAttr pvparr = getInstAttr(handler.HeroInfo.id, handler.Team);
            if (pvparr != null && pvparr.isDie != "1" && float.Parse(pvparr.blood) > 0)
            {
                handler.NowBlood = float.Parse(pvparr.blood);
                handler.power = (int)float.Parse(pvparr.magic);

            }
        }
        obj.name = hvo.team + "_" + hvo.id + "_" + hvo.positionId;
        obj.transform.localPosition = ps;
        handler.play("Idle1");
        handler.initLookAt();
        itemHandler.setInfo(hvo);
        itemHandler.handler = handler;
        heroItems.Add(handler);
    }
    #endregion

    /// <summary>
    /// Pauses the battle and spawns the current wave half a second apart. npcMaxOrder is the
    /// highest indexOrder over all enemy data and is shown as the wave total; for example,
    /// indexOrders 1, 2 and 3 show 1/3 in wave 1.
    /// </summary>
    private IEnumerator showNpc()
    {
        BattleLogic.isPause = true;
        if (battleType == 1)
        {
            GameObject battleRound = NGUITools.AddChild(GameObject.Find("BattleUI"), ResManager.getRes("MUI/battle/battleRound"));
            battleRound.transform.localPosition = new Vector3(0, 250, 0);
            battleRound.GetComponent<BattleRoundHandler>().setInfo(nowRound);
            Destroy(battleRound, 1);
        }
        int npcMaxOrder = 0;
        foreach (BattleHeroVo hvo in npcHeroItems)
        {
            if (hvo.indexOrder > npcMaxOrder)
            {
                npcMaxOrder = hvo.indexOrder;
            }
            // Only living team-1 entries of the current wave spawn; other entries, and entries
            // without a prefab, are skipped without waiting.
            if (hvo.team == 1 && hvo.indexOrder == nowRound && !hvo.isDead)
            {
                UnityEngine.Object heroPrefab = ResManager.getRes("hero/" + hvo.image);
                if (heroPrefab == null)
                {
                    continue;
                }
                StartCoroutine(npcLoaderHandler(UnityEngine.Object.Instantiate(heroPrefab) as GameObject, hvo));
            }
            else {
                continue;
            }
            yield return new WaitForSeconds(0.5f);
        }
        roundTxt.text = "[eae0b5]" + nowRound + "/" + npcMaxOrder;

        // On the first clear of a type-1 point, wave 1 opens with a story talk and the battle
        // stays paused here; otherwise play resumes.
        if (battleType == 1 && nowRound == 1 && int.Parse(GlobalDataManager.player.lastFinishCheckPointId) < choosePointId)
        {
            //剧情
            BattleTalkLogic.ShowBattleTalk(choosePointId + string.Empty, BattleTalkType.BattleStart);
        }
        else
        {
            BattleLogic.isPause = false;
        }
        // Counts toward loadFinish even when no unit spawned.
        loaderComplete();
    }
    /// <summary>
    /// 加载章节npc
    /// </summary>
    public void loadDictChapterNpcInfos()
    {
        // Builds every wave of the checkpoint: each DictSubCheckPoint row is one wave (its
        // indexOrder) and its NPC rows are that wave's enemies; maxRound is the number of rows.
        npcHeroItems = new List<BattleHeroVo>();
        ArrayList sbs = DictManager.findData<DictSubCheckPoint>(new string[] { "checkPointId" }, new string[] { pointID + string.Empty });
        maxRound = sbs.Count;
        foreach (DictSubCheckPoint dbs in sbs)
        {
            ArrayList npcs = DictManager.findData<DictSubCheckPointFightNpc>(new string[] { "subCheckPointId" }, new string[] { dbs.id });
            foreach (DictSubCheckPointFightNpc dbsNpc in npcs)
            {
                BattleHeroVo npcVo = new BattleHeroVo();
                npcVo.type = 1;
                npcVo.positionId = dbsNpc.fightNpcPosition;
                npcVo.level = dbsNpc.fightNpcLevel;
                npcVo.fightNpcSkillLevel = dbsNpc.fightNpcSkillLevel;

                DictFightNpc dfn = DictManager.getDataById<DictFightNpc>(dbsNpc.fightNpcId + string.Empty);
                DictFightNpcProp dnfp = DictManager.findData<DictFightNpcProp>(new string[] { "fightNpcId" }, new string[] { dbsNpc.fightNpcId + string.Empty })[0] as DictFightNpcProp;
                // Example: level 10, powerGrowUp 2 and powerRatio 5 give powerPlus 25.
                float powerPlus = dbsNpc.fightNpcLevel * dnfp.powerGrowUp + dnfp.powerRatio;
                float agilePlus = dbsNpc.fightNpcLevel * dnfp.agileGrowUp + dnfp.agileRatio;
                float wisdomPlus = dbsNpc.fightNpcLevel * dnfp.wisdomGrowUp + dnfp.wisdomRatio;
                npcVo.speed = dnfp.speed + dbsNpc.fightNpcLevel * dnfp.speedGrowUp;
                npcVo.physicsCrit = (int)(dnfp.outerCrit + dbsNpc.fightNpcLevel * dnfp.outerCritGrowUp);
                npcVo.innerCrit = (int)(dnfp.interCrit + dbsNpc.fightNpcLevel * dnfp.interCritGrowUp);
                npcVo.dodge = dnfp.dodgeLevel + dbsNpc.fightNpcLevel * dnfp.dodgeLevelGrowUp;

                npcVo.npcTypeId = dfn.npcTypeId;
                npcVo.zhongZuId = dfn.zhongZuId;
                npcVo.team = 1;
                npcVo.indexOrder = dbs.indexOrder;
                npcVo.image = dfn.image;
                npcVo.id = dfn.id;
                npcVo.star = dfn.npcStar;
                npcVo.sex = dfn.sex;
                npcVo.rpId = dfn.rpId;
                if (npcVo.speed > maxSpeed)
                {
                    maxSpeed = npcVo.speed;
                }
                // Each base-prop row of the NPC type converts one attribute (type 1 power, 2
                // agile, 3 wisdom) into blood, hurt and defense.
                ArrayList bps = DictManager.findData<DictBaserProp>(new string[] { "heroAndNpcTypeId" }, new string[] { dfn.npcTypeId + string.Empty });
                foreach (DictBaserProp bp in bps)
                {
                    if (bp.propTypeId == 1)
                    {
                        npcVo.blood += powerPlus * bp.blood;
                        npcVo.outerHurt += powerPlus * bp.outerHurt;
                        npcVo.interHurt += powerPlus * bp.interHurt;
                        npcVo.outerDefense += powerPlus * bp.outerDefense;
                        npcVo.interDefense += powerPlus * bp.interDefense;
                    }
                    else if (bp.propTypeId == 2)
                    {
                        npcVo.blood += agilePlus * bp.blood;
                        npcVo.outerHurt += agilePlus * bp.outerHurt;
                        npcVo.interHurt += agilePlus * bp.interHurt;
                        npcVo.outerDefense += agilePlus * bp.outerDefense;
                        npcVo.interDefense += agilePlus * bp.interDefense;
                    }
                    else if (bp.propTypeId == 3)
                    {
                        npcVo.blood += wisdomPlus * bp.blood;
                        npcVo.outerHurt += wisdomPlus * bp.outerHurt;
                        npcVo.interHurt += wisdomPlus * bp.interHurt;
                        npcVo.outerDefense += wisdomPlus * bp.outerDefense;
                        npcVo.interDefense += wisdomPlus * bp.interDefense;
                    }
                }
                #region 怪物不需要进阶信息加成 与玩家战斗区分
                npcVo.blood += dnfp.hp;
                npcVo.blood += dbsNpc.fightNpcLevel * dnfp.hpGrowUp;

                // The wave multipliers come last, after hp, so they scale the whole blood value;
                // for example, blood 800 with lifeRadio 1.5 becomes 1200.
                npcVo.blood *= dbs.lifeRadio;
                npcVo.attack = (int)(npcVo.attack * dbs.outHurtRadio);
                npcVo.outerHurt *= dbs.outHurtRadio;
                npcVo.interHurt *= dbs.innerHurtRadio;
                npcVo.interDefense *= dbs.innerDefenceRadio;
                npcVo.outerDefense *= dbs.outDefenceRadio;
                #endregion
                if (isTestBattle)
                {
                    npcVo.blood = 1000000;
                }
                npcHeroItems.Add(npcVo);
            }
        }
        StartCoroutine(showNpc());
    }
    /// <summary>
    /// 加载深渊怪物
    /// </summary>
    public void loadDictMonsterNpcInfos()
    {
        // Builds a single wave from the monster's type rows. Enemy level is the player's level
        // minus levelDiff from the star row, and one random monsterRate is drawn per battle and
        // shared by all enemies.
        npcHeroItems = new List<BattleHeroVo>();
        DictMonster dictMonster = DictManager.getDataById<DictMonster>(BattleConst.instMonster.monsterId);
        maxRound = 1;
        ArrayList npcs = DictManager.findData<DictMonsterNpc>(new string[] { "typeId" }, new string[] { dictMonster.monsterTypeId + string.Empty });
        //加载星级压制系数
        ArrayList ar = DictManager.findData<DictMonsterStarPre>(new string[] { "star" }, new string[] { dictMonster.star + string.Empty });
        DictMonsterStarPre dictMonsterStarPre = ar[0] as DictMonsterStarPre;
        // Float Random.Range can return either end of the range.
        float monsterRate = UnityEngine.Random.Range(dictMonsterStarPre.minHardValue, dictMonsterStarPre.maxHardValue);

        foreach (DictMonsterNpc dbsNpc in npcs)
        {
            BattleHeroVo npcVo = new BattleHeroVo();
            npcVo.type = 1;
            npcVo.positionId = dbsNpc.positionId;
            npcVo.level = int.Parse(GlobalDataManager.player.level) - dictMonsterStarPre.levelDiff;
            npcVo.fightNpcSkillLevel = int.Parse(GlobalDataManager.player.level) - dictMonsterStarPre.skillDiff;
            npcVo.indexOrder = 1;

            DictFightNpc dfn = DictManager.getDataById<DictFightNpc>(dbsNpc.fightNpcId + string.Empty);
            DictFightNpcProp dnfp = DictManager.findData<DictFightNpcProp>(new string[] { "fightNpcId" }, new string[] { dbsNpc.fightNpcId + string.Empty })[0] as DictFightNpcProp;
            float powerPlus = npcVo.level * dnfp.powerGrowUp + dnfp.powerRatio;
            float agilePlus = npcVo.level * dnfp.agileGrowUp + dnfp.agileRatio;
            float wisdomPlus = npcVo.level * dnfp.wisdomGrowUp + dnfp.wisdomRatio;
            npcVo.speed = dnfp.speed + npcVo.level * dnfp.speedGrowUp;
            npcVo.physicsCrit = (int)(dnfp.outerCrit + npcVo.level * dnfp.outerCritGrowUp);
            npcVo.innerCrit = (int)(dnfp.interCrit + npcVo.level * dnfp.interCritGrowUp);
            npcVo.dodge = dnfp.dodgeLevel + npcVo.level * dnfp.dodgeLevelGrowUp;

            npcVo.npcTypeId = dfn.npcTypeId;
            npcVo.zhongZuId = dfn.zhongZuId;
            npcVo.team = 1;
            npcVo.image = dfn.image;
            npcVo.id = dfn.id;
            npcVo.sex = dfn.sex;
            if (npcVo.speed > maxSpeed)
            {
                maxSpeed = npcVo.speed;
            }
            ArrayList bps = DictManager.findData<DictBaserProp>(new string[] { "heroAndNpcTypeId" }, new string[] { dfn.npcTypeId + string.Empty });
            foreach (DictBaserProp bp in bps)
            {
                if (bp.propTypeId == 1)
                {
                    npcVo.blood += powerPlus * bp.blood;
                    npcVo.outerHurt += powerPlus * bp.outerHurt;
                    npcVo.interHurt += powerPlus * bp.interHurt;
                    npcVo.outerDefense += powerPlus * bp.outerDefense;
                    npcVo.interDefense += powerPlus * bp.interDefense;
                }
                else if (bp.propTypeId == 2)
                {
                    npcVo.blood += agilePlus * bp.blood;
                    npcVo.outerHurt += agilePlus * bp.outerHurt;
                    npcVo.interHurt += agilePlus * bp.interHurt;
                    npcVo.outerDefense += agilePlus * bp.outerDefense;
                    npcVo.interDefense += agilePlus * bp.interDefense;
                }
                else if (bp.propTypeId == 3)
                {
                    npcVo.blood += wisdomPlus * bp.blood;
                    npcVo.outerHurt += wisdomPlus * bp.outerHurt;
                    npcVo.interHurt += wisdomPlus * bp.interHurt;
                    npcVo.outerDefense += wisdomPlus * bp.outerDefense;
                    npcVo.interDefense += wisdomPlus * bp.interDefense;
                }
            }
            npcVo.blood += dnfp.hp + npcVo.level * dnfp.hpGrowUp;

            // Hurt and defense are both multiplied by monsterRate * baseAttackPre.
            npcVo.outerHurt = npcVo.outerHurt * monsterRate * dictMonsterStarPre.baseAttackPre;
            npcVo.interHurt = npcVo.interHurt * monsterRate * dictMonsterStarPre.baseAttackPre;
            npcVo.outerDefense = npcVo.outerDefense * monsterRate * dictMonsterStarPre.baseAttackPre;
            npcVo.interDefense = npcVo.interDefense * monsterRate * dictMonsterStarPre.baseAttackPre;
            // Blood grows by a fraction of itself: blood 1000 with monsterRate 1.2 and baseHpPre
            // 0.5 becomes 1600.
            npcVo.blood += npcVo.blood * monsterRate * dictMonsterStarPre.baseHpPre;
            npcHeroItems.Add(npcVo);
        }
        StartCoroutine(showNpc());
    }

    /// <summary>
    /// Points team 0 toward +x and other teams toward -x, aiming 100 units away at the same height.
    /// </summary>
    public void initHeroLookAt(BattleHeroHandler heroHandler)
    {
        if (heroHandler.Team == 0)
        {
            heroHandler.transform.LookAt(new Vector3(heroHandler.transform.position.x + 100, heroHandler.transform.position.y, heroHandler.transform.position.z));
        }
        else
        {
            heroHandler.transform.LookAt(new Vector3(heroHandler.transform.position.x - 100, heroHandler.transform.position.y, heroHandler.transform.position.z));
        }

    }

    //有一方战斗结束
    public void checkIsOver()
    {
        // Enemies are checked first, so if both sides fall together it is treated as a cleared
        // wave. getHeroHandlerList already drops dead units, so a side counts as over when its
        // list is empty.
        bool isNpcOver = true;
        if (BattleLogic.isOver) return;
        List<BattleHeroHandler> npcItems = getHeroHandlerList(1);
        foreach (BattleHeroHandler hvo in npcItems)
        {
            if (!hvo.isDead)
            {
                isNpcOver = false;
            }
        }
        if (isNpcOver)
        {
            // isFinish stops Update's turns before the next wave or the win sequence starts.
            BattleLogic.isFinish = true;
            // More waves left go to nextRound; the last wave goes to the win flow through
            // CheckPointFightOverGuide plus a brief slow motion.
            if (nowRound < maxRound)
            {
                nextRound();
            }
            else
            {
                BattleHandler.isNpcAllDead = true;
                BattleLogic.isOver = true;
                clearBattleEnemyKaer();
                CheckPointFightOverGuide();
                CancelInvoke("battleTimeHandler");
                StartCoroutine(changeTimeScale(0.2f, 1, 0.3f));
            }
            return;
        }


        isNpcOver = true;
        List<BattleHeroHandler> heroItems = getHeroHandlerList(0);
        foreach (BattleHeroHandler hvo in heroItems)
        {
            if (!hvo.isDead)
            {
                isNpcOver = false;
            }
        }

        if (isNpcOver)
        {
            BattleLogic.isFinish = true;
            BattleLogic.isOver = true;
            clearBattleEnemyKaer();
            StartCoroutine(showFailResult());
            CancelInvoke("battleTimeHandler");
            return;
        }
    }

    /// <summary>
    /// Removes the enemy Kaer object when the fight ends, so Update stops polling its auto play.
    /// </summary>
    public void clearBattleEnemyKaer()
    {
        if (enemyKaerHander != null)
        {
            Destroy(enemyKaerHander.gameObject);
        }
    }

    /// <summary>
    /// 通过类型
    /// </summary>
    /// <param name="team"></param>
    /// <returns></returns>
    public List<BattleHeroHandler> getHeroHandlerList(int team)
    {
        // Returns a new list of living units; team -1 means both teams. Destroyed Unity objects
        // compare equal to null and are skipped.
        List<BattleHeroHandler> adds = new List<BattleHeroHandler>();
        if (heroItems != null)
        {
            foreach (BattleHeroHandler hvo in heroItems)
            {
                if (hvo != null && !hvo.isDead)
                {
                    if (team == -1)
                    {
                        adds.Add(hvo);
                    }
                    else if (team == hvo.Team)
                    {
                        adds.Add(hvo);
                    }

                }
            }
        }
        return adds;
    }
    /// <summary>
    /// 获取技能目标类型
    /// 1自己队伍,2对方队伍,3所有人
    /// </summary>
    /// <param name="team"></param>
    /// <param name="targetId"></param>
    /// <returns></returns>
    public List<BattleHeroHandler> getTarget(int team, int targetId)
    {
        // Example: a team-1 unit with targetId 2 gets team 0; ids other than 1 and 2 get everyone.
        if (targetId == 1)
        {
            return getHeroHandlerList(team);
        }
        else if (targetId == 2)
        {
            return team == 0 ? getHeroHandlerList(1) : getHeroHandlerList(0);
        }
        else
        {
            return getHeroHandlerList(-1);
        }
    }

    /// <summary>
    /// Gives 80 power to each living player unit and shows the gain.
    /// </summary>
    public void kaerKillReward()
    {
        foreach (BattleHeroHandler hvo in heroItems)
        {
            if (hvo != null && hvo.Team == 0 && !hvo.isDead)
            {
                hvo.power += 80;
                hvo.showMpText(80);
            }
        }

    }

    /// <summary>
    /// Loss flow: removes BattleUI at once, waits 3 seconds scaled by Time.timeScale, destroys the
    /// music object and sends the loss report for the battle type. Most types then show a failure
    /// panel, either here or in the request callback, and BattleConst.clean runs after the request
    /// is sent.
    /// </summary>
    public IEnumerator showFailResult()
    {
        Destroy(GameObject.Find("BattleUI"));
        yield return new WaitForSeconds(3);

        Destroy(sound);
        NetHandler netHandler = new GameObject().AddComponent<NetHandler>();
        netHandler.isShowLoading = true;
        if (battleType == 23)
        {
            if (FriendHandler.instance != null)
            {
                Common.netRequest("211", pvpFieldCallBack, true, FriendInterflowHandler.instFriend.pid, "2");
            }
            else
            {
                Common.netRequest("53", pvpFieldCallBack, true, targetUserId + string.Empty, "0", ArenaFightResultHandler.instPVPTeam.isRobot,
                ArenaFightResultHandler.instPVPTeam.headPhotoId);
            }
        }
        else if (battleType == 25)//深渊
        {
            foreach (BattleHeroHandler battleHero in heroItems)
            {
                if (battleHero.Team == 1)
                {
                    // Percent of blood the enemy lost, truncated: 300 left of 1200 gives 100 - 25
                    // = 75. With several team-1 units, the last one in heroItems sets it.
                    bloodPre = 100 - (int)((battleHero.NowBlood / battleHero.HeroInfo.blood) * 100);
                }
            }
            Common.netRequest("100", abyssFieldCallBack, true, BattleConst.instAbyss.abyssTypeId, "0", bloodPre + string.Empty, string.Empty + battleUseTime);
        }
        else if (battleType == 1045)//虚空副本
        {
            Common.netRequest("96", voidSpaceFailCallBack, true, BattleConst.voidSpaceLevel + string.Empty, "0");
        }
        else if (battleType == 21)
        {
            thefrozenthroneResult(false);
            // Type 21 reports its unit states and then shows the failure panel right away.
            GameUiHandler.instance.AddToGameUi(ResManager.getRes("fightResult/fightFailure") as GameObject, 0, false);
        }
        else if (battleType == 43)
        {//试练战斗
            Common.netRequest("73", SoulTryFailCallBack, true, SoulTryItemHandler.mainHeroId, "0");
            GameUiHandler.instance.AddToGameUi(ResManager.getRes("fightResult/fightFailure") as GameObject, 0, false);
        }
        else if (battleType == 71)
        {
            // Each type-71 loss records 0 and advances the round, then either reports the win
            // count after the last lineup or reloads the battle for the next round.
            BattleConst.ttPvpRound++;
            BattleConst.ttBattleInfo.Add(0);
            if (BattleConst.ttPvpRound >= BattleConst.ttSelfHeroList.Count)
            {
                Common.netRequest("169", tt_result, true, BattleConst.ttPvpWinCount + string.Empty);
            }
            else
            {
                loadNewBatltleTT();
            }

        }
        else if (battleType == 77 || battleType == 78)
        {
            // Types 77 and 78 go straight back to the scene recorded by loadBattle.
            SceneManager.LoadScene(BattleConst.oldeSceneName, () => { GameUiHandler.instance.uiListShowHandler(); }, true, false);
        }
        else
        {
            GameUiHandler.instance.AddToGameUi(ResManager.getRes("fightResult/fightFailure") as GameObject, 0, false);
        }
        BattleConst.clean();
    }

    private void SoulTryFailCallBack(Y4.ReponseBody data)
    {
    }
    private void voidSpaceFailCallBack(Y4.ReponseBody data)
    {
        GameUiHandler.instance.AddToGameUi(ResManager.getRes("fightResult/fightFailure") as GameObject, 0, false);
    }

    public void abyssFieldCallBack(Y4.ReponseBody data)
    {
        GameObject go = GameUiHandler.instance.AddToGameUi(ResManager.getRes("fightResult/swampFightResult") as GameObject, 0, false);
        go.GetComponent<SwampFightResult>().SetInfo(bloodPre, data);
    }

    /// <summary>
    /// Win flow: stops the clock, stores each player unit's kill count on its saved hero and rates
    /// the fight, then after 2 seconds sends the win report for the battle type. BattleUI and guide
    /// objects are removed and BattleConst is cleaned at the end.
    /// </summary>
    public IEnumerator playerWin()
    {
        CancelInvoke("battleTimeHandler");
        float nodeadNum = 0;
        float maxNum = 0;
        foreach (BattleHeroHandler myhero in heroItems)
        {
            if (myhero.Team == 0)
            {
                if (!myhero.isDead)
                {
                    nodeadNum++;
                }
                maxNum++;
                VoInstHero hero = DataLogic.getHeroById(myhero.HeroInfo.id);
                if (hero != null)
                {
                    hero.KillNum = myhero.killNum;
                }
            }
        }
        // When some units died, the rating is 2 if at least half (rounded up) survive and 1
        // otherwise; for example, with 5 units, 3 alive meets ceil(2.5) = 3 for 2 stars, and 2
        // alive gives 1 star. With no deaths, the current rating (3 at start) is kept.
        if (nodeadNum != maxNum)
        {
            statr = nodeadNum >= Mathf.CeilToInt(maxNum / 2) ? 2 : 1;
        }

        // Type-1 points up to 10 always rate 3 stars.
        if (battleType == 1 && pointID <= 10)
        {
            statr = 3;
        }

        yield return new WaitForSeconds(2);
        if (battleType == 1 || battleType == 0)
        {
            // The win panel and report are skipped when a failure panel already exists.
            if (GameObject.Find("fightFailure") == null)
            {
                fightOver = GameUiHandler.instance.AddToGameUi(ResManager.getRes("fightResult/fightWinResult") as GameObject, 0, false);

                Common.netRequest("7", winCallBack, true, pointID + string.Empty, statr + string.Empty);
            }
        }
        else if (battleType == 28)
        {
            Common.netRequest("7", fightForDotaWinCallBack, true, pointID + string.Empty, statr + string.Empty);
        }
        else if (battleType == 23)
        {
            if (FriendHandler.instance != null)
            {
                Common.netRequest("211", pvpWinCallBack, true, FriendInterflowHandler.instFriend.pid, "1");
            }
            else
            {
                Common.netRequest("53", pvpWinCallBack, true, targetUserId + string.Empty, "1", ArenaFightResultHandler.instPVPTeam.isRobot,
                    ArenaFightResultHandler.instPVPTeam.headPhotoId);
            }
        }
        else if (battleType == 43)//觉醒试练
        {
            Common.netRequest("73", soulTryCallBack, true, SoulTryItemHandler.mainHeroId, "1");
        }
        else if (battleType == 27)
        {
            Common.netRequest("76", TiamathBattleOver_Handler, true, BattleConst.instMonster.monsterId, "1");
        }
        else if (battleType == 25)
        {
            Common.netRequest("100", abyssResult_Handler, true, BattleConst.instAbyss.abyssTypeId, "1", "100", string.Empty + battleUseTime);
        }
        else if (battleType == 45)
        {
            Common.netRequest("93", voidSpaceResult_Handler, true, BattleConst.voidSpaceLevel + string.Empty);
        }
        else if (battleType == 1045)
        {
            Common.netRequest("96", voidSpaceResult_Handler, true, BattleConst.voidSpaceLevel + string.Empty, "-1");
        }
        else if (battleType == 21)
        {
            thefrozenthroneResult(true);

        }
        else if (battleType == 71)
        {
            BattleConst.ttPvpRound++;
            BattleConst.ttPvpWinCount++;
            BattleConst.ttBattleInfo.Add(1);
            if (BattleConst.ttPvpRound >= BattleConst.ttSelfHeroList.Count)
            {
                Common.netRequest("169", tt_result, true, BattleConst.ttPvpWinCount + string.Empty);
            }
            else
            {
                loadNewBatltleTT();
            }
        }
        else if (battleType == 77 || battleType == 78)//觉醒胜利
        {
            // Updates the remaining awaken count from the reply when the flag is 1 and a value
            // came back, then shows the reward panel.
            Common.netRequest("191", delegate(Y4.ReponseBody data)
            {
                if (data.flag == 1 && data.singleParam.Count > 0)
                {
                    GlobalDataManager.heroAwakeTimes = int.Parse(data.singleParam[0].indexOrder);
                }
                GameObject go = GameUiHandler.instance.AddToGameUi(ResManager.getRes("fightResult/fightWinThing") as GameObject, 0, false);
                go.GetComponent<FightWinThingHandler>().SetInfo(data);
            }, true, AwakeFightPanel.awakeHeroId, BattleConst.awakenCheckPoint.id);
        }
        Common.Destroy("Guide");
        Common.Destroy("guideTalkPanel");
        Destroy(GameObject.Find("BattleUI"));
        BattleConst.clean();
    }

    private void loadNewBatltleTT()
    {
        // Reloads type 71 for the next round; the caller has already advanced ttPvpRound.
        loadBattle(0, 71);
    }

    /// <summary>
    /// Fills the fightOver win panel from the reply and refreshes local player data; fightOver must
    /// be set first, which playerWin, voidSpaceResult_Handler and bloodArenaBattleWin_Handler do.
    /// </summary>
    private void winCallBack(Y4.ReponseBody data)
    {
        fightOver.GetComponent<FightWinHandler>().SetViewData(data, statr);
        Destroy(sound);
        if (data.instPlayerThing != null && data.instPlayerThing.Count > 0)
        {
            DataLogic.addTings(data.instPlayerThing);
        }
        if (data.instPlayerTeam != null && data.instPlayerTeam.Count > 0)
        {
            //刷新player信息提到刷新奖励之前,避免主界面的相关信息显示不正确
            GlobalDataManager.player = data.instPlayerTeam[0];
        }
        if (data.instPlayerTeamProp != null && data.instPlayerTeamProp.Count > 0)
        {
            GlobalDataManager.playerProp = data.instPlayerTeamProp[0];//刷新局部
        }
        GameObject go = GameObject.Find("upStar");
        if(go != null){
            go.GetComponent<UpstarPanelHandler>().UpdateNum();
        }
    }

    /// <summary>
    /// Reports one side's state as comma-separated lists in matching order: ids, dead flags (1
    /// dead, 0 alive), current blood, power and max blood. A win reports team 0 and a loss reports
    /// team 1; for example, units 11 (dead) and 12 give "11,12" and "1,0".
    /// </summary>
    private void thefrozenthroneResult(bool isWin)
    {
        string idStr = string.Empty, monsterStr = string.Empty, bloodStr = string.Empty, powerStr = string.Empty, bloodMaxStr = string.Empty;
        int teamType = 1;
        if (isWin)
        {
            teamType = 0;
        }
        foreach (BattleHeroHandler hero in heroItems)
        {

            if (hero.HeroInfo.team == teamType)
            {
                idStr = idStr + hero.HeroInfo.id + ",";
                if (hero.isDead)
                {
                    monsterStr = monsterStr + 1 + ",";
                }
                else
                {
                    monsterStr = monsterStr + 0 + ",";
                }
                bloodStr = bloodStr + (int)hero.NowBlood + ",";
                powerStr = powerStr + hero.power + ",";
                bloodMaxStr = bloodMaxStr + (int)hero.HeroInfo.blood + ",";
            }
        }
        // Drops the trailing comma that the loop appended.
        idStr = idStr.Substring(0, idStr.Length - 1);
        monsterStr = monsterStr.Substring(0, monsterStr.Length - 1);
        bloodStr = bloodStr.Substring(0, bloodStr.Length - 1);
        powerStr = powerStr.Substring(0, powerStr.Length - 1);
        bloodMaxStr = bloodMaxStr.Substring(0, bloodMaxStr.Length - 1);
        if (isWin)
        {
            Common.netRequest("105", bloodArenaBattleWin_Handler, true, idStr, monsterStr, bloodStr, powerStr, bloodMaxStr);
        }
        else
        {
            Common.netRequest("106", bloodArenaBattleFail_Handler, true, idStr, monsterStr, bloodStr, powerStr, bloodMaxStr);
        }
    }

    private void soulTryCallBack(Y4.ReponseBody data)
    {
        GameObject go = GameUiHandler.instance.AddToGameUi(ResManager.getRes("fightResult/fightWinThing") as GameObject, 0, false);
        go.GetComponent<FightWinThingHandler>().SetInfo(data);
    }

    private void fightForDotaWinCallBack(Y4.ReponseBody data)
    {
        GameObject go = GameUiHandler.instance.AddToGameUi(ResManager.getRes("fightResult/fightWinThing") as GameObject, 0, false);
        go.GetComponent<FightWinThingHandler>().SetInfo(data);
    }

    private void pvpWinCallBack(Y4.ReponseBody data)
    {
        // Resolves the team row the same way as initPlayerHero and shows the arena result with the
        // team list and "1"; pvpFieldCallBack does the same with "0".
        DictFunction dict_ = DictManager.getDataById<DictFunction>(battleType + string.Empty);

        

        if (battleType > 1000)
        {
            dict_ = DictManager.getDataById<DictFunction>((battleType - 1000) + string.Empty);
        }
        ArrayList instParam = DataLogic.getOnTeamHero(dict_.fightTypeId + string.Empty);
        GameObject resultUI = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/arena/arenaFightResult") as GameObject, 0, false);
        resultUI.GetComponent<ArenaFightResultHandler>().SetInfo(data, instParam, "1");
    }

    private void pvpFieldCallBack(Y4.ReponseBody data)
    {
        DictFunction dict_ = DictManager.getDataById<DictFunction>(battleType + string.Empty);
        if (battleType > 1000)
        {
            dict_ = DictManager.getDataById<DictFunction>((battleType - 1000) + string.Empty);
        }
        ArrayList instParam = DataLogic.getOnTeamHero(dict_.fightTypeId + string.Empty);
        GameObject resultUI = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/arena/arenaFightResult") as GameObject, 0, false);
        resultUI.GetComponent<ArenaFightResultHandler>().SetInfo(data, instParam, "0");
    }

    private void TiamathBattleOver_Handler(Y4.ReponseBody data)
    {
        GameObject go = GameUiHandler.instance.AddToGameUi(ResManager.getRes("fightResult/fightWinThing") as GameObject, 0, false);
        go.GetComponent<FightWinThingHandler>().SetInfo(data);
    }

    private void abyssResult_Handler(Y4.ReponseBody data)
    {
        GameObject go = GameUiHandler.instance.AddToGameUi(ResManager.getRes("fightResult/swampFightResult") as GameObject, 0, false);
        go.GetComponent<SwampFightResult>().SetInfo(100, data);
    }

    private void voidSpaceResult_Handler(Y4.ReponseBody data)
    {
        fightOver = GameUiHandler.instance.AddToGameUi(ResManager.getRes("fightResult/fightWinResult") as GameObject, 0, false);
        winCallBack(data);
    }

    private void bloodArenaBattleWin_Handler(Y4.ReponseBody data)
    {
        fightOver = GameUiHandler.instance.AddToGameUi(ResManager.getRes("fightResult/fightWinResult") as GameObject, 0, false);
        winCallBack(data);
    }

    private void bloodArenaBattleFail_Handler(Y4.ReponseBody data)
    {
    }
    private void tt_result(Y4.ReponseBody data)
    {
        TTDetailHandler.ShowFightResult(BattleConst.ttBattleInfo, data);
    }

    /// <summary>
    /// Searches obj and its descendants for the first Transform with that name;
    /// GetComponentsInChildren without arguments skips inactive children, so an already hidden part
    /// is not found.
    /// </summary>
    private Transform getWqTransform(Transform obj, string name)
    {
        foreach (Transform trans in obj.GetComponentsInChildren<Transform>())
        {
            if (trans != null && trans.name == name)
            {
                return trans;
            }
        }
        return null;
    }

    /// <summary>
    /// Handler for the end-of-battle talk: it shows the win and unsubscribes so it runs once.
    /// </summary>
    private void TalkResult()
    {
        showFightWin();
        BattleTalkLogic.thingHandler -= TalkResult;
    }

    /// <summary>
    /// Chooses what happens before playerWin. The one-time case (type 1, point 2 right after point
    /// 1, PlayerPrefs flag not yet 1) spawns three effect balls and a guide whose end triggers
    /// FightOverResult, then stores the flag so it does not repeat for that user id. First clears
    /// of other type-1 points play the end talk, calling TalkResult directly if no talk was shown;
    /// everything else goes straight to the win.
    /// </summary>
    private void CheckPointFightOverGuide()
    {
        int check = PlayerPrefs.GetInt("special" + GlobalDataManager.player.userId + "showKaer");
        if (check != 1 && choosePointId == 2 && int.Parse(GlobalDataManager.player.lastFinishCheckPointId) == 1 && battleType == 1)
        {
            battleKaerHander.showKaerItem(false);
            GameObject effectObj1 = (GameObject)Instantiate(Resources.Load("battle/story/kaer_ball_02_001"));
            effectObj1.name = "effectObj1";
            Vector3 pos1 = new Vector3(37.92f, 0.7944188f, 6.283843f);
            effectObj1.transform.localPosition = pos1;

            GameObject effectObj2 = (GameObject)Instantiate(Resources.Load("battle/story/kaer_ball_02_002"));
            effectObj2.name = "effectObj2";
            Vector3 pos2 = new Vector3(36.8f, 0.9348516f, 3.928486f);
            effectObj2.transform.localPosition = pos2;

            GameObject effectObj3 = (GameObject)Instantiate(Resources.Load("battle/story/kaer_ball_02_003"));
            effectObj3.name = "effectObj3";
            Vector3 pos3 = new Vector3(38.3f, 0.8176901f, 5.004669f);
            effectObj3.transform.localPosition = pos3;

            GuideHandler.guideEndHandler += FightOverResult;
            GuideHandler.showGuide(new string[] { "guideTalkPanel/talkBg,0" }, new string[] { CharConfig.Instance.clickGetHY }
                , new ArrayList { new Vector3(244.06f, 273.2f, 0), null, null }, 34);

            PlayerPrefs.SetInt("special" + GlobalDataManager.player.userId + "showKaer", 1);

        }
        else
        {
            if (battleType == 1)
            {
                if (int.Parse(GlobalDataManager.player.lastFinishCheckPointId) < choosePointId)
                {
                    BattleTalkLogic.thingHandler += TalkResult;
                    bool isShowTalk = BattleTalkLogic.ShowBattleTalk(choosePointId + string.Empty, BattleTalkType.BattleEnd);
                    if (!isShowTalk)
                    {
                        TalkResult();
                    }
                }
                else
                {
                    showFightWin();
                }
            }
            else
            {
                showFightWin();
            }
        }
    }

    void showFightWin()
    {
        StartCoroutine(playerWin());
    }

    void FightOverResult()
    {
        // Only the first ball has an oncomplete, so OnFlyComplete runs once, after 1.5 seconds.
        iTween.MoveTo(GameObject.Find("effectObj1"), iTween.Hash("position", new Vector3(36.07f, 1.02f, 0.2f), "easetype", iTween.EaseType.linear, "oncomplete", "OnFlyComplete", "oncompletetarget", this.gameObject, "time", 1.5f));
        iTween.MoveTo(GameObject.Find("effectObj2"), iTween.Hash("position", new Vector3(36.07f, 1.02f, 0.2f), "easetype", iTween.EaseType.linear, "oncompletetarget", this.gameObject, "time", 1.5f));
        iTween.MoveTo(GameObject.Find("effectObj3"), iTween.Hash("position", new Vector3(36.07f, 1.02f, 0.2f), "easetype", iTween.EaseType.linear, "oncompletetarget", this.gameObject, "time", 1.5f));
    }

    /// <summary>
    /// Restores the Kaer item, removes the balls, unsubscribes from guide end and starts the win
    /// flow.
    /// </summary>
    private void OnFlyComplete()
    {
        battleKaerHander.showKaerItem(true);
        Destroy(GameObject.Find("effectObj1"));
        Destroy(GameObject.Find("effectObj2"));
        Destroy(GameObject.Find("effectObj3"));
        GuideHandler.guideEndHandler -= FightOverResult;
        StartCoroutine(playerWin());
    }
    #region 慢镜头效果
    /// <summary>
    /// Slow motion after the final wave: it waits 0.5 seconds, plays Idle3 on the survivors, drops
    /// the scale to toTime for delTime scaled seconds, then sets it to fromTime. With 0.2 and 0.3,
    /// the slow part lasts 1.5 real seconds, and the scale ends at 1 even if 1.3x speed was on.
    /// </summary>
    IEnumerator changeTimeScale(float toTime, float fromTime, float delTime)
    {
        yield return new WaitForSeconds(0.5f);
        List<BattleHeroHandler> winHeros = getHeroHandlerList(0);
        //播放赢得一方的motion
        foreach (BattleHeroHandler heroHandler in winHeros)
        {
            heroHandler.play("Idle3");
        }

        Time.timeScale = toTime;
        yield return new WaitForSeconds(delTime);
        Time.timeScale = fromTime;
    }
    #endregion
    #region 震屏效果
    /// <summary>
    /// Shakes battleCamera by up to 0.2 on each axis for 0.2 seconds.
    /// </summary>
    public void shakeBatleCamera()
    {
        iTween.ShakePosition(GameObject.Find("battleCamera"), new Vector3(0.2f, 0.2f, 0.2f), 0.2f);
    }
    #endregion
    /// <summary>
    /// This method and showTypeEff forward to the player-side Kaer handler.
    /// </summary>
    public void setKaer(int heroTypeId)
    {
        battleKaerHander.setKare(heroTypeId);
    }
    public void showTypeEff(int heroTypeId, Vector3 pos)
    {
        battleKaerHander.showTypeEff(heroTypeId, pos);
    }
}
