/*
 * Holds the game's interface text as public string fields on a single Unity component: labels,
 * button names, messages, rule pages and tutorial lines. Each field's initializer passes Chinese
 * source text through `_` from the localization extensions and stores the result. These
 * initializers run when the component instance is constructed, so each value is fixed from then on
 * unless something assigns the field. The class has no logic of its own; its one method, OnAwake,
 * is empty. Several values carry format items, literal placeholders, line breaks or packed lists,
 * and whatever reads them has to handle these.
 */
using UnityEngine;
using I10NLibrary.Extensions;


/// <summary>
/// Derives from the generic singleton base with itself as the type argument. Because these are
/// public fields on a MonoBehaviour, Unity serializes them. Values saved with a scene or prefab are
/// written over the initializer results after construction, so editing an initializer may not
/// change what an already placed instance shows.
/// </summary>
public class CharConfig : SingletonMonoBehaviourBase<CharConfig>{
    //添加的类放到这里读
    public string name = _("英雄");
    /// <summary>
    /// A field initializer cannot call instance members, so `_` here resolves to a static member
    /// visible to this class. The trailing space inside the quotes is part of the source text
    /// handed to `_`.
    /// </summary>
    public string num = _("数量: ");
    public string star = _("星");       //星级
    public string nextCall = _("下次召唤");
    public string exchange = _("更换");
    public string zuanshi = _("钻石");
    public string coin = _("金币");
    public string arenaRank = _("排名:");
    public string hunYU = _("魂玉: ");
    public string hunYuA = _("魂玉");
    /// <summary>
    /// The text ends without naming a target. Nothing in this class adds the item name after it.
    /// </summary>
    public string haveHero = _("该英雄已拥有 将自动转换成");
    public string sameNoExchange = _("相同魂玉不可兑换");
    public string exchangeTo = _("兑换成");
    public string zuanshiCall = _("钻石进行高级召唤");
    public string zuanshi10Call = _("个钻石进行十次召唤");
    public string convert = _("兑换");
    /// <summary>
    /// This is a one-character counter word on its own. It is only meaningful when joined to a
    /// number by whatever code displays it.
    /// </summary>
    public string A = _("个");
    public string newFunction = _("开启新功能");
    public string maxStarLevel = _("已达最高星级");
    public string ensureJiang = _("确定将");
    public string let = _("将");
    public string arenaFight = _("战力:");
    public string fightValue = _("战斗力");
    public string fight = _("战力");
    public string arenaleftTimes = _("剩余次数:");
    public string arenaReplace = _("换一批");
    public string arenaReset = _("重置");
    public string arenaNextFight = _("下次挑战:");
    public string arenaCanFight = _("可挑战");
    public string arenaMyRank = _("我的排行");
    public string arenaYouTopRank = _("你的历史最高排名:");
    /// <summary>
    /// The XXX inside the parentheses is literal text. Nothing here replaces it with a rank, so
    /// whatever shows this string must do the substitution itself.
    /// </summary>
    public string arenaKeepRankAward = _("保持当前排名 (XXX) ,可领奖励为:");
    public string arenaSaleOut = _("已售完");
    public string arenaRefresh = _("刷新时间");
    public string arenaShopTip = _("用荣耀战币可兑换稀有物品");
    public string arenaRule = _("竞技场战斗规则:");
    /// <summary>
    /// The four literals are joined with + and contain only constants, so the compiler folds them
    /// into one string. `_` therefore receives the whole rule text in a single call. The \n\n pairs
    /// put a blank line between the numbered rules.
    /// </summary>
    public string arenaRuleDetail = _("1、玩家在第一次进入此系统时将会自动排位到最末位；\n\n2、排位较低的玩家挑战排位较高的玩家时，若胜利，则排名交换);" +
                                    "若失败，则排名不变；\n\n3、排位较高挑战排位较低的玩家时，无论输赢排位都不变；" +
                                    "\n\n4、竞技场排行榜将在每天的21:00:00进行结算；" +
                                    "\n\n5、系统会根据每天结算时玩家在榜单中的排位，通过邮件系统向榜中的所有玩家发放一封附带奖励的邮件；奖励领取后自动进入背包；");
    public string arenaNoChange = _("你的排名没有发生任何变化");
    public string arenaAwardTip = _("竞技场结算时，排名越靠前可领取奖励越好");
    public string arenaRankUp = _("恭喜你的排名上升至");

    public string soulTryFight = _("我的战斗力:");
    public string soulTryleftTimes = _("今日剩余试练次数:");
    public string soulTryCanReward = _("可获奖励");

    /// <summary>
    /// The X in this field, in freeGetCost and in againGet is a literal letter, not a format item.
    /// string.Format would leave it unchanged, so any replacement has to be a plain text
    /// substitution by the caller.
    /// </summary>
    public string freeGetInfo = _("召唤X英雄");
    public string freeGetCost = _("(剩余X个)");
    public string topGetInfo = _("必出");
    public string star3Hero = _("3星英雄");
    public string againGet = _("再召X次后,");

    /// <summary>
    /// The vertical bar and the digits after it belong to the string literal. They are therefore
    /// part of both the argument to `_` and the stored value. This class never splits them off, and
    /// the same pattern recurs through the tutorial lines below.
    /// </summary>
    public string autoFight = _("点击开始自动战斗|14");
    public string useKaerSkill1 = _("我去！这些怪嗑药了啊 这么猛！|18");
    public string useKaerSkill = _("我们用召唤师技能试试吧|14");
    public string callBack = _("你快回来，我们已承受不来！|18");
    public string thanks = _("谢谢你们了，I'm back|34");
    public string weak = _("技能感觉有点弱啊。|18");
    public string tryAutoFight = _("试试自动战斗。|14");
    public string tryJiasu = _("飞一般的感觉。|14");
    public string clickGetHY = _("点击拾取元素结晶。|14");

