/*
 * Holds static state and constants shared across battle scripts: team ids, animation state names,
 * power and kare cooldown values, and per-mode data for PVP, world boss, abyss, ladder and
 * awakening battles. clean resets part of this state, covering the PVP, monster, abyss and
 * test-hero references, the two kare lists and the response body. The ladder, awakening,
 * voidSpaceLevel, abyssProp, instKaer and playerPVPHeroInfo fields keep their values through
 * clean. isNotMoveBattle is derived from BattleHandler.battleType rather than stored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Y4;
using ProtoBuf;

public class BattleConst : MonoBehaviour {
    public static string oldeSceneName = string.Empty;
    
    public const int LeftTeam = 0;
    public const int RightTeam = 1;
    
    public const string eff_wenzidiaoxue = "battle/eff/efc_tongyong_wenzidiaoxue";
    public const int maxPower = 1000;
    public const int kaerRewardPower = 80;
    public static InstKaer instKaer;
    /// <summary>
    /// These two lists are created up front and only ever cleared in place, never set to null, so
    /// readers can iterate them without a null check.
    /// </summary>
    public static List<InstKaerElement> kaerElementList = new List<InstKaerElement>();
    public static List<InstKaerEquip> kaerEqipList = new List<InstKaerEquip>();
    public static ReponseBody reponseBody;

    /// <summary>
    /// These mode fields start as null and are set back to null by clean, so code reading them must
    /// handle null.
    /// </summary>
    public static List<InstHero> pvpHeroItems = null;//PVP
    public static List<PlayerPVPHeroInfo> playerPVPHeroInfo = null;
    public static List<InstBloodPVPAttr> pvpHeros = null;
    public static int voidSpaceLevel = 0;//虚空试练

    public static InstMonster instMonster = null;//世界BOSS pbcontent

    public static InstAbyss instAbyss = null; //绝域 pbcontent

    public static float abyssProp = 0.0f;//绝域血量库
    public static List<VoInstHero> testHeros = null;//调试功能 testheros

    public const int npc = 1;

    public const string Animation_Idle1 = "Idle1";
    public const string Animation_Idle3 = "Idle3";
    public const string Animation_Run = "Run";
    public const string Animation_Attack = "Attack";
    public const string Animation_Skill1 = "Skill1";
    public const string Animation_Skill2 = "Skill2";
    public const string Animation_Skill3 = "Skill3";
    public const string Animation_Skill4 = "Skill4";
    public const string Animation_Hurt = "Hurt";
    public const string Animation_Die = "Die";

    public const int boy = 1;
    public const int gril = 2;

    //卡尔技能cd为30
    public static int kaerSilllCd = 30;


    //进度条
    public static int loadProgress = 0;

    /// <summary>
    /// 卡尔技能cd
    /// </summary>
    public const int kaerSilllCd_const = 30;

    /// <summary>
    /// 天梯战斗已选择的英雄
    /// </summary>
    public static ArrayList ttSelfHeroList = null;
    /// <summary>
    /// 天梯战斗已选择的英雄站位
    /// </summary>
    public static ArrayList ttSelfPosList = null;
    /// <summary>
    /// 天梯战斗已选择的英雄
    /// </summary>
    public static ArrayList ttEnemyHeroList = null;
    /// <summary>
    /// 天梯战斗已选择的英雄站位
    /// </summary>
    public static ArrayList ttEnemyPosList = null;

    /// <summary>
    /// 天梯战斗已胜利次数
    /// </summary>
    public static int ttPvpWinCount = 0;

    /// <summary>
    /// 天梯战斗局数
    /// </summary>
    public static int ttPvpRound = 0;

    /// <summary>
    /// 缓存用来计算属性变化的数据结构
    /// </summary>
    public static List<int> ttBattleInfo = null;

    /// <summary>
    /// 英雄觉醒，敌方关卡英雄集合
    /// </summary>
    public static List<Y4.InstHero> awakeEnemyHeroList = null;

    /// <summary>
    /// 英雄觉醒关卡属性，不同的关卡不同的
    /// </summary>
    public static DictHeroAwakenCheckPoint awakenCheckPoint = null;

    /// <summary>
    /// The kare lists are emptied in place, so any other holder of the same list instance also sees
    /// it empty after this call.
    /// </summary>
    public static void clean()
    {
        pvpHeroItems = null;
        instMonster = null;
        instAbyss = null;
        testHeros = null;
        pvpHeros = null;
        kaerElementList.Clear();
        kaerEqipList.Clear();
        reponseBody = null;
    }

    public static bool isNotMoveBattle
    {
        // True only for battleType 25 or 27; every other value gives false.
        get { return BattleHandler.battleType == 25 || BattleHandler.battleType == 27; }
    }
}
