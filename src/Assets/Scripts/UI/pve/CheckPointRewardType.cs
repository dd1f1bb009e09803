/// <summary>
/// 关卡奖励的类型 (DictCheckPointReward.conditionTypeId)
/// </summary>
public enum CheckPointRewardType
{
    /// <summary>
    /// 固定奖励 (玩家基础属性)
    /// </summary>
    Fix = Static_ConditionType.dict_PlayerBaseProp,
    /// <summary>
    /// 物品, 进背包
    /// </summary>
    GetByBag = Static_ConditionType.dict_Thing,
    /// <summary>
    /// 按概率随机的奖励
    /// </summary>
    RandomReward = Static_ConditionType.dict_RewardItem,
}
