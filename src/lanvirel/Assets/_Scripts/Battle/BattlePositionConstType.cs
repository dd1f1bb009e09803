/// <summary>
/// 特效位置类型 (PositionHandler.getAttackMoveToPosition 的 attackType; 1 为近身, 这里都不靠近)
/// </summary>
public enum BattlePositionConstType
{
    IS_CENTER_POSITION = AttackPositionType.playFar,
    IS_BOSS_POSITION = AttackPositionType.playSkill,
}
