/*
 * Holds string constants whose values are decimal numerals, one per named request or action,
 * grouped by feature under the existing comments. Every member is a compile-time const, so code
 * reads them through the type name, as in NetConst.Login, and never needs an instance. C# copies
 * const values into the code that uses them when that code is compiled. Changing a value here
 * therefore reaches other assemblies only after they are rebuilt as well.
 */
using UnityEngine;
using ProtoBuf;
using I10NLibrary.Extensions;
public class NetConst
{
	/// <summary>
	/// The constructor does nothing; because every member is const, an instance adds nothing that
	/// the type name does not already give.
	/// </summary>
	public NetConst()
	{
	}

	/// <summary>
	/// Values are strings, not integers, so any comparison against them is a string match: "1" and
	/// "01" are not equal.
	/// </summary>
	public const string GetPlayerInfo = "1";
	public const string GetHeroInfo   = "2";
	public const string selectLevel="3";//关卡
	public const string GetBoxReward = "4";
	/// <summary>
	/// Declaration order does not follow value order. GetFightResult is "7" yet sits before
	/// GetUsedCount "5" and SaveArray "6", so find a code by searching for its value rather than by
	/// its position.
	/// </summary>
	public const string GetFightResult =  "7";
	public const string GetUsedCount  =  "5";
	public const string SaveArray = "6";
	public const string CanEnterLevel = "8";
	public const string MopUp = "9";
	public const string MopUp_Ten = "10";
	public const string GetBag = "11";
	public const string OpenShop = "12";
	public const string RefreshShop = "13";
	public const string Shop_Buy = "14";
	public const string GetHeroSkillInfo = "15";


	public const string SkillUpResult = "16";//技能升级结果
	public const string LevelUpEquip = "17";
	/// <summary>
	/// OneKeyEquip is "112", far outside the 16 to 21 run of its neighbours, so the next free
	/// number cannot be read off the surrounding lines.
	/// </summary>
	public const string OneKeyEquip = "112";//一键强化
	public const string PutOnEquip = "19";
	public const string AddYellowPoint = "21"; //黄点
	public const string WashYellowPoint = "27"; // 洗额外属性
	public const string skillPointBuy = "28";// 重算属性
	public const string upExclusive = "34";//许愿石

	


	/// <summary>
	/// This run covers 22 to 26 and then jumps to 29. The values 27 and 28 are taken by
	/// WashYellowPoint and skillPointBuy above, and 20 by Fumo further down.
	/// </summary>
	public const string GetAchievementList = "22";//获取成就列表
	public const string GetAchievementReward = "23";//领取成就奖励
	public const string GetTaskList = "24";//获取任务列表
	public const string GetTaskReward = "25";//领取任务奖励
	public const string GetFourMealReward = "26";//领取四餐领取奖励
	public const string GetEmailList = "29";//获取邮件列表
	public const string ReadEmail = "30";//阅读邮件
	public const string GetEmailReward = "31";//领取邮件附件
	public const string ChangeNickName = "32";//修改昵称
	public const string SaveAvatar = "33";//保存头像
	public const string ActivationKey = "35";//激活码
	public const string ComposeThing = "37";//合成物品：袅袅娜娜
	public const string Fumo = "20";//附魔：鸿瑞翎祥
	public const string UseThing = "36";//使用物品:羽毛等
	public const string GetPhysics = "38";//获取体力相关信息
	public const string UpStar = "41";//进化：登上九霄
	public const string skillPointInfo = "43";//技能点购买详情
	public const string BuyPhysicalResult = "44";//购买体力
	public const string OpenSpecialLevel = "45";//开启绿深之期车
	public const string CanEnterSpecialLevel = "46";//选择绿深之期车
	public const string BuySpecialLevel = "47";//购买绿深之期车门票
	public const string OpenArena = "48";//开启斗剑重楼
	public const string RefreshPlayer = "49";//斗剑重楼刷新玩家
	public const string ResetFightCd = "50";//重置CD
	public const string BuyFightTimes = "51";//购买次数
	public const string ArenaFight = "52";//斗剑中
	public const string ArenaFightResult = "53";//最终结果
	public const string FightResultQuery = "54";//最终结果
	public const string ArenaRank = "55";//排行信息
	public const string ArenaOpenShop = "56";//开启重楼商店
	public const string ArenaRefreshShop = "57";//手动刷新商店
	public const string ArenaBuyShop = "58";//购买商品