    /// <summary>
    /// The tutorial tips use the same bar-and-digits suffix as the lines above. Editing the suffix
    /// changes the exact text passed to `_`.
    /// </summary>
    public string guideTip1 = _("尼玛是幻象，原来下路的符让他吃了|18");
    public string guideTip2 = _("这个功能咋不早点开，都累死我了|18");
    public string guideTip3 = _("关键时刻还是自己操作才靠谱哦|14");
    public string guideTip4 = _("兄弟们,我有点扛不住了,太TMD疼了|18");
    public string guideTip5 = _("我们没有奶啊,小鹿要是咱们的就好了|14");
    public string guideTip6 = _("小鹿跟我们走吧咋样?|18");
    public string guideTip7 = _("ok|15");

    public string kaerLevel = _("召唤师等级: ");
    public string upLevelIntroduce = _("升级介绍");
    public string skillIntroduce = _("技能介绍");
    public string fillInIntroduce = _("镶嵌介绍");
    public string equipIntroduce = _("装备介绍");
    public string thingSource = _("物品来源");
    public string successRate = _("成功率");
    public string rate = _("百分比");
    public string constNum = _("固定值");
    public string levelJieSuo = _("级解锁该属性");

    public string level = _("级");
    public string thingNotEnough = _("道具不足");
    public string maxLevel = _("达到最大等级");
    public string upFaile = _("升级失败");
    public string timeNoOut = _("时间未冷却");
    public string timesNotEnough = _("次数不足");
    public string haveTimesCanotBuy = _("还有剩余挑战次数不能购买");
    public string zuanshiExchange = _("钻石更换");
    /// <summary>
    /// zuanshiBuyTime and goldBuyTimes have identical source text, so both fields end up with the
    /// same translated value. Each is still a separate field, so changing one initializer leaves
    /// the other as it is.
    /// </summary>
    public string zuanshiBuyTime = _("钻石购买次数");
    public string leftTimesNotEnough = _("剩余购买次数不足");
    public string goldBuyTimes = _("钻石购买次数");
    /// <summary>
    /// This has the same source text as zuanshiBuyTime's neighbour pattern, not a gold wording. Go
    /// by the string, not the field name, when deciding where it is shown.
    /// </summary>
    public string goldResetTimes = _("钻石重置时间");
    public string getAwardTime = _("每晚21:00进行结算并发放奖励");
    public string refreshShop = _("刷新商店");
    public string dayBefore = _("天前");
    public string hourBefore = _("小时前");
    public string minuteBefore = _("分钟前");
    public string justBefore = _("刚刚");
    public string sweepDown = _("扫荡券:");
    /// <summary>
    /// The parentheses and inner spaces are part of the source text and are kept in the stored
    /// value.
    /// </summary>
    public string conditionNoEnough=_("( 未开启 )");
    public string levelNotEnough=_("等级不足无法装备");
    public string needHeroLevel=_("需求英雄等级: ");
    public string numLack=_("数量不足");
    public string isGo = _("是否前往获取");
    public string enter = _("前往");
    public string awakeInfo = _("基础属性、主动技能都有所提高");
    public string awakeInfo1 = _("英雄觉醒后、主动技能会发生变化");
    public string awakeChance=_("觉醒条件: ");
    public string liliangHero=_("力量型英雄");
    public string minjieHero=_("敏捷型英雄");
    public string zhiliHero=_("智力型英雄");

    //战队 排行榜 关卡 英雄 天梯 虚无
    public string rankRank = _("名次");
    public string rankName = _("名称");
    public string rankLevel = _("等级");
	public string rankCheckNum = _("挑战关数");
	public string rankSumStar = _("总星数");
	public string rankOwner = _("所属玩家");
    public string heroFight = _("英雄战力");
	//天梯排行
    public string rankTeamName = _("角色名");
    public string rankLastWin = _("连胜数");
	//虚无排行
	public string rankClubName = _("公会名");
	public string rankClubLevel = _("公会等级");
	public string rankClubMaster = _("公会会长");
	public string rankClubFight = _("总战力");
	//战报
	public string killValue  =_("击杀数");
	public string getExp  =_("获得经验值");
	public string batttleFali  =_("失败没什么大不了,勇士请再来一次!");

	//返回结算里面
	public string topLb = _("恭喜你达到：");
	public string toptimeLb = _("战斗时间：");
	public string getrewardLb = _("获得奖励：");

	public string btncost = _("消耗");
	public string btnequip = _("装备");
	public string btnmaterial = _("材料");
	public string btnother = _("其他");
	public string btnuse = _("使用");
	
	public string goodsnum = _("数量:");
	public string usenum = _("使用数量");
	
	//挑战
	public string rule = _("规则说明");
	/// <summary>
	/// This field has the same source text as fight further up, so both get the same translation.
	/// </summary>
	public string fightbl = _("战力");
	public string topmean_1 = _("重置战斗");
	/// <summary>
	/// This field and remainCountGo have the same source text, including the full-width colon at
	/// the end.
	/// </summary>
	public string topmean_2=_("今日剩余重置次数：");
	

	public string topmean_3=_("当前进度领奖时可以获得以下奖励");
	public string btnreset=_("重置");
	public string btnget=_("领奖");
	
	public string btnget1=_("领取");
	public string arenalb=_("竞技场");
	/// <summary>
	/// The hit_ and bottle_ fields are numbered in order. The number in each field name only tells
	/// them apart; nothing in this class indexes them.
	/// </summary>
	public string hit_1=_("砸1个");
	public string hit_2=_("砸10个");
	public string bottle_1=_("罕见之瓶");
	public string bottle_2=_("巧匠之瓶");
	public string bottle_3=_("稀有之瓶");
	public string bottle_4=_("大师之瓶");
	public string bottle_5=_("神话之瓶");
	public string bottle_6=_("稀世之瓶");
	public string bottle_7=_("传说之瓶");
	public string bottle_8=_("不朽之瓶");
	public string goodItemname=_("角色经验值");
	public string toptext=_("恭喜你获得以下奖励");
	public string btnreturn=_("返回");
	
