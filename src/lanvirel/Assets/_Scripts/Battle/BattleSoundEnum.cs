/// <summary>
/// 战斗音效的播放时长 (秒)
/// </summary>
public enum BattleSoundEnum
{
    KAER_SKILL = 5,
}
