//场景名
public enum SceneName
{
    /// <summary>
    /// Implicit values run from zero in order: logo 0 through zhaohuan 6.
    /// </summary>
    logo,
    login,
    town,
    zhaohuanshi,
    JJC_xuece,
    gonghui,
    zhaohuan,
}
