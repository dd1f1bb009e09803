/*
 * Loads a SQLite database of dictionary tables and answers typed queries against it, caching every
 * result in memory. ReadDb must run first. It rebuilds the class-name-to-table-name map, copies
 * the database from the Android package's assets into the persistent data folder when no copy
 * exists there yet, and opens the shared connection. FindData, getDataById and
 * GetObjcetListByClass each turn the generic type's name into a table name through that map. They
 * then build a parameterized SQL query and keep the result in the static cache, so later identical
 * requests skip the database. All state is static and shared by every caller.
 */
using System.Collections;
using System.Collections.Generic;
using Y4;
using UnityEngine;
using System.IO;
using SQLite4Unity3d;
/// <summary>
/// Every member is static, so the connection, the map and the cache live for the whole process. No
/// shown code removes a cache entry, so results reflect the database as it was at the first query
/// of each kind.
/// </summary>
public class DictManager
{
    /// <summary>
    /// Null until ReadDb runs, and every query method reads it, so ReadDb must be called before any
    /// query.
    /// </summary>
    private static ISQLiteConnection _connection;
    private static Hashtable name_Class = new Hashtable();
    /// <summary>
    /// Keys are unqualified class names and values are SQL table names. Lookups use
    /// typeof(T).ToString(), which includes any namespace, so a query type only matches when its
    /// full name equals a key here exactly.
    /// </summary>
    private static Hashtable name_tableName = new Hashtable();
    //所有sql查询缓存数据
    private static Hashtable sql_data = new Hashtable();

    public static void ReadDb(string DatabaseName)
    {
        // Clearing first is needed because initRegisterClass uses Hashtable.Add, which throws on a
        // key that already exists; a second ReadDb call would otherwise fail. The query cache
        // sql_data is not cleared here, so results cached from an earlier call remain.
        if (name_tableName.Keys.Count > 0)
        {
            name_tableName.Clear();
        }
        initRegisterClass();
        Factory factory = new Factory();
        // The database is opened from the writable persistent data folder; for example,
        // ReadDb("game.db") gives "<persistentDataPath>/game.db".
        string databasePath = string.Format(@"{0}/{1}", Application.persistentDataPath, DatabaseName);
        // The copy only happens when the file is absent, so an existing file is used as is even if
        // the packaged database differs from it.
        if (!File.Exists(databasePath))
        {
            Debug.Log("文件不存在");
            WWW www = new WWW("jar:file://" + Application.dataPath + "!/assets/" + DatabaseName);
            // Waits synchronously, so the file is written to disk before the connection is opened
            // below.
            while (!www.isDone)
            {
                    
            }
            // Writes only when the request reported no error and returned data. An empty result
            // counts as a failure, so no zero-byte file is left behind that would make the next
            // run skip the copy.
            if (string.IsNullOrEmpty(www.error) && www.bytes != null && www.bytes.Length > 0)
            {
                File.WriteAllBytes(databasePath, www.bytes);
                Debug.Log("文件拷贝完成");
            }
            else
            {
                // After a failed copy execution continues, and the connection below is still
                // created at the same path.
                Debug.LogError("文件拷贝失败: " + www.error);
            }
        }
        string databasePath2 = databasePath;
        // Replaces the shared connection that every query method uses; a connection opened by an
        // earlier call is not closed here.
        _connection = factory.Create(databasePath2);
     
        Debug.Log("path: " + databasePath2);

    }
    /// <summary>
    /// Closes the shared connection if one was opened. The field still holds the closed connection
    /// and the cache keeps its data, so cached results are still returned, while uncached queries
    /// go to the closed connection.
    /// </summary>
    public static void close()
    {
        if (_connection != null)
        {
            _connection.Close();
        }
    }