	public string loginDesc=_("玩家次日登录即可领取以下奖励");	
	
	public string price=_("价格:");
	public string btnbuy=_("购买");
	
	
	//vip特权
	public string dangqian=_("当前");
	public string zaiCZ=_("再充值");
	public string jikeCW=_("即可成为");
	public string btnVIP=_("VIP特权");
	
	//充值 排行奖励
	public string rankJL =_("排行奖励");
	
	//登陆 签到
	public string signed=_("每天登陆并签到即可领取丰厚奖励");
	
	//买钻石 
	//充值界面 + 购买按钮
	public string btnJDS=_("金点手");
	public string btnMHZN=_("魔幻指南");
	public string btnCZYK=_("超值月卡");
	
	
	//游会登陆
	public string gamelogin =_("游戏登录");
	public string username =_("输入账户名称");
	public string userPwd =_("输入登录密码");
	public string onekeyreg =_("一键注册");
	public string register =_("注册");
	public string logining =_("登录");
	
	
	//我的领地
	public string myplace=_("我的领地");
	public string battleinfo=_("战报");
	/// <summary>
	/// Same source text as topmean_2, so both fields get the same translated value.
	/// </summary>
	public string remainCountGo=_("今日剩余重置次数：");
	public string mopop=_("扫荡");
	public string diyiguan=_("第一关");
	public string bencengshouyi=_("本层收益");
	public string adjust=_("调整阵容");
	public string zhanlip=_("战利品");
	public string sure=_("确定");
	
	public string remchallenga=_("剩余挑战次数：");
	public string challenga=_("挑战");
	public string rank=_("排行榜");
	/// <summary>
	/// The weekdays are written into the text itself. Changing the opening days shown to players
	/// means editing this literal and tianzai_1.
	/// </summary>
	public string jinwei_1=_("每周一、周三、周五周日开启");
	public string jinwei_2=_("可获得大量矿石");
	public string jinwei_3=_("(使用天灾英雄出战)");
	public string tianzai_1=_("每周二、周四、周六周日开启");
	public string tianzai_2=_("可获得大量经验书");
	public string tianzai_3=_("(使用近卫英雄出战)");
	public string putong=_("普通");
	public string dijing=_("地精");
	public string yewai=_("野外");
	public string refresh=_("刷新");
	public string gobuy=_("购买");
	public string zhaozeshop=_("沼泽商店");
	public string zhaozetime=_("晚间20-24点深渊沼泽开启");
	/// <summary>
	/// The (10) is a literal part of the sentence, not a format item. It will not follow any
	/// setting elsewhere.
	/// </summary>
	public string ti=_("共有(10)题");
	public string jixudati=_("继续答题");
	public string myrank=_("我的排名：");
	public string timeRemind=_("每日21:00点进行结算并发放奖励");

	//商店
	public string nlshop = _("奶酪商店");
	public string bxshop = _("不朽商店");

	public string todayBuy=_("今日已购买了");
	public string percent=_("百分比");
	public string nextDayOpen=_("第二天开启");

	//好友
	public string levelCannotEnouth=_("等级不足,{0}级开启");
	public string geted=_("已领取");
	public string unEnough=_("不满足");
	public string Refused=_("已拒绝");
	public string addEd=_("已添加");
	public string friendNum=_("好友数量: ");
	public string sendYou=_("向你赠送了");
	public string friendAdd=_("好友度增加了 ");
	public string buy=_("购买");
	public string give=_("赠送");
	public string inReturn=_("回赠");
	public string addFriendDu=_("可使对方友好度增加");
	public string ensureCost=_("确定花费");
	public string zsBuy=_("钻石购买");
	public string agree=_("同意");
	public string refuse=_("拒绝");
	public string friendInfo1=_("了你的好友请求");
	public string friendInfo2=_("竞技场阵容");
	public string friendInfo3=_("未加入公会");
	public string friendInfo4=_("未进入排行");
	public string fightTimeFull=_("约架次数已满");
	/// <summary>
	/// areYouSure and breakWith are the two halves of one question, with a name expected between
	/// them. The leading space in breakWith is kept.
	/// </summary>
	public string areYouSure=_("你确定和");
	public string breakWith=_(" 绝交吗?");
	public string friendInfo5=_("绝交后该好友将在你的");
	public string friendInfo6= _("好友列表中删除");
	public string friendAddRate=_("友好度: ");
	public string addFriendWay=_("赶紧通过推荐好友来添加好友吧");
	public string getedPhysical=_("已经获赠体力点数: ");
	public string yjFriend=_("已经是好友");
	public string specificSize=_("比大小");
	public string todayWin=_("今日胜场:");
	public string todaylastWin=_("今日连胜:");
	public string todayCanThrow=_("今日可掷");
	public string toGet=_("去获取");
	public string rules=_("规则说明");
	public string todayLeftTimes=_("今日剩余挑战次数: ");

	//awaken
	public string awakeInfo2 = _("需觉醒英雄必须参战");
	public string awakeInfo3 = _("英雄60级且橙色品质");
	public string awakeCopy=_("觉醒副本");
	public string awakeTask=_("觉醒任务");
	public string awakeInfo4=_("随机选择可能是英雄觉醒之魂、觉醒专属、碎片或觉醒材料");
	public string canCompose=_("可合成");

