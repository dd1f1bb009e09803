/// <summary>
/// 技能目标队伍
/// </summary>
public class Static_SkillTargetTeam
{
	/// <summary>
	/// 1本方
	/// </summary>
	public const int skillTargetOwn = 1;
	/// <summary>
	/// 敌方
	/// </summary>
	public const int skillTargetEnemy = 2;
	/// <summary>
	/// 全体
	/// </summary>
	public const int skillTargetAll = 3;

}
