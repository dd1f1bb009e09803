/// <summary>
/// 商店类型
/// </summary>
public enum ShopType
{
    None = 0,
    /// <summary>
    /// 综合
    /// </summary>
    All = 1,
    /// <summary>
    /// 泰鲁斯
    /// </summary>
    Tiamath = 3,
    /// <summary>
    /// 矮人
    /// </summary>
    Gnome = 4,
    /// <summary>
    /// 荒野
    /// </summary>
    Wild = 5,
    /// <summary>
    /// 干酪
    /// </summary>
    cheese = 6,
    Ageis=7,
    /// <summary>
    /// 每日
    /// </summary>
    Daily=8,
    /// <summary>
    /// 精选
    /// </summary>
    Boutique=9,
    /// <summary>
    /// 终极
    /// </summary>
    Ultimate=10
}
