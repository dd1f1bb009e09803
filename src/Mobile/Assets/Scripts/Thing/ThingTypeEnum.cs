public enum ThingType
{
    None = 0,   //无限制
    Equip = 1,  //装备
    Material = 2,  //材料
    Consume = 3,  //消耗品
    Other =4   //其它
}
