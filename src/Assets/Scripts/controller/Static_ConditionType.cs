/*
 * Integer codes 1 to 5 for the kinds of condition dictionary.
 */
using UnityEngine;

public class Static_ConditionType {
    public const int dict_PlayerBaseProp = 1;
    public const int dict_Thing = 2;
    public const int dict_Hero = 3;
    public const int dict_FightProp = 4;
    public const int dict_RewardItem = 5;
}
