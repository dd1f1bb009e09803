/// <summary>
/// The three base properties a hero's points go to (DictFightProp ids).
/// </summary>
public enum PropConfig
{
    LILIANG = 15, //力量
    MINJIE = 16,  //敏捷
    ZHILI = 17    //智力
}
