/// <summary>
/// 竞技场条目类型
/// </summary>
public enum TTItemType
{
    /// <summary>
    /// 自己
    /// </summary>
    Self=1,
    Enemy=2
}
