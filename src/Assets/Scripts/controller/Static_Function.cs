using UnityEngine;
/// <summary>
/// 功能模块表
/// </summary> 
public class Static_Function
{
    /// <summary>
    /// 普通副本
    /// </summary>
    public const int Checkpoint = 1;
    /// <summary>
    /// BOSS副本
    /// </summary>
    public const int BossCheckpoint = 2;
    /// <summary>
    /// 英雄升级
    /// </summary>
    public const int HeroUP = 3;
    /// <summary>
    ///  英雄升阶
    /// </summary>
    public const int StageUP = 4;
    /// <summary>
    /// 英雄技能
    /// </summary>
    public const int SkillUP = 5;
    /// <summary>
    /// 英雄附魔
    /// </summary>
    public const int Enchant = 6;
    /// <summary>
    /// 蛇女专属
    /// </summary>
    public const int Exclusive = 7;
    /// <summary>
    /// 属性分配
    /// </summary>
    public const int Attribute = 8;
    /// <summary>
    /// 卡尔
    /// </summary>
    public const int Kael = 9;
    /// <summary>
    /// 卡尔升级
    /// </summary>
    public const int KaelUP = 10;
    /// <summary>
    /// 卡尔元素升级
    /// </summary>
    public const int ElementUP = 11;
    /// <summary>
    /// 背包
    /// </summary>
    public const int Backpack = 12;
    /// <summary>
    /// 酒馆
    /// </summary>
    public const int Pub = 13;
    /// <summary>
    /// 普通招募系统
    /// </summary>
    public const int Ordinary = 14;
    /// <summary>
    ///  钻石招募系统
    /// </summary>
    public const int Diamonds = 15;
    /// <summary>
    ///  每日活跃
    /// </summary>
    public const int Daily = 16;
    /// <summary>
    ///  成就
    /// </summary>
    public const int Achievement = 17;
    /// <summary>
    ///  商店
    /// </summary>
    public const int Shop = 18;
    /// <summary>
    ///  野外商店
    /// </summary>
    public const int FieldShop = 19;
    /// <summary>
    ///  地精商店
    /// </summary>
    public const int GoblinShop = 20;
    /// /// <summary>
    /// 冰封王座
    /// </summary>
    public const int Thefrozenthrone = 21;
    /// <summary>
    ///  冰封商店
    /// </summary>
    public const int FrozenShop = 22;
    /// <summary>
    /// 竞技场
    /// </summary>
    public const int Arena = 23;
    /// <summary>
    ///  竞技场商店
    /// </summary>
    public const int PVPShop = 24;
    /// <summary>
    /// 深渊
    /// </summary>
    public const int Abyss = 25;
    /// <summary>
    ///  深渊商店
    /// </summary>
    public const int AbyssShop = 26;
    /// <summary>
    /// 上古神殿
    /// </summary>
    public const int Ancient = 27;
    /// <summary>
    /// 天梯战
    /// </summary>
    public const int FightForDota = 28;
    /// <summary>
    ///  签到
    /// </summary>
    public const int Check = 29;
    /// <summary>
    ///  在线礼包
    /// </summary>
    public const int OnLine = 30;
    /// <summary>
    ///  七日奖励
    /// </summary>
    public const int Sevenday = 31;
    /// <summary>
    ///  等级礼包
    /// </summary>
    public const int GradePackage = 32;
    /// <summary>
    ///  我要充值1
    /// </summary>
    public const int Recharge = 33;
    /// <summary>
    ///  金币购买
    /// </summary>
    public const int BuyGold = 34;
    /// <summary>
    ///  体力购买
    /// </summary>
    public const int BuyPhysical = 35;
    /// <summary>
    ///  JJC挑战购买
    /// </summary>
    public const int BuyPVP = 36;
    /// <summary>
    ///  商店刷新购买
    /// </summary>
    public const int BuyShop = 37;
    /// <summary>
    ///  好友
    /// </summary>
    public const int Friends = 38;
    /// <summary>
    ///  聊天
    /// </summary>
    public const int Chat = 39;
    /// <summary>
    ///  邮件
    /// </summary>
    public const int DMail = 40;
    /// <summary>
    ///  英雄交易窗口
    /// </summary>
    public const int ExchangeHero = 41;
    /// <summary>
    ///  领体力
    /// </summary>
    public const int ReceivePhysical = 42;
    /// <summary>
    ///  试魂之路
    /// </summary>
    public const int SoulTry = 43;
    /// <summary>
    ///  战斗
    /// </summary>
    public const int EnterFight = 44;
    /// <summary>
    ///  女魔穹的巢穴开启
    /// </summary>
    public const int NothingnessWorld = 45;
    /// <summary>
    ///  女魔穹的巢穴战斗结束
    /// </summary>
    public const int NothingnessFight = 46;
    /// <summary>
    ///  上古商店
    /// </summary>
    public const int AncientShop = 47;
    /// <summary>
    ///  秘籍
    /// </summary>
    public const int MiJi = 48;
    /// <summary>
    ///  七日充值
    /// </summary>
    public const int sevendayRecharge = 49;
   /// <summary>
    //累计金币消费礼包
    /// </summary>
    public const int goldLeiji = 50;
    /// <summary>
    //竞技场排行榜
    /// </summary>
    public const int arnalRank = 51; //排行榜
    /// <summary>
    //首次充值礼包
    /// </summary>
    public const int firstRecharge = 52;
    /// <summary>
    //消费积分商店
    /// </summary>
    public const int chuanshi = 53; //消费积分商店
    /// <summary>
    //首页活动收集界面
    /// </summary>
    public const int shouji = 54; //收集界面
    /// <summary>
    //首页战力排行
    /// </summary>
    public const int zhanli = 55; //战力排行
    /// <summary>
    ///  军团
    /// </summary>
    public const int Guild=56;
    //军团成员列表
    public const int GuildMemberList=57;
    //军团神殿
    public const int GuildBoss = 58;
    //军团管理
    public const int GuildManage = 59;
    //军团祈愿
    public const int GuildLuckDraw = 60;
    //军团演武
    public const int GuildExercise = 61;
    //军团记事
    public const int GuildLog = 62;
    //军团商店
    public const int GuildShop = 63;
    //军团信息
    public const int GuildInfo = 64;
    //军团战
    public const int GuildBattle = 65;
    //军团金库
    public const int GuildKingDun= 66;
    //金手指
    public const int GoldHand = 67;
    //魔法回复页面
    public const int MagicGuide = 68;
    //月卡
    public const int MonthCard = 69;
    //主界面福利领取
    public const int FCActive = 70;
    //充值转盘
    public const int tt = 71;
    //注册引导第二天登录
    public const int NextDayLogin = 72;
    //消费钻石活动界面(V1.0.2版)
    public const int ConsumeDiamond = 73;
    //那年今跃(v1.1.2版)
    public const int thoseYear = 74;
    public const int AwakenCopy1 = 77;
    public const int AwakenCopy2 = 78;
    public const int rank = 94;
    public const int GuildRob = 95;
    public const int DayTask = 96;
}
