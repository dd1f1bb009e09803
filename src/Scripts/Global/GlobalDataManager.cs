/*
 * Holds session-wide state as static fields: login and platform identifiers, the current player,
 * chat and notice queues, battle and guide flags, and cached scene objects. Assigning player runs
 * ShowLevelGuide against the previous player before storing the new one and then broadcasts a
 * PlayerInfoEvent, which is how level-ups queue panels and guide steps. Camera and global object
 * references are found or created on first access. Clean resets the per-login parts when a session
 * ends and leaves server and platform settings in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

using Y4;

/// <summary>
/// 玩家登陆后记录玩家信息
/// </summary>
public class GlobalDataManager
{
    public static bool isIgnoreGuide=false;
    public static bool isSkipGuide=false;

    //当前平台下的服务器标识 平台下唯一
    public static string serverKey = "p1s1";
    #region 聊天数据
    //聊天的缓存队列 
    public static List<ChatMessage> chatMessageList = new List<ChatMessage>();
    #endregion 
	public static string loginFlag;

    public static LitJson.JsonData infoJson;

    #region 保留根镇的进入时间
 
    public static DateTime EnterTownTime;
    #endregion 

    public static string version = string.Empty;
    public static string versionName = string.Empty;

    /// <summary>
    /// 判断当前是否是Obb资源版本
    /// </summary>
    public static bool isObb
    {
        get
        {
            // The value is constant, so any branch on isObb always takes the Obb path.
            return true;
        }
    }

    public static string isUpdateApk = null;
    public static string isShowCenteBtn = null;

    public static string pushId = null;
    #region 战斗镜头处理相关
    /// <summary>
    /// 是否是自动战斗
    /// </summary>
    public static bool isAutoFight = false;
    /// <summary>
    /// 是否缩放时间
    /// </summary>
    public static bool fightScaleTime = false;
    #endregion

    #region 玩家信息相关
    private static InstPlayerTeam _player;  //玩家信息
    /// <summary>
    /// 玩家信息
    /// </summary>
    public static InstPlayerTeam player
    {
        get
        {
            return _player;

        }
        set
        {

            // A null assignment is ignored with a warning, so _player can only be cleared through
            // Clean.
            if (value == null)
            {
                Debug.LogWarning("player =nulll ");
                return;
            }
            // ShowLevelGuide runs before _player changes, so inside it player still holds the
            // previous data to compare against.
            ShowLevelGuide(value);

            _player = value;       //首次登陆                   
            // Listeners receive the event after the new value is stored, so they read the updated
            // player.
            EventManager.SendEvent(new PlayerInfoEvent());

        }
    }
    #endregion


    private static Camera _gameUI = null;


    #region 系统消息相关
    public static Queue<string> NoticeList = new Queue<string>();    

    public static void SetNotice(string text)
    {
        // Notices queue in arrival order; an existing NoticeShow is reactivated, and with none
        // present the text simply stays queued.
        NoticeList.Enqueue(text);
        if (NoticeShow.Instance != null)
            NoticeShow.Instance.gameObject.SetActive(true);
    }


  

    #endregion

    public static Camera gameUI
    {

        get
        {
            if (_gameUI == null)
            {
                // The result is cached; GameObject.Find returns null when no active object named
                // gameUI exists, so the first access needs that object in the scene.
                _gameUI = GameObject.Find("gameUI").GetComponentInChildren<Camera>();

            }
            return _gameUI;
        }
    }
    #region 战斗队伍信息相关                  
    /// <summary>
    /// 玩家进入战斗时的队伍属性
    /// 主要记录开始属性和结束属性
    /// </summary>
    public static InstPlayerTeamProp playerProp = null;
    public static List<GEHero> defendHeroList = new List<GEHero>();   //保存防守方的英雄队列信息，以便人物界面显示，以及防守方的英雄产生数据变动时，显示方能正常显示
    #endregion
    #region 战斗校验相关
    /// <summary>
    /// 过关斩将的消息数据，战斗的校验
    /// </summary>
    public static ReponseBody battleCheckPointData = null;


    #endregion
    #region 经验川引导相关


    public static ExperienceState curState = ExperienceState.None;
    public static DictFactionLiLian dictGE = null;

    public static int skillPointTime = 0;

    public static int LevelId = 0;

    public static string UserName = "";
    #endregion
    #region 过关斩将相关

    public static bool IsSingleRush = true;



    public static List<ConditionProp> RushThingList = new List<ConditionProp>();
    public static List<Condition> SingleRushThing = new List<Condition>();

    public static int AnsweredNum = 0;

    public static int AnswerRightNum = 0;

    public static int AnswerRightNumIncrease = 0;


    #endregion
    #region 回路寺院
    public static int heroAwakeTimes = 0;
    public static int heroSourceTimes = 0;
    #endregion

    #region 第一次登陆进入根镇的引导
    public static bool IsFirstTimeEnterTown = true;
    /// <summary>
    /// 刚登陆时，主角处于朝向邦纳紫的方向
    /// </summary>
    public static float targetAngle = 90;
    #endregion

    #region 组件初始化
    private static GameObject _globalGO = null;

    /// <summary>
    /// 全局静态Objdef
    /// </summary>
    public static GameObject globalGameObject
    {
        get
        {
            if (_globalGO == null)
            {
                initGlobalGameObject();                
            }
            return _globalGO;
        }

    }

    public static void initGlobalGameObject()
    {
        // A found object is reused as it is, so SystemManager and LogManager are added only when
        // this method creates the object.
        _globalGO = GameObject.Find("GlobalStaticObject");
        if (_globalGO == null)
        {
            _globalGO = new GameObject("GlobalStaticObject");
            _globalGO.AddComponent<SystemManager>();
            _globalGO.AddComponent<LogManager>();
        }
    }

    #endregion

    #region 升级相关
    public static List<InstPlayerTeam> upLevelList = new List<InstPlayerTeam>();


    public static void ShowLevelGuide(InstPlayerTeam team)
    {
    
        // On the first assignment there is no previous player, so no level-up panel or guide step
        // is raised.
        if (player == null || string.IsNullOrEmpty(team.level)) return;

        // Levels are strings: a new level above 1 that differs from the stored one counts as a
        // change, and non-numeric text throws from int.Parse.
        if (int.Parse(team.level) > 1 && team.level != player.level)
        {
            //根镇才可以直接升级面板，其他地图先缓存显示，回到根镇升级
			if(Application.loadedLevelName == SceneName.town.ToString())
			{
				// The panel receives both the previous and the new team data.
				GameObject uiObj = GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/hero/levelUp/teamLevelSuccessPanel"), 0, false);
				uiObj.GetComponent<TeamLevelSuccssHandler>().SetInfo(player, team);
			}
			else
			{
				// Only the latest pair is kept: the list is emptied and refilled with the old
				// player at index 0 and the new team at index 1.
				upLevelList.RemoveRange(0,upLevelList.Count);
				upLevelList.Add(player);
                upLevelList.Add(team);
            }

        }

        // Guide steps fire only when landing exactly on the level. Example: going from 11 to 12
        // adds step 200, but 11 to 13 adds nothing, because the new level must equal "12" while
        // the old one is below 12.
        if (team.level == 12 + string.Empty && int.Parse(player.level)<12)
        {
            guideList.Add(200);
        }

        if (team.level == 15 + string.Empty && int.Parse(player.level) < 15)
        {
            guideList.Add(24);
        }
    }
	#endregion

    public static bool isHeroEnterFight = false;                     //是否是英雄列表进入战斗

    /// <summary>
    /// Untyped list; the level checks in ShowLevelGuide add int guide ids to it.
    /// </summary>
    public static ArrayList guideList = new ArrayList();              //启动引导事件

    /// <summary>
    /// Clears the player through the field, so no warning, level check or event runs, and empties
    /// the chat, rush, level-up, guide and notice collections. Fields such as serverKey,
    /// platformId, loginFlag, infoJson, playerProp, defendHeroList and battleCheckPointData keep
    /// their values.
    /// </summary>
    public static void Clean() {

        _player = null;
        // platformUserId is set to null here and to string.Empty at the end, so after Clean it is
        // empty.
        platformUserId = null;

        if (chatMessageList != null)
        {
            chatMessageList.Clear();
        }
        if (SingleRushThing !=null)
        {
            SingleRushThing.Clear();
        }
        if (RushThingList != null)
        {
            RushThingList.Clear();
        }
        if (upLevelList != null) {
            upLevelList.Clear();
        }
        if (guideList != null) {
            guideList.Clear();
        }
        IsFirstTimeEnterTown = true;
        isSkipGuide =false;
        GuideInfo.stepInfo = null;
        ChatSystem.chatDownTimer = 0;
        DataLogic.clean ();
		NoticeList.Clear ();
        isAutoFight = false;
        fightScaleTime = false;
        platformUserId = string.Empty;

    }

    /// <summary>
    /// 渠道标识
    /// // _S代表使用的服务器的编号
    /// </summary>
    public static string platformId = "0";

    /// <summary>
    /// 渠道用户名标识
    /// // _S代表使用的服务器的编号
    /// </summary>
    public static string platformUserId = null;

    public static bool isShowAd = false;

    public static string isSdkClose = null;
}