	//hero
	public string heroInfo1 = _("个钻石一键附魔？");
	/// <summary>
	/// Each of these hero-type strings has a vertical bar separating a type name from a sentence
	/// fragment. The stored value keeps both parts and the bar in one string.
	/// </summary>
	public string heroInfo2 = _("力量型|拥有？");
	public string heroInfo3 = _("较高的力量成长");
	public string heroInfo4 = _("超高的血量");
	public string heroInfo5 = _("是典型的特征,适合在队伍中担当肉盾,更多的生命回复保障英雄的生存能力.");
	public string heroInfo6 = _("敏捷型|敏捷成长直接影响");
	public string heroInfo7 = _("物理攻击力的成长");
	public string heroInfo8 = _(",敏捷英雄拥有不错的物理攻击,虽然血量较少但");
	public string heroInfo9 = _("物理防御会随着敏捷成长而提高");
	public string heroInfo10 = _("智力型|该类型英雄多为");
	public string heroInfo11 = _("法师型英雄");
	public string heroInfo12 = _(",擅长");
	public string heroInfo13 = _("造成魔法伤害");
	public string heroInfo14 = _(",但智力成长所提供的魔法防御并不能抵挡大量的物理伤害.");
	public string jwName = _("近卫军团");
	public string tzName = _("天灾军团");
	/// <summary>
	/// Each of these two background entries is split into a heading fragment and a long detail
	/// fragment. A reader has to join jwInfo with jwDetail, and tzInfo with tzDetail, to get the
	/// full passage.
	/// </summary>
	public string jwInfo = _("全称“刀塔世界近卫娱乐股份有限公司");
	public string tzInfo = _("“刀塔世界天灾军团株式会社”原来是本土最大的娱乐公司");
	public string jwDetail = _("，是刀塔世界中最近才刚刚兴起的娱乐公司，旗下签约了大量新星英雄，如御姐军团、哥特风卓尔游侠等等，更有老牌实力派英雄坐镇指点，其中以型男组合斯温加龙骑为首的最受欢迎。前不久刚刚推出的冰女火女双人诱惑专辑一经上市即被抢购一空，人气瞬间爆炸，也使得近卫军团的市场占有率直追天灾军团，股价一路上涨，甚有小道消息曝出“天灾老总坐立不安，欲报复近卫”的新闻。");
	public string tzDetail = _("，上市后依然维持旗下签约英雄的硬汉路线，公司业绩逐年稳步上升中。不过最近受到近卫军团的强势冲击，业绩大幅缩水。旗下英雄也是摇摆不定，纷纷频繁涉足广告业，更有部分英雄开始接下电视剧的合同来维持生计，领衔女英雄幻刺更是遭到来自近卫军团的挖墙脚攻势。近日曝出的月之女祭司和斧王的绯闻有大量佐证指出可能与天灾军团总裁有关。");
	public string fumo = _("附魔？");
	/// <summary>
	/// This holds four labels separated by \n in one string, and propName1 holds five the same way.
	/// A translation keeps that shape only if it keeps the same number of lines.
	/// </summary>
	public string propName = _("战队等级\n当前体力\n体力上限\n英雄等级上限");
	public string propName1 = _("力量\n敏捷\n智力\n速度\n战斗力");
	public string noOne = _("无");
	public string noBook = _("经验书数量不足");
	public string tomaxLevel = _("达到最高等级");

	public string skill = _("技能");
	public string open = _("开启");
	public string heroInfo15 = _("系统推荐获得魂玉石途径,可使用扫荡券扫荡获得魂玉石");
	public string heroInfo16 = _("英雄开启专属");
	public string heroInfo17 = _("英雄开启黄点");
	/// <summary>
	/// Three growth labels are separated by \n in one value, matching the three-stat pattern of
	/// heroInfo19 to heroInfo21.
	/// </summary>
	public string heroInfo18 = _("力量成长\n敏捷成长\n智力成长");
	public string canEquip = _("可装备");
	public string unEquip = _("未装备");
	public string unOpen = _("暂未开放");
	public string noEquip = _("英雄没有可穿戴装备");
	public string canCall = _("可召唤");
	public string power = _("力量");
	public string agile = _("敏捷");
	public string memory = _("智力");
	public string speed = _("速度");

	/// <summary>
	/// This uses one {0} format item for the level. The same rule applies as for levelCannotEnouth:
	/// format with at least one argument, or the braces show.
	/// </summary>
	public string openLevel = _("战队等级{0}级开放");
	/// <summary>
	/// The five race lines share the pattern name, full-width colon, bar, effect text. The bar
	/// stays inside the stored value.
	/// </summary>
	public string people = _("人族：|对精灵英雄造成伤害提升");
	public string jingling = _("精灵：|对兽族英雄造成伤害提升");
	public string animal = _("兽族：|对亡灵英雄造成伤害提升");
	public string death = _("亡灵：|对人类英雄造成伤害提升");
	public string middle = _("中立：|对中立英雄造成伤害提升");
	public string hero3StarOpen = _("英雄星级达到3星开放");
	public string to = _("对");
	public string hurtAdd = _("造成伤害提升");
	public string hurtAdd1 = _("星以下英雄造成伤害提升");
	public string powerAdd = _("力量成长:");
	public string minjieAdd = _("敏捷成长:");
	public string memoryAdd = _("智力成长:");
	public string openQuality1 = _("绿色品质解锁");
	public string openQuality2 = _("蓝色品质解锁");
	public string openQuality3 = _("紫色品质解锁");

	public string skillNotEnough = _("技能点不足");
	public string coinNotEnough = _("金币不足是否前去购买");
	public string coinNotEnough1 = _("金币不足");
	public string full = _(" (已满)");
	public string fullInfo = _("钻石回满技能点，已经购买");
	public string leftPoint = _("剩余点数:");
	public string heroInfo19 = _("生命上限 回复");
	public string heroInfo20 = _("物攻 防御");
	public string heroInfo21 = _("魔攻 防御");
	public string noYellowPoint = _("没有剩余黄点");
	public string nowashYellowPoint = _("没有可洗的黄点");
	public string upCanStrength = _("进阶后才可继续强化");
	public string Strength = _("强化");
	public string onekeyStrength = _("一键强化");
	/// <summary>
	/// The space between the two characters is part of the text. strength1, change, fillIn and
	/// several button names below are spaced the same way.
	/// </summary>
	public string shengjie = _("升 阶");
	public string strength1 = _("强 化");
	public string uplevelExp = _("升级经验");
	