    /// <summary>
    /// Runs the same query and cache path as FindData, then copies the results into a non-generic
    /// ArrayList. The ArrayList is new on each call, but its elements are the cached objects.
    /// </summary>
    public static ArrayList findData<T>(string[] prt, params object[] values) where T : new()
    {
        List<T> arr = FindData<T>(prt, values);
        ArrayList temparr = new ArrayList(arr);

        return temparr;
    }
    //查询所有属性为xx的类型对象
    public static List<T> FindData<T>(string[] prt, params object[] values) where T : new()
    {


        // prt holds column names and values holds the matching values, paired by index. prt must
        // have at least one entry, because prt[0] is used unconditionally, and values must have at
        // least as many entries as prt. The type name serves both as the map key and as the cache
        // key prefix.
        string tableName = typeof(T).ToString();

        string keyCoathe = tableName;
        for (int i = 0; i < prt.Length; i++)
        {
            // The cache key is the type name followed by each column and value. For example, T =
            // DictHero, prt = {"heroId","star"} and values = {3, 5} give "DictHeroheroId3star5".
            keyCoathe += prt[i] + values[i];
        }

        // Column names are concatenated into the SQL text, while values go in as "?" parameters.
        // For the example above this builds "select * from Dict_Hero where heroId=? and star=?".
        string sql = "select * from " + name_tableName[tableName] + " where " + prt[0] + "=?";
        for (int i = 1; i < prt.Length; i++)
        {
            sql += " and " + prt[i] + "=?";
        }

        List<T> arr = null;
        // A hit returns the same list object that was stored, so callers share it and any change
        // one makes to it is seen by later callers.
        if (sql_data[keyCoathe] != null) {
            arr = sql_data[keyCoathe] as List<T>;
        }

        if (arr == null) {
            // An empty result list is cached too, so a query with no matching rows is not sent to
            // the database again.
            arr = _connection.Query<T>(sql, values);
        }

        // On a cache hit this stores the same list again; on a miss it adds the newly queried
        // list.
        if (sql_data.ContainsKey(keyCoathe))
        {
            sql_data[keyCoathe] = arr;
        }
        else
        {
            sql_data.Add(keyCoathe, arr);
        }

        return arr;
    }
    /// <summary>
    /// Looks up a single row by its id column and caches the row object itself under the type name
    /// plus the id; for example, DictHero with id "7" uses key "DictHero7".
    /// </summary>
    public static T getDataById<T>(string id) where T : new()
    {
        string tableName = typeof(T).ToString();
        string sql = "select * from " + name_tableName[tableName] + " where id=?";

        if (sql_data[tableName + id] != null)
        {
            return (T)sql_data[tableName + id];
        }


        List<T> data = _connection.Query<T>(sql, id);
        // When no row matches, default(T) (null for class types) is returned and nothing is
        // cached, so a missing id queries the database on every call.
        if (data.Count > 0)
        {
            // Add throws if the key is already present; this point is only reached after the
            // lookup above found no value under that key.
            sql_data.Add(tableName + id, data[0]);
            return data[0];
        }
        else
        {
            return default(T);
        }

    }

    /// <summary>
    /// Loads every row of T's table. The cache key here is the SQL text itself, for example "select
    /// * from Dict_Hero", rather than the type-name keys the other two methods build.
    /// </summary>
    public static List<T> GetObjcetListByClass<T>() where T : new()
    {
        string tableName = typeof(T).ToString();
        string sql = "select * from " + name_tableName[tableName];

        List<T> dataList = null;
        if (sql_data[sql] != null)
        {
            dataList = sql_data[sql] as List<T>;
        }

        if (dataList == null) {
            // After the first load the same list object, empty or not, is returned to every
            // caller, so the table is read from the database once per cache lifetime.
            dataList = _connection.Query<T>(sql);
        }


        if (sql_data.ContainsKey(sql))
        {
            sql_data[sql] = dataList;
        }
        else
        {
            sql_data.Add(sql, dataList);
        }
        
        return dataList;
    }