	//注册流程
	public const string OneKeyRegistration = "62";//一键注册获取
	/// <summary>
	/// Login is "63" and sits between the two registration codes 62 and 64. MacLogin (161),
	/// GoogleId (228) and NewRegister (163) are declared much further down.
	/// </summary>
	public const string Login = "63";//登录
	public const string NormalRegistration = "64";//常规注册

	//卡儿命匣
	public const string openKaer = "59";//开启命匣
	public const string yuansuoPerate = "61";//获取元素
	public const string kaerLevelUp = "65";//星匣升级
	public const string upLevelKaerYuanSu = "78"; //单个元素分解
	public const string kaerYuanSuSplit = "79";//元素分解
	public const string kaerEquipLevelUp = "80";//装备强化

    /// <summary>
    /// This one-key code is "87", declared ahead of 81 and 82. The values 83 to 85 and 88 onward
    /// belong to the Swamp group below.
    /// </summary>
    public const string kaerEquipOnekeyLevelUp = "87";//装备一键强化
    /// <summary>
	/// /装备分解
	/// </summary>
	public const string kaerOnekeySplit = "81";
	public const string kaerEquipJinjie = "82";//装备进阶

	//招募堂
	public const string openPubs = "39";//打开招募界面
	public const string pubGetHero = "40";//招募英雄
	public const string pubExchangeHy = "42";//兑换显赫英雄碎片



	public const string RandomNiceName = "67";//广告语
	public const string ReceivePhysics = "26";//符文保护

	//躲避追踪
	public const string openSoulTry = "69";//开启躲避追踪
	public const string refreshSoulTry = "70";//躲避追踪刷新玩家
	public const string soulTryBuyTimes = "71";//购买次数
	public const string soulTryFight = "72";//躲避追踪开始战斗
	public const string soulTryFightOver = "73";//躲避追踪开始战斗结束

	//环岛论坛
	public const string OpenTiamath = "74";//开启环岛论坛
	public const string ExchangeTiamathGoods = "75";//兑换物品
	public const string TiamathBattleOver = "76";//战斗结束

	public const string GetLoginServerList = "77";

	//虚空回忆
	public const string OpenSwamp = "83";
			//获取虚空回忆题目
	public const string SwampBeforeStartBattle = "84";
			//虚空回忆回答题目
	public const string SwampAnswerQuestion = "85";


	public const string OpenSwampRank = "88";//排行
	public const string OpenSwampShop = "89";//商店
	public const string SwampShopBuy = "90";//虚空商店购买
	public const string SwampShopRefresh = "91";//虚空商店刷新


	//凡兽之渊
	public const string OpenNonePlace = "92";//开启
	public const string NonePlaceBattleResult = "93";//战斗结果
	public const string NonePlaceMopUp = "94";//扫荡
	public const string NonePlaceReset = "95";//未知荒原重置
	public const string NonePlaceOccupy = "96";//开始轻松占领

	public const string OpenNonePlaceRank = "97";//开启凡兽之渊排行榜

	public const string OpenNonePlacePvpReport = "98";//开启未知荒原pvp战报
       
    
    public const string GetTargetEnemyTeam = "99";//获取目标队伍



	/// <summary>
	/// abyssResult, AbyssBuyHurt and GetHero have no comments. They continue the numbering at 100
	/// to 102, directly after GetTargetEnemyTeam's 99.
	/// </summary>
	public const string abyssResult = "100";
	public const string AbyssBuyHurt = "101";
    public const string GetHero = "102";


