/// <summary>
/// 战斗类型 (BattleHandler.battleType 的取值, 与功能表 id 相同)
/// </summary>
public enum BattleEnum
{
    /// <summary>
    /// 演示 (测试战斗, 不经 loadBattle)
    /// </summary>
    BATTLE_DEMO = 0,
    /// <summary>
    /// 普通副本
    /// </summary>
    BATTLE_TEACH = Static_Function.Checkpoint,
    /// <summary>
    /// 竞技场 (自动战斗)
    /// </summary>
    BATTLE_SERIES = Static_Function.Arena,
    /// <summary>
    /// 天梯战
    /// </summary>
    BATTLE_TEACH_SERIES = Static_Function.FightForDota,
}
