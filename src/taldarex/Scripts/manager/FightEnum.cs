/// <summary>
/// The hero property logic's names for the fight properties of Static_FightProp (rows of DictFightProp).
/// </summary>
public static class FightEnum
{
    /// <summary>
    /// Each id takes its value from Static_FightProp, so these constants always equal the table ids
    /// they name.
    /// </summary>
    public const int PE_BLOOD = Static_FightProp.hp;
    public const int FA_ATK = Static_FightProp.outerHurt;
    public const int FA_ATR = Static_FightProp.innerHurt;
    public const int FA_DEF = Static_FightProp.outerDefense;
    public const int FA_DEFR = Static_FightProp.innerDefense;
    public const int FA_AUTOREPRO = Static_FightProp.boolReply;
    public const int FA_SPEED = Static_FightProp.speed;
    /// <summary>
    /// The three PE_ attributes here are power, agile and intellect.
    /// </summary>
    public const int PE_POWER = Static_FightProp.power;
    public const int PE_AGILE = Static_FightProp.agile;
    public const int PE_MEMORY = Static_FightProp.intellect;
    public const int FA_PHYREPROCD = Static_FightProp.cooldown;
    /// <summary>
    /// FA_SKILLREPROCD holds the id of kaerbasehurtratio, while cooldown belongs to FA_PHYREPROCD.
    /// </summary>
    public const int FA_SKILLREPROCD = Static_FightProp.kaerbasehurtratio;
}
