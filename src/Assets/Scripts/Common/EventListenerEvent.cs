/// <summary>
/// Names events by explicit integer codes 0 through 19, one per member, so each value stays fixed
/// whatever the declaration order.
/// </summary>
public enum EventName
{
    RedPoint=0,
    ChangeName=1,
    ChangeAvatar=2,
    ChangeRemainCount=3,
    ChangeServer=4,
    HoldPlace=5,
    ShopBuy=6,
    NonePlacePvpHold=7,
    TiamathShopBuy=8,
    BattleWin=9,
    UpdatePlayerInfo=10,
    BattleExit=11,
    CloseVipPanel=12,
    AwakeUpdate=13,
    CloseCBActivityPanel=14,
    BuyGoldOrPhysic=15,
    AutoUpScrollView=16,
    SelectHero = 17,
    ResetKingShieldInfo=18,
    RechargeCallback=19
}