	//装备镶嵌
	public string fillInfo = _("镶嵌元素可以提升卡尔技能的伤害，不同元素所获得加成不同");
	public string monengNoEnough = _("魔能不足,是否分解元素获得魔能");
	public string change = _("更 换");
	public string fillIn = _("镶 嵌");
	public string unSelect = _("未选中要更换的元素");
	public string unSelect1 = _("未选中要分解的元素");
	public string unSelect2 = _("为选择");
	public string splitWarn = _("分解元素中有高等级元素,分解后无法恢复,是否继续");
	public string unLoad = _("没有可卸下的元素");
	public string moneng = _("魔能 ");
	public string notEnough1 = _("秘法精华不足是否前往获取?");
	/// <summary>
	/// kaerInfo1 to kaerInfo4 are pieces of one message. kaerInfo2 and kaerInfo3 start with \n, so
	/// joining them in order puts each on a new line. kaerInfo3 opens a parenthesis that nothing
	/// here closes.
	/// </summary>
	public string kaerInfo1 = _("若升级失败卡尔等级减");
	public string kaerInfo2 = _("\n花费钻石失败不掉级");
	public string kaerInfo3 = _("\n(当前升级成功率为");
	public string kaerInfo4 = _("钻升级,直接升级");

	//全局
	public string skipGuideInfo = _("现在开始，引导将不再强制，您可以去主城看看，点击“跳过”按钮可以跳过所有引导！");

	//活动
	public string soulTryRule = _("1、每次刷新3组敌人供玩家选择，获胜可获得对应的英雄魂玉；" +
		"\n\n2、敌人可以刷新，分为金币刷新和钻石刷新，钻石刷新有几率刷出英雄奖励；" + "\n\n3、每天可免费挑战5次，次数可以购买；挑战失败不减次数；");
	/// <summary>
	/// The + between literals is folded at compile time, so `_` receives the full four-point rule
	/// as one string. kaerRule2 to kaerRule4 are built the same way.
	/// </summary>
	public string kaerRule1 = _("1、召唤师可以使用“秘法精华”进行强化升级，升级后将会为战场上的所有英雄提供加成；" +
		"\n\n2、升级召唤师有可能失败，升级失败可能降级召唤师等级；召唤师等级越高，失败几率越大；" + "\n\n3、玩家花费一定数量钻石，可以购买保障，升级失败后不会降低召唤师等级；升级保障等级越高，花费的钻石越多；" + "\n\n4、玩家可以在深渊沼泽中获得秘法精华；");
	public string kaerRule2 = _("1、战场上任何英雄释放主动技能都将会根据英雄的类型为召唤师提供一个特定的元素，当集齐三个元素时就可以释放强大的召唤师技能了；" +
		"\n\n2、战斗中元素替换以及切换技能没有任何限制，达成条件后立即切换；" + "\n\n3、同类型的元素镶嵌的越多，为同属性的召唤师技能的伤害提升的越高；");
	public string kaerRule3 = _("1、游戏中将获得的永恒余烬、寒冰结晶、环形闪电三种元素，将它们镶嵌后会增强对应的召唤师技能效果；" +
		"\n\n2、每一个元素共分为10级，元素等级越高，给召唤师技能提供的增益属性越高；" + "\n\n3、玩家可以通过奥术魔能给已镶嵌的元素升级；背包中的元素不可升级；" + "\n\n4、玩家可以通过分解多余的元素来获得更多的奥术魔能；");
	public string kaerRule4 = _("1、召唤师装备会为战场中的英雄提供对应的战阵属性，属性效果可以通过升级、升阶召唤师装备来提升" +
		"\n\n2、召唤师装备的强化需要大量金币，给召唤师装备升阶需要各种不同的英雄装备，可在关卡获得" + "\n\n3、召唤师拥有六件装备，每件装备提供固定类型的属性加成；六件装备初始存在，不需要装备或者替换，仅可强化和进阶" + "\n\n4、召唤师装备的强化等级上限为玩家等级");
	/// <summary>
	/// The final + "" adds nothing to the folded constant. The time ranges and the 20% figure are
	/// plain text inside the rule and are not computed anywhere.
	/// </summary>
	public string ttRule = _("1、玩家等级达60级开启；每周一凌晨5点开放新的一届，每周日晚23点结束上一届" +
		"\n\n2、每天11：30到22：00开启天梯对决，每个玩家可参与四场战斗；每天12：00到14：00------18：00到20：00参与战斗有20%战斗力加成" +
		"\n\n3、战斗不消耗体力，不获得战队经验和英雄经验；每个队伍最多可上阵3名英雄" +
		"\n\n4、因手动返回，强退或网络原因造成的已开启场次中断不消耗战斗次数，但有10分钟的惩罚时间，惩罚时间内不能再次进入战斗" +
		"\n\n5、每届结束时可领取排名奖，排名奖在下届结束时还未领取则自动消失，替换为新一届的奖励，如未参加下一届天梯对决则保留上次排名奖励的状态" +
		"\n\n6、排行榜分级，不同级有不同奖励及可在商城兑换不同物品" +
		"");

