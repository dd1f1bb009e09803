/// <summary>
/// 聊天频道
/// </summary>
public enum ChatType
{
    /// <summary>
    /// 未知
    /// </summary>
    None = 0,
    /// <summary>
    /// 世界
    /// </summary>
    World = 1,
    /// <summary>
    /// 公会
    /// </summary>
    Guild = 2,
    /// <summary>
    /// 私聊
    /// </summary>
    Private = 3
}