	//血楝斗技
	public const string OpenBloodArena = "103";
	public const string StartBloodArenaBattle = "104";
	public const string BloodArenaBattleWin = "105";
	public const string BloodArenaBattleFail = "106";
	public const string BloodArenaBattleOver = "107";
	public const string BloodArenaSaveTeam = "108";

    public const string DeleteMail = "109";//删除邮件

	public const string OpenTiamathShop = "110";//环岛论坛商店

	public const string BuyCoin = "111";//购买金币

	public const string GetSevenLoginReward = "113";//领取七天签到奖励
	public const string GetSevenLoginInfo = "114";//获取七天签到奖励信息

	public const string OpenActivity = "115";//开启活动面板
	public const string GetVipReward = "116";//领取vip礼包
	public const string SimulateRecharge = "117";//模拟充值
	public const string GetRechargeInfo = "118";//获取模拟充值活动相关信息
	public const string GetActivityRewardInfo = "119";//获取活动的相关信息

	public const string GetLevelGiftInfo = "120";//获取等级礼包相关信息
	public const string GetLevelGiftReward = "121";//领取等级礼包奖励

	public const string GetSignedInfo = "122";//获取签到信息
	public const string Sign = "123";//签到


	/// <summary>
	/// GetActiveData and GetActiveAward carry the same trailing comment, so only their names and
	/// the values 124 and 125 tell them apart.
	/// </summary>
	public const string GetActiveData = "124";//元那么活跃
    public const string GetActiveAward = "125";//元那么活跃

	/// <summary>
	/// firstRecharge is "127" while getFirstRecharge is "126", the reverse of their declaration
	/// order.
	/// </summary>
	public const string firstRecharge = "127";//谁是富豪
	public const string getFirstRecharge = "126";//获取谁是富豪领取状态
    public const string GetBattleRedPointInfo = "128";//时空战场

    //公会
    public const string CreateGuild = "129";//公会创建
	public const string DisCreateGuild = "130";//解散公会
	public const string RequestJoinGuild = "131";//请求加入公会
	public const string CancelRequestJoinGuild = "132";//取消请求加入公会
    public const string RespJoin = "133"; //请求回复
	public const string OutGuild = "134";//踢出公会
	public const string QuitGuild = "135";//离开公会
	public const string ChangeGuild = "136";//修改公会公告
	public const string ChangeJoinLimit = "137";//修改加入限制

	public const string OpenGuild = "138";//开启公会

	public const string GuildLog = "139";//公会日志

	public const string GuildRandomName = "140";//公会随机名称

	public const string GuildFind = "141";//公会搜索

	public const string GuildMobai = "142";//公会膜拜

	public const string GuildMemberList = "143";//公会成员

	public const string MobaiReward = "144";//收割膜拜奖励

	public const string GuildReqList = "145";//公会审批

	public const string ChangeMember = "146";//公会成员职位变更

	public const string OpenGuildShop = "147";//打开公会商店

	public const string ChangeMonster = "148";//公会宠物转换

	/// <summary>
	/// In each of the three Open, Buy and Get triples here, the Open code is the highest of the
	/// three (151, 154, 157) even though it is declared first.
	/// </summary>
	public const string OpenHand = "151";//打开魔契之手
	public const string BuyHand = "149";//buy魔契
	public const string GetHandAward = "150";//领取奖励

	public const string OpenMagic = "154";//打开魔之契约
	public const string BuyMagic = "152";//buy魔之契约
	public const string GetMagicAward = "153";//领取魔契奖励

	public const string OpenMonth = "157";//打开月卡
	public const string BuyMonth = "155";//buy月卡
	public const string GetMonthAward = "156";//领取月卡奖励

    public const string GetPlayerInfoSingle = "158";//获取玩家信息

	public const string ResetBloodArena = "159";//重置血棟斗技 

	public const string SpecialActivity = "160";//特殊活动双XP双物品分解