	//竞技场
	public string arenaAward = _("第1名	金币100000	钻石600	荣耀战币30\n第2名	金币95000	钻石500	荣耀战币20\n第3名	金币90000	钻石400	荣耀战币18\n第4名	金币85000	钻石300	荣耀战币17\n第5名	金币80000	钻石260	荣耀战币16\n第6名	金币75000	钻石240	荣耀战币15\n第7名	金币70000	钻石220	荣耀战币14\n第8名	金币65000	钻石200	荣耀战币13\n第9名	金币60000	钻石170	荣耀战币12\n第10名	金币55000	钻石150	荣耀战币11\n第11至第20名	金币50000	钻石140	荣耀战币10\n第21至第30名	金币45000	钻石130	荣耀战币9\n第31至第40名	金币40000	钻石120	荣耀战币8\n第41至第50名	金币35000	钻石110	荣耀战币7\n第51至第70名	金币30000	钻石105	荣耀战币7\n第71至第100名	金币27500	钻石100	荣耀战币6\n第101至第200名	金币25000	钻石90	荣耀战币6\n第201至第300名	金币22500	钻石80	荣耀战币5\n第301至第400名	金币20000	钻石70	荣耀战币6\n第401至第500名	金币18000	钻石65	荣耀战币7\n第501至第700名	金币16000	钻石60	荣耀战币8\n第701至第1000名	金币14000	钻石55	荣耀战币9\n第1001至第2000名	金币12000	钻石55	荣耀战币10\n第2001至第3000名	金币10000	钻石50	荣耀战币11\n第3001至第4000名	金币9000	钻石50	荣耀战币12\n第4001至第5000名	金币8000	钻石50	荣耀战币13\n第5001至第7000名	金币7000	钻石45	荣耀战币14\n第7001至第99999名	金币5000	钻石45	荣耀战币15\n第100000名以后	金币2500	钻石45	荣耀战币16" + "[-]");
	/// <summary>
	/// The strGuide fields are numbered by step, and each carries the bar-and-digits suffix as part
	/// of its text. Nothing in this class orders or looks them up by number.
	/// </summary>
	public string strGuide1 = _("我的勇士，我愿意加入你的队伍，与你一起消灭邪恶，称霸世界！|18");
    public string strGuide201 = _("现在我们的队伍还不够强大，还需要更多的帮手！让我们先去祭坛看看吧！|18");
    public string strGuide202 = _("先试试普通召唤|18");
    public string strGuide203 = _("哇！这么漂亮的妹子加入我们，充满干劲儿了啊！再试试高级召唤吧！|18");
    public string strGuide204 = _("一个经验丰富的狙击手在我们队伍里，还有什么可怕的！|14");
    public string strGuide205 = _("对了，偷偷告诉你，十次召唤必出3星英雄！厉不厉害！|14");
    public string strGuide301 = _("我们一起去闯关，试试身手吧！|14");
    public string strGuide302 = _("做好准备了吗? 让我们出发吧！|14");
    public string strGuide303 = _("把我们都派上阵吧！|14");
    public string strGuide401 = _("让我来教你怎么穿装备|14");
    public string strGuide402 = _("选择一个可以穿装备的英雄|14");
    public string strGuide403 = _("点击装备位置|14");
    public string strGuide404 = _("点击装备，就会穿上装备，提升英雄战斗力啦！！|14");
    public string strGuide501 = _("看！他们在那！我们快去把魂玉抢回来！|14");
    public string strGuide502 = _("快点！别让他们跑了！|14");
    public string strGuide601 = _("点击打开召唤师功能|14");
    public string strGuide602 = _("升级：召唤师可以使用“秘法精华”进行强化升级，升级后将会为战场上的所有英雄提供加成|14");
    public string strGuide603 = _("镶嵌：游戏中您将获得的永恒余烬、寒冰结晶、环形闪电三种元素，将它们镶嵌后会增强对应的召唤师技能效果|14");
    public string strGuide604 = _("装备：召唤师装备会为战场中的英雄提供对应的战阵属性，属性效果可以通过升级、升阶召唤师装备来提升|14");
    public string strGuide605 = _("技能：战场上任何英雄释放主动技能都将会根据英雄的类型为召唤师提供一个特定的元素，当集齐三个元素时就可以释放强大的召唤师技能了|14");
    public string strGuide606 = _("让我们去把刚才捡到的元素结晶镶嵌上|14");
    public string strGuide701 = _("继续战斗|18");
    public string strGuide801 = _("打开英雄|14");
    public string strGuide802 = _("穿满6件装备就可以升阶了！升阶后可以提升属性哟！|14");
    public string strGuide803 = _("虽然潮汐的战力提升了，但我们的人还是太少了，快去把毒龙找回来吧|14");
    public string strGuide901 = _("继续下一场战斗|14");
    public string strGuide1001 = _("此处可以获得新的英雄魂玉哟，集齐可招募新英雄！|14");
    public string strGuide1101 = _("快去招募新英雄吧！|14");
    public string strGuide1301 = _("点击开始战斗|14");
    public string strGuide1401 = _("点击打开英雄|14");
    public string strGuide1402 = _("给英雄吃经验书可以让你的英雄快速提升等级哦！|14");
    public string strGuide1403 = _("呀，没有金币了！快去买点吧！|14");
    public string strGuide1601 = _("继续下一场战斗|14");
    public string strGuide1701 = _("以后在战斗中获得的奖励都要记得来背包里查看哦！|14");
    public string strGuide1801 = _("继续下一场战斗|14");
    public string strGuide1901 = _("点击打开英雄|14");
    public string strGuide1902 = _("以后关卡一定要满星通关啊，好爽|14");
    public string strGuide2001 = _("继续下一场战斗|14");
    public string strGuide2101 = _("点击打开英雄|14");
    public string strGuide2102 = _("好啦！引导要告一段落了，相信大家已经熟悉游戏的基本操作了！之后就靠你们自己哦！如果遇到问题可以去看看我写的刀塔秘技哦！对了，别忘了把小鹿派上阵哦！|14");
	/// <summary>
	/// The specialGuide lines use the same suffix convention as the numbered guide steps.
	/// </summary>
	public string specialGuide1 = _("获得一件装备，快去给英雄穿上吧|14");
	public string specialGuide2 = _("你能升阶了，快去试试吧|14");
	public string specialGuide3 = _("你完成了一个伟大的成就，赶快去领取奖励吧|14");
	public string specialGuide4 = _("呀！每一章的最后一关是BOSS关，大家一定要小心啊！|14");
	public string specialGuide5 = _("这里可以购买到体力哦|14");
	public string specialGuide6 = _("看！潮汐的能量条满了！快点击他的头像施放技能！|14");
	public string specialGuide7 = _("我的能量也满了！快来看看我的技能怎么样！|14");
	public string specialGuide8 = _("看！火枪的能量条满了！快点击他的头像施放技能！|14");