    /// <summary>
    /// 这是string(即数据库的表名)和class类型的对应
    /// </summary>
    private static void initRegisterClass()
    {


        // Each entry goes through Hashtable.Add, which throws on a duplicate key. Each class name
        // may therefore appear only once, and the map must be empty when this runs, which ReadDb
        // ensures. A type with no entry gets a null table name, which becomes an empty string in
        // the SQL text.
        name_tableName.Add("DictKaerEquipProp", "Dict_KaerEquip_Prop");
        name_tableName.Add("DictYellowPointConsume", "Dict_YellowPoint_Consume");
        name_tableName.Add("DictBloodPVPReward", "Dict_Blood_PVP_Reward");
        name_tableName.Add("DictHero", "Dict_Hero");
        name_tableName.Add("DictFightNpcSkill", "Dict_FightNpc_Skill");
        name_tableName.Add("DictMonster", "Dict_Monster");
        name_tableName.Add("DictInnRecruitMakeUpChips", "Dict_Inn_Recruit_MakeUp_Chips");
        name_tableName.Add("DictQuartz", "Dict_Quartz");
        name_tableName.Add("DictAbyssQuestion", "Dict_Abyss_Question");
        name_tableName.Add("DictChapter", "Dict_Chapter");
        name_tableName.Add("DictPVPConsume", "Dict_PVP_Consume");
        name_tableName.Add("DictEquipProp", "Dict_Equip_Prop");
        name_tableName.Add("DictPVPRankReward", "Dict_PVP_RankReward");
        name_tableName.Add("DictTaskItem", "Dict_TaskItem");
        name_tableName.Add("DictFightProp", "Dict_Fight_Prop");
        name_tableName.Add("DictAbyssQuestionAnswer", "Dict_Abyss_QuestionAnswer");
        name_tableName.Add("DictBaserProp", "Dict_Baser_Prop");
        name_tableName.Add("DictThingSynthesis", "Dict_Thing_Synthesis");
        name_tableName.Add("DictTeamName", "Dict_Team_Name");
        name_tableName.Add("DictFightNpc", "Dict_Fight_Npc");
        name_tableName.Add("DictEquip", "Dict_Equip");
        name_tableName.Add("DictTaskCheckPoint", "Dict_Task_CheckPoint");
        name_tableName.Add("DictThingEffect", "Dict_ThingEffect");
        name_tableName.Add("DictSkillPointConsume", "Dict_SkillPoint_Consume");
        name_tableName.Add("DictTaskHeroNum", "Dict_Task_HeroNum");
        name_tableName.Add("DictEveryDoActiveContext", "Dict_EveryDoActiveContext");
        name_tableName.Add("DictFilterWords", "Dict_FilterWords");
        name_tableName.Add("DictChapterFullStarReward", "Dict_Chapter_FullStar_Reward");
        name_tableName.Add("DictHeroStar", "Dict_Hero_Star");
        name_tableName.Add("DictKaerLevelUpConsume", "Dict_Kaer_LevelUp_Consume");
        name_tableName.Add("DictEveryDoActiveReward", "Dict_EveryDoActiveReward");
        name_tableName.Add("DictTaskRpHeroNum", "Dict_Task_Rp_HeroNum");
        name_tableName.Add("DictSubCheckPoint", "Dict_Sub_CheckPoint");
        name_tableName.Add("DictHeroType", "Dict_HeroType");
        name_tableName.Add("DictRobot", "Dict_Robot");
        name_tableName.Add("DictKaerProp", "Dict_Kaer_Prop");
        name_tableName.Add("DictKaer", "Dict_Kaer");
        name_tableName.Add("DictSkill", "Dict_Skill");
        name_tableName.Add("DictTaskTeamLevel", "Dict_Task_TeamLevel");
        name_tableName.Add("DictKaerElement", "Dict_Kaer_Element");
        name_tableName.Add("DictZhuanShu", "Dict_ZhuanShu");
        name_tableName.Add("DictAbyssType", "Dict_Abyss_Type");
        name_tableName.Add("DictSkillGrowUp", "Dict_Skill_GrowUp");
        name_tableName.Add("DictConditionType", "Dict_ConditionType");
        name_tableName.Add("DictHeroAndNpcType", "Dict_HeroAndNpc_Type");
        name_tableName.Add("DictStorySteps", "Dict_StorySteps");
        name_tableName.Add("DictSpecialCpType", "Dict_Special_Cp_Type");
        name_tableName.Add("DictSkillLevelUpConsume", "Dict_Skill_LevelUp_Consume");
        name_tableName.Add("DictSpaceVoidPVPReward", "Dict_SpaceVoid_PVPReward");
        name_tableName.Add("DictSpaceVoidPVEReward", "Dict_SpaceVoid_PVEReward");
        name_tableName.Add("DictShopThing", "Dict_ShopThing");
        name_tableName.Add("DictPhysicalConsume", "Dict_Physical_Consume");
        name_tableName.Add("DictSoulFightAttr", "Dict_Soul_Fight_Attr");
        name_tableName.Add("DictCheckPointReward", "Dict_CheckPoint_Reward");
        name_tableName.Add("DictChangeNameConsume", "Dict_ChangeName_Consume");
        name_tableName.Add("DictRewardItem", "Dict_RewardItem");
        name_tableName.Add("DictInnRecruit", "Dict_Inn_Recruit");
        name_tableName.Add("DictZhuanShuProp", "Dict_ZhuanShu_Prop");
        name_tableName.Add("DictDoWay", "Dict_DoWay");
        name_tableName.Add("DictSoulHero", "Dict_Soul_Hero");
        name_tableName.Add("DictFightType", "Dict_FightType");
        name_tableName.Add("DictSpaceVoid", "Dict_SpaceVoid");
        name_tableName.Add("DictMonsterStarPre", "Dict_Monster_StarPre");
        name_tableName.Add("DictHeroEquip", "Dict_Hero_Equip");
        name_tableName.Add("DictStar", "Dict_Star");
        name_tableName.Add("DictCheckPointBuyConsume", "Dict_CheckPoint_Buy_Consume");
        name_tableName.Add("DictFunction", "Dict_Function");
        name_tableName.Add("DictSkillRelease", "Dict_Skill_Release");
        name_tableName.Add("DictTaskReward", "Dict_Task_Reward");
        name_tableName.Add("DictKaerEquipUpgrade", "Dict_KaerEquip_Upgrade");
        name_tableName.Add("DictShopRefreshConsume", "Dict_ShopRefresh_Consume");
        name_tableName.Add("DictSoulThing", "Dict_Soul_Thing");
        name_tableName.Add("DictConstant", "Dict_Constant");
        name_tableName.Add("DictSpecialCp", "Dict_Special_Cp");
        name_tableName.Add("DictBloodPVP", "Dict_Blood_PVP");
        name_tableName.Add("DictHeroSkill", "Dict_Hero_Skill");
        name_tableName.Add("DictEquipTakeonConsume", "Dict_Equip_Takeon_Consume");
        name_tableName.Add("DictSkillScope", "Dict_Skill_Scope");
        name_tableName.Add("DictSkillEffectType", "Dict_Skill_EffectType");
        name_tableName.Add("DictFightNpcProp", "Dict_Fight_Npc_Prop");
        name_tableName.Add("DictKaerEquipBaseProp", "Dict_KaerEquip_BaseProp");
        name_tableName.Add("DictTaskType", "Dict_Task_Type");
        name_tableName.Add("DictMonsterNpc", "Dict_Monster_Npc");
        name_tableName.Add("DictRp", "Dict_Rp");
        name_tableName.Add("DictThing", "Dict_Thing");
        name_tableName.Add("DictSkillType", "Dict_Skill_Type");
        name_tableName.Add("DictCheckPoint", "Dict_CheckPoint");
        name_tableName.Add("DictThingType", "Dict_Thing_Type");
        name_tableName.Add("DictKaerSkillGrowUp", "Dict_Kaer_Skill_GrowUp");
        name_tableName.Add("DictTeamLevelUp", "Dict_Team_LevelUp");
        name_tableName.Add("DictPlayerBaseProp", "Dict_PlayerBaseProp");
        name_tableName.Add("DictEveryDoActiveItem", "Dict_EveryDoActiveItem");
        name_tableName.Add("DictZhuanShuConsume", "Dict_ZhuanShu_Consume");
        name_tableName.Add("DictStoryHeros", "Dict_StoryHeros");
        name_tableName.Add("DictHeroRpProp", "Dict_Hero_Rp_Prop");
        name_tableName.Add("DictAbyssRewardItem", "Dict_Abyss_RewardItem");
        name_tableName.Add("DictHeroTypeRestrain", "Dict_HeroType_Restrain");
        name_tableName.Add("DictHeroLevelUp", "Dict_Hero_LevelUp");
        name_tableName.Add("DictKaerEquipRp", "Dict_KaerEquip_Rp");
        name_tableName.Add("DictHeroSynthesisConsume", "Dict_Hero_Synthesis_Consume");
        name_tableName.Add("DictSoulRefreshConsume", "Dict_Soul_Refresh_Consume");
        name_tableName.Add("DictSpecialCpCheckPoint", "Dict_Special_Cp_CheckPoint");
        name_tableName.Add("DictKaerSkill", "Dict_Kaer_Skill");
        name_tableName.Add("DictShopThingPrice", "Dict_ShopThingPrice");
        name_tableName.Add("DictEquipLevelUp", "Dict_Equip_LevelUp");
        name_tableName.Add("DictAbyssReward", "Dict_Abyss_Reward");
        name_tableName.Add("DictMonsterReward", "Dict_Monster_Reward");
        name_tableName.Add("DictKaerEquip", "Dict_KaerEquip");
        name_tableName.Add("DictSubCheckPointFightNpc", "Dict_SubCheckPoint_FightNpc");
        name_tableName.Add("DictSpecialProp", "Dict_SpecialProp");
        name_tableName.Add("DictThingPrice", "Dict_ThingPrice");
        name_tableName.Add("DictTeamLevelCoin", "Dict_TeamLevel_Coin");
        name_tableName.Add("DictGoldToCoin", "Dict_GoldToCoin");

        name_tableName.Add("DictSevenDayLogin", "Dict_SevenDayLogin");
        name_tableName.Add("DictSevenDayLoginReward", "Dict_SevenDayLogin_Reward");
        name_tableName.Add("DictVIP", "Dict_VIP");
        name_tableName.Add("DictVIPOpenFunction", "Dict_VIP_OpenFunction");
        name_tableName.Add("DictVIPFunction", "Dict_VIPFunction");
        name_tableName.Add("DictRechagre", "Dict_Rechagre");
        name_tableName.Add("DictVIPReward", "Dict_VIPReward");
        name_tableName.Add("DictLevelGiftItem", "Dict_LevelGiftItem");
        name_tableName.Add("DictLevelGiftReward", "Dict_LevelGiftReward");
        name_tableName.Add("DictMiJiItem", "Dict_MiJi_Item");
        name_tableName.Add("DictMiJiInfo", "Dict_MiJi_Info");
        name_tableName.Add("DictLoginReward", "Dict_LoginReward");
        name_tableName.Add("DictLoginConsume", "Dict_Login_Consume");
        name_tableName.Add("DictElementfightvalue", "Dict_Elementfightvalue");
        name_tableName.Add("DictVIPConcume", "Dict_VIPConcume");
        name_tableName.Add("DictFirstRechargeReward", "Dict_FirstRechargeReward");
        name_tableName.Add("DictSkillDescription", "Dict_Skill_Description");
        name_tableName.Add("DictSubCheckPointStory", "Dict_Sub_CheckPoint_Story");
        name_tableName.Add("DictStoryTalk", "Dict_Story_Talk");
        name_tableName.Add("DictShopLimitType", "Dict_ShopLimitType");
        name_tableName.Add("DictShopThingLimit", "Dict_ShopThingLimit");
        name_tableName.Add("DictGoldHandReward", "Dict_GoldHandReward");
        name_tableName.Add("DictGoldHand", "Dict_GoldHand");
        name_tableName.Add("DictMagicBook", "Dict_MagicBook");
        name_tableName.Add("DictMagicBookReward", "Dict_MagicBookReward");
        name_tableName.Add("DictMonthCard", "Dict_MonthCard");
        name_tableName.Add("DictMonthCardReward", "Dict_MonthCardReward");
        name_tableName.Add("DictFactionCondition", "Dict_FactionCondition");
        name_tableName.Add("DictBottle", "Dict_Bottle");
        name_tableName.Add("DictBottleReward", "Dict_Bottle_Reward");
        name_tableName.Add("DictOldYears", "Dict_OldYears");
        name_tableName.Add("DictOldYearsReward", "Dict_OldYears_Reward");
        name_tableName.Add("DictLadderRank", "Dict_Ladder_Rank");
        name_tableName.Add("DictLadderRankReward", "Dict_Ladder_Rank_Reward");
        name_tableName.Add("DictSecLoginReward", "Dict_SecLogin_Reward");
        name_tableName.Add("DictFactionRaffle", "Dict_Faction_Raffle");
        name_tableName.Add("DictFactionRaffleReward", "Dict_Faction_Raffle_Reward");
        name_tableName.Add("DictFactionShield", "Dict_Faction_Shield");
        name_tableName.Add("DictFactionShieldTask", "Dict_Faction_Shield_Task");
        name_tableName.Add("DictFactionShieldAddition", "Dict_Faction_Shield_Addition");
        name_tableName.Add("DictFactionShieldTaskReward", "Dict_Faction_Shield_TaskReward");
        name_tableName.Add("DictFactionShieldXianJi", "Dict_Faction_Shield_XianJi");
        name_tableName.Add("DictFactionShieldXianJiReward", "Dict_Faction_Shield_XianJi_Reward");
        name_tableName.Add("DictHeroAwaken", "Dict_HeroAwaken");
        name_tableName.Add("DictHeroAwakenCheckPoint", "Dict_HeroAwaken_CheckPoint");
        name_tableName.Add("DictHeroAwakenTask", "Dict_HeroAwaken_Task");
        name_tableName.Add("DictHeroAwakenTaskType", "Dict_HeroAwakenTaskType");
        name_tableName.Add("DictFactionBoss", "Dict_Faction_Boss");
        name_tableName.Add("DictFactionBossReward", "Dict_Faction_Boss_Reward");
        name_tableName.Add("DictFactionLiLian", "Dict_Faction_LiLian");
        name_tableName.Add("DictFactionLiLianReward", "Dict_Faction_LiLian_Reward");
        name_tableName.Add("DictFriendLevel", "Dict_FriendLevel");
        name_tableName.Add("DictFriendGift", "Dict_FriendGift");
        name_tableName.Add("DictRaffleConsumption", "Dict_Raffle_Consumption");
        name_tableName.Add("DictHeroAwakenProp", "Dict_HeroAwaken_Prop");
        name_tableName.Add("DictFactionLevel", "Dict_FactionLevel");
        name_tableName.Add("DictFactionLiLianQuickFinishConcume", "Dict_Faction_LiLian_QuickFinishConcume");
        name_tableName.Add("DictFactionConsume", "Dict_FactionConsume");
        name_tableName.Add("DictFactionWorship", "Dict_Faction_Worship");
        name_tableName.Add("DictFactionShieldAdditionType", "Dict_Faction_Shield_AdditionType");
        // A new dictionary type needs an entry whose key matches its class name exactly, as
        // DictDayTask maps to Dict_DayTask here, or its queries name no table.
        name_tableName.Add("DictDayTask", "Dict_DayTask");
    }


}
