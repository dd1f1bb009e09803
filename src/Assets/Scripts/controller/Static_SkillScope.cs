/*
 * Skill scope codes numbered 1 to 31 with no gaps; each name is the only description of its scope.
 */
using UnityEngine;

public class Static_SkillScope {
    public const int single = 1;
    public const int all = 2;
    public const int before = 3;
    public const int behind = 4;
    public const int faceLin = 5;
    public const int random = 6;
    public const int minHp = 7;
    public const int maxPower = 8;
    public const int offx = 9;
    public const int vicinity = 10;
    public const int faceBefore = 11;
    public const int oneself = 12;
    public const int boy = 13;
    public const int girl = 14;
    public const int randomThree = 15;
    public const int vicinityOfOneself = 16;
    public const int power = 17;
    public const int agile = 18;
    public const int intellect = 19;
    /// <summary>
    /// Codes 20 to 22 are "without" forms of 17 to 19, in reverse order: withoutIntellect (20)
    /// matches intellect (19), and withoutPower (22) matches power (17).
    /// </summary>
    public const int withoutIntellect = 20;
    public const int withouTagile = 21;
    public const int withoutPower = 22;
    public const int minHpOfThree = 23;
    public const int rowOfOneself = 24;
    public const int vicinityOfMaxPower = 25;
    public const int middle = 26;//中间
    public const int randomLin = 27;//列随机
    public const int randomRow = 28;//行随机
    public const int randomTwo = 29;//两个目标
    public const int randomFour = 30;//四个
    public const int maxHp = 31;//最大体力
}