	//系统开启
	public string free=_("免费");
	public string get=_("领取");
    public string recharge = _("充值");
    public string unStart=_("未开始");
    public string clickGet=_("点击领取");
    public string setArraying=_("配置阵形中");
    public string setTime=_("配置时间");
    public string fightLeftTime = _("战斗倒计时");
    /// <summary>
    /// One {0} format item for the season number. Formatting this with no arguments throws
    /// FormatException.
    /// </summary>
    public string ttNo=_("第{0}届多人竞技比赛");
    public string ttTodayAttackTime=_("今日攻击次数:");
    public string ttClickSet=_("点击配置战队");
    public string ttEnemySeting=_("对方战队匹配中");
    public string ttScoreMore=_("积分大于");
    public string ttLastFirst=_("上届第一名");
    public string ttUp=_("晋级说明");
    public string ttMyScore=_("我的积分:");
    public string ttMyRank=_("我的排名:");
    public string ttScore=_("积分");
    public string tttimeWin=_("次连胜");
    public string ttExchangeThing=_("用天梯币可兑换稀有物品");
    public string ttScoreNotEnough=_("天梯积分不足");
    public string ttLeftExchangeTime=_("剩余兑换次数:");
    //活动界面
	public string levelGeted=_("已领取");
	public string handInfo1=_("达到相应等级即可领取钻石,总计可领取");
	public string handInfo2=_("钻石 当前已领取钻石");
	public string No=_("第");
	public string day=_("天");
	public string justNeed=_("仅需");
	public string canget=_("即可领取");
	public string handInfo3=_("指南第");
	public string handInfo4=_("页VIP");
	public string handInfo5=_("可购买");
	public string validityTime=_("有效期: ");
	/// <summary>
	/// Unlike validityTime, the duration here is written into the text, so this value needs no
	/// number appended.
	/// </summary>
	public string validityAllTime=_("有效期: 一辈子");
	public string handInfo6=_("运营期间免费领取");
	public string everyDayReturn=_("每日返还");
	public string hour=_("小时");
	/// <summary>
	/// A \n inside the literal splits the month-card note into two lines. The trailing comma shows
	/// a continuation, such as monthInfo2, is expected after it.
	/// </summary>
	public string monthInfo1=_("两种月卡可随时购买也可全部购买，如果全部购买 \n则每天可领取双份奖励，");
	public string monthInfo2=_("每日0点重置奖励");
	public string todayGeted=_("今日已领");
	public string monthInfo3=_("购买月卡可领取更多奖励，当前总计可领取");


	/// <summary>
	/// Same source text as specificSize, so both fields hold the same translation.
	/// </summary>
	public string specificValue=_("比大小");

	//副本
	public string battleKillGetMagic=_("击杀获得魔力");
	public string battleInfo1=_("引导关卡不能点取消");
	public string battleInfo2=_("竞技场必须为自动战斗");
	public string battleInfo3=_("通关第一章开启");
	public string battleInfo4=_("通关第二章开启");

    //按键名字
    public string btnName1 = _("挑战");
    /// <summary>
    /// frontZ, middleZ and backZ are single-character position labels translated separately.
    /// </summary>
    public string frontZ = _("前");
    public string middleZ = _("中");
    public string backZ = _("后");

    public string btnName_Rank = _("排行榜");
    public string btnName_fightRecord = _("战斗记录");
    public string btnName_Rule = _("规则说明");
    public string btnName_buy = _("购买");
    public string btnName_Reset = _("重置");
    public string btnName_Exchange = _("兑换");
    public string btnName_Refresh = _("刷新");
    public string btnName_giveGift =_("赠送礼物");
    public string btnName_getGift = _("收到礼物");
    public string btnName_infoBtn = _("查看信息");
    public string btnName_chatBtn = _("私聊");
    public string btnName_jj = _("绝交");
    public string btnName_throw = _("掷骰子");
    public string btnName_fight =_("约架");
    public string btnName_ok = _("确定");
    public string btnName_cancle = _("取消");
    public string btnName_friendList = _("好友列表");
    public string btnName_friendApply = _("好友申请");
    public string btnName_friendRecomment = _("好友推荐");
    public string btnName_friendSize = _("大小成就");
    public string btnName_OneKeySend = _("一键赠送");
    public string btnName_OneKeyOk = _("一键同意");
    public string btnName_OneKeyRefuse = _("一键拒绝");
    public string btnName_gotoPk = _("前往比拼");
    public string btnName_onekeyApply = _("一键申请");
    public string btnName_replace = _("换一批");
    public string btnName_Allname = _("战队名字全称");
    public string btnName_awake = _("觉醒");
    public string btnName_getSource = _("抽取材料");
    public string btnName_enterFight = _("前往战场");
    public string btnName_10get = _("十连抽");
    public string btnName_use = _("使用");
    public string btnName_compose = _("合 成");
    public string btnName_equip = _("装 备");
    public string btnName_fumo = _("附 魔");
    public string btnName_fumo1 = _("附魔");
    public string btnName_onekeyFumo = _("一键附魔");
    public string btnName_uplevelEquip = _("进阶");
    public string btnName_onekeyEquip = _("一键装备");
    public string btnName_upLevel = _("升 级");
    public string btnName_all = _("全部");

