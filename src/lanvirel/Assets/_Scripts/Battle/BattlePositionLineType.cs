/// <summary>
/// 属性加成作用的排 (BattleKaerProp.line, 0 为全体)
/// </summary>
public enum BattlePositionLineType
{
    FRONT_LINE_FIRST = 0,
}
