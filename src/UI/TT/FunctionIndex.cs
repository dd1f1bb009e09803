/// <summary>
/// 功能 id (功能表 id, 主城按钮 fun_ 后的编号)
/// </summary>
public enum FunctionIndex
{
    /// <summary>
    /// 英雄
    /// </summary>
    hero = Static_Function.HeroUP,
    /// <summary>
    /// 召唤师
    /// </summary>
    karl = Static_Function.Kael,
    /// <summary>
    /// 酒馆
    /// </summary>
    pub = Static_Function.Pub,
    /// <summary>
    /// 新叶联赛
    /// </summary>
    tt = Static_Function.tt,
}