    /// <summary>
    /// These three button labels have the same source text as power, agile and memory, so the pairs
    /// translate identically.
    /// </summary>
    public string btnName_power = _("力量");
    public string btnName_shape = _("敏捷");
    public string btnName_memory = _("智力");
    //lb
    public string lbName_sellOut = _("已售出");
    public string lbName_friendRate = _("好友度:");
    public string lbName_rank = _("竞技排行:");
    public string lbName_clubName = _("公会名:");
    public string lbName_recomment = _("推荐获取途径");
    public string lbName_rate = _("概率：");
    public string lbName_cost = _("消耗：");
    /// <summary>
    /// Unlike its neighbours, this field is assigned directly and is not passed through `_`.
    /// </summary>
    public string lbName_fumoInfo = string.Empty;
    public string lbName_heroProp =_("英雄属性");
    public string lbName_heroIntro = _("英雄介绍");
    public string skillPoint=_("技能点");
    public string yellowPointaddProp=_("点击图标进行增强属性");
    public string wash=_("洗 点");
    /// <summary>
    /// inputName and inputPassWord have the same source text as username and userPwd higher up, and
    /// login the same as gamelogin.
    /// </summary>
    public string inputName = _("输入账户名称");
    public string inputPassWord = _("输入登录密码");
    public string inputRepeatPassWord = _("确认登录密码");
    public string login = _("游戏登录");
    public string btnName_oneKeyLogin = _("一键登录");
    public string btnName_register = _("注册"); 
    public string btnName_login = _("登录");
    public string btnName_enter = _("进入游戏");
    public string btnName_ttshop = _("天梯商店");
    public string btnName_ttwin = _("连胜榜");
    public string btnName_ttsplitLevel = _("分级榜");
    public string btnName_awardtitle = _("恭喜获得以下奖励");
    public string lbName_loading = _("小伙伴正在催促奔牛服务努力奔跑中，请耐心等待");
    public string lbName_awardTitle = _("恭喜你获得以下奖励");
    public string lbName_nike = _("昵称");
    public string lbName_emailInfo = _("您没有邮件可以查看,邮箱空空如也");
    public string lbName_ClickLook = _("点击进行查看邮件");

    public string lbName_delete = _("删除");
    public string lbName_shopDay = _("日常商店");
    public string lbName_shopJing = _("精品商店");
    public string lbName_shopjizhi = _("极致商店");

    /// <summary>
    /// Seven labels are each translated separately, then joined with commas into one string in this
    /// fixed order. For example, if `_` returned its input unchanged, the value would start with
    /// the first two labels separated by a comma. Formatting happens once, at construction.
    /// </summary>
    public string btnName_rankBtn = string.Format("{0},{1},{2},{3},{4},{5},{6}", _("战力榜"), _("关卡榜"), _("工会榜"), _("英雄榜"), _("天梯榜"), _("虚无榜"), _("宝石榜"));
    public string btnName_exchangeTips=_("请输入您获得的兑换码");
    /// <summary>
    /// This uses the same scheme as btnName_rankBtn, but with eight separately translated pieces.
    /// Several pieces end in a colon and two do not, so the stored string mixes both.
    /// </summary>
    public string lbName_userStr = string.Format("{0},{1},{2},{3},{4},{5},{6},{7}", _("战队经验:"), _("英雄等级上限:"), _("帐号ID:"), _("竞技排行:"), _("一点体力恢复:"), _("背景音乐"), _("全部体力恢复:"), _("特效音乐"));
    /// <summary>
    /// Four separately translated labels are joined with commas in this order into one value.
    /// </summary>
    public string btnName_userstr1 = string.Format("{0},{1},{2},{3}", _("更换头像"), _("更换昵称"), _("兑换码"), _("注销账号"));
    public string lbName_open =_("开");
    public string lbName_close = _("关");
    public string lbName_cur = _("当前");
    public string lbName_again = _("再充值");
    public string lbName_tobe = _("即可成为");
    public string lbName_recharge = _("立即充值");
    public string lbName_award = _("购买");
    public string lbName_world = _("世界");
    public string lbName_private = _("私聊");
    public string lbName_club = _("公会");
    public string lbName_send = _("发送");
    public string lbName_chatInput = _("最多可输入80个汉字");
    public string lbName_slstr1 = _("可能获得");
    public string lbName_slstr2 = _("体力消耗");
    public string lbName_slstr3 = _("扫荡消耗");
    public string lbName_slstr4 = _("剩余次数");
    public string lbName_slstr5 = _("购买");
    public string lbName_slstr6 = _("扫荡");
    public string lbName_slstr7 = _("征战");
    public string lbName_return = _("返回");
	/// <summary>
	/// One {0} format item for the sweep count. For example, formatting with 5 puts 5 into the text
	/// between the two characters.
	/// </summary>
	public string lbName_swapNTime = _("扫荡{0}次");
	public string lbName_jsExp = _("角色经验值");
    /// <summary>
    /// The fields from here to receive are short fragments such as target, side and duration words.
    /// They are meant to be joined into effect descriptions by code outside this class.
    /// </summary>
    public string toEnemy = _("对敌方");
    public string enemy = _("敌方");
    public string self = _("己方");
    public string de = _("的");
    public string toSelf = _("对己方");
    public string last = _("持续");
    public string times = _("回合");
    public string effect1 = _("造成");
    public string effect2 = _("进行");
    public string receive = _("获得");
    /// <summary>
    /// Two format items: {0} takes a system name and {1} a level. string.Format with only one
    /// argument throws FormatException, because index 1 has nothing to refer to.
    /// </summary>
    public string sysopenLevel = _("{0}系统 {1}级开放");
    public string sysOpenDay = _("该系统第二天开放");
    public string isExit = _("是否退出游戏?");
    public string exit = _("退出");
    public string goon = _("继续游戏");
    public string goonBuy = _("继续购买");
    /// <summary>
    /// One {0} format item for the day number. levelNot below also has one.
    /// </summary>
    public string NoDay = _("第{0}天");
    public string yuan = _("元");
    public string levelNot = _("等级不够，{0}级开启");
    public string yi = _("亿");
    public string wan = _("万");
    public string color1 = _("绿");
    public string color2 = _("蓝");
    public string color3 = _("紫");
    public string color4 = _("橙");
    /// <summary>
    /// Each character is followed by a blank line, so the text shows stacked vertically.
    /// </summary>
    public string fall = _("掉\n\n落");
    public string toEmail = _("发件人：");

    /// <summary>
    /// Overrides the base class hook with an empty body. No setup is needed, because every field
    /// already has its value from the initializers, which run when the instance is constructed and
    /// before Unity calls Awake.
    /// </summary>
    protected override void OnAwake() {
    }
}
