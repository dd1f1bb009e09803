public enum ActivityType_Enum
{
    None=0,
    /// <summary>
    /// 七日登陆
    /// </summary>
    SevenDayLogin=1,
    /// <summary>
    /// 等级礼包
    /// </summary>
    LevelGift=2,
    /// <summary>
    /// 七日充值
    /// </summary>
    SevenDayRecharge=3,
    /// <summary>
    /// 战力提升
    /// </summary>
    PowerIncrease=4,
    /// <summary>
    /// 精英英雄
    /// </summary>
    HeroChens=5,
    /// <summary>
    /// 英雄收集
    /// </summary>
    HeroCollect=6,
    /// <summary>
    /// 竞技排行
    /// </summary>
    ArenaRank=7,
    /// <summary>
    /// 财富排行
    /// </summary>
    WealthRank=8,
    /// <summary>
    /// 消费钻石
    /// </summary>
    ConsumeDiamond=9,
    /// <summary>
    /// 次日登陆
    /// </summary>
    NextDayLogin=10,
    /// <summary>
    /// 排行活动
    /// </summary>
    RankActivity=11,
    /// <summary>
    /// 充值活动
    /// </summary>
    RechargeActivity=12
}