	/// <summary>
	/// MacLogin has no comment. Unlike Login at 63, it sits in the 160s next to RealRecharge at
	/// 164.
	/// </summary>
	public const string MacLogin = "161";

	public const string RealRecharge = "164";//充值
    
    //幸运瓶
	public const string OpenBottle = "165";
	public const string BuyBottleKey = "166";

	//新叶联赛
	public const string OpenTT = "167";
	public const string TTGetEnemy = "168";
	public const string TTGetAwardInfo = "169";
	public const string TTRank = "170";
	public const string TTBattleResult = "170";
    public const string GuildRaffle = "171";
	//血楝守卫
	public const string GuildShieldOpen = "172";
	public const string ShieldTaskInfo = "173";
	public const string ShieldTaskReward = "174";
	public const string LogClick = "175";
	public const string shieldBuy = "176";


	public const string GetNextDayLoginReward = "185";//签到次日领取补偿


	//精英毁灭战
    public const string OpenDailyActivity = "186";
	public const string OpenThoseYear = "187";
	public const string ThoseyearGetAward = "188";

	public const string AwakenGetHeroData = "189";
	public const string AwakenUseThing = "190";
	public const string AwakenFight = "191";
    public const string Awaken = "192";
	public const string AwakenTake10 = "193";



	//博金活动相关
    public const string CBActivityInfo = "194";

	public const string OpenGuildBoss = "195";
	public const string SearchGBReward = "196";
	public const string OpenGBHurtRank = "197";

	//万神殿相关
	public const string OpenGE = "177";
	public const string GERefresh = "178";
	public const string GEAddHero = "179";
	public const string GEStart = "180";
	public const string GetGEReward = "181";
	public const string GESpeedUp = "182";


	public const string GetRobList = "183";//获取劫持列表
	public const string RobResult = "184";//劫持战斗结果

	/// <summary>
	/// ViewRobLog jumps to "222", a higher value than the Rank codes 217 to 221 declared below it.
	/// </summary>
	public const string ViewRobLog = "222";

	//好友
	public const string FriendOpen = "198";
	public const string FriendRecommend = "199";
	public const string FriendAgreeOrNoAdd = "200";
	public const string FriendRequsetAddFriend = "201";
	public const string FriendGetAddMeInfo = "202";
	public const string FriendOneKeyAgreeOrNoAdd = "203";
	public const string FriendDeleteFriend = "204";
	public const string FriendBuyGift = "205";
	public const string FriendGiveLog = "206";
	public const string FriendPlayGame = "207";
    public const string FriendSendPhysical = "209";
    public const string FriendOnekeySendPhysical= "210";
	public const string FriendGiveGift = "214";
	public const string FriendGetAchievementAward = "208";
	public const string FriendFightResult = "211";
	public const string FriendFindFriend = "212";
	public const string FriendAddResult = "213";
	public const string FriendOpenAchievement = "215";
	public const string FriendGetFriHeroInfo = "216";


    /// <summary>
    /// The last run mixes features: Rank codes 217 to 221 and 226, GEAddDefendHero at 223,
    /// RefreshRobList at 224, and SelectServer at 225.
    /// </summary>
    public const string RankFight = "217"; //排行榜战斗
	public const string RankCheckNum = "218"; //排行榜验证
	public const string RankClub = "219"; //军团排行榜
	public const string RankTTWin = "220"; //新叶排名
	public const string RankEmpty = "221"; //无数据
	public const string RankHero="226";
    public const string GEAddDefendHero = "223";
	public const string RefreshRobList       = "224"; //刷新劫持列表
	public const string SelectServer = "225";

    /// <summary>
    /// GoogleId (228) and ChangePassWord (229) are the highest values declared. No declaration here
    /// uses 227.
    /// </summary>
    public const string GoogleId         = "228"; //google账号
	public const string ChangePassWord   = "229"; //changePassword
    
    //注册
    public const string NewRegister = "163";
    

}
