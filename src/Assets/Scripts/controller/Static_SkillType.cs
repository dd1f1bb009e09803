/*
 * Skill type codes 1 to 6. order1 to order3 take 2 to 4, one above their suffix.
 */
using UnityEngine;

public class Static_SkillType {
    public const int mainSkill = 1;
    public const int order1 = 2;
    public const int order2 = 3;
    public const int order3 = 4;
    public const int general = 5;
    public const int addpop = 6;   //  悬挂状态
}
