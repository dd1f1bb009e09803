/// <summary>
/// 虚空圣域层状态
/// </summary>
public enum VoidPlaceLevelState
{
    OtherHold=0,//其他人占领
    CanHold=1,//可占领
    MyPlace=2,//我已占领
    CanBattle=3,//可挑战
    DisableBattle=4//禁止挑战 
}
