/// <summary>
/// The three base properties a hero's points go to (DictFightProp ids).
/// </summary>
public enum PropConfig
{
    /// <summary>
    /// Each value is the Static_FightProp id itself, so an int id casts straight to this enum.
    /// </summary>
    LILIANG = Static_FightProp.power, //力量
    MINJIE = Static_FightProp.agile,  //敏捷
    ZHILI = Static_FightProp.intellect    //智力
}
