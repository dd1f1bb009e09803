/// <summary>
/// 受击特效播放方式 (hitEffPlayType)
/// </summary>
public enum BattleHitEffType
{
    /// <summary>
    /// 单个位置播放
    /// </summary>
    One = 1,
    /// <summary>
    /// 每个目标身上都播放
    /// </summary>
    All = 2,
}
