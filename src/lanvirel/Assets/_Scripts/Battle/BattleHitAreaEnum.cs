/// <summary>
/// 技能作用范围 (DictSkillScope 的 id), 这些范围沿用技能首次选中的目标
/// </summary>
public enum BattleHitAreaEnum
{
    ALL_TEAM = Static_SkillScope.all,
    ALL_TEAM_CENTER = Static_SkillScope.middle,
    NO_POSITION_ONE = Static_SkillScope.random,
}
