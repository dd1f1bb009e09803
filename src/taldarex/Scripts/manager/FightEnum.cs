/// <summary>
/// Ids of the fight properties (rows of DictFightProp) that the hero property logic names.
/// </summary>
public static class FightEnum
{
    public const int PE_BLOOD = 1;         //血量
    public const int FA_ATK = 3;           //外功攻击
    public const int FA_ATR = 4;           //内功攻击
    public const int FA_DEF = 5;           //外功防御
    public const int FA_DEFR = 6;          //内功防御
    public const int FA_AUTOREPRO = 7;     //血量回复
    public const int FA_SPEED = 9;         //速度
    public const int PE_POWER = 15;        //力量
    public const int PE_AGILE = 16;        //敏捷
    public const int PE_MEMORY = 17;       //智力
    public const int FA_PHYREPROCD = 50;   //卡尔技能冷却
    public const int FA_SKILLREPROCD = 51; //卡尔技能
}
