/*
 * Fight property ids. They run without gaps from 1 to 25, then jump to 50 and 51.
 */
using UnityEngine;

public class Static_FightProp {
    public const int hp = 1;
    public const int inner = 2;
    public const int outerHurt = 3;
    public const int innerHurt = 4;
    public const int outerDefense = 5;
    public const int innerDefense = 6;
    public const int boolReply = 7;
    public const int internalReply = 8;
    public const int speed = 9;
    public const int outerCrit = 10;
    public const int innerCrit = 11;
    public const int vampire = 12;
    public const int cure = 13;
    public const int total = 14;
    public const int power = 15;  // 力量
    public const int agile = 16;   //  敏捷
    public const int intellect = 17; //  智力
    public const int dodge = 18; // 闪避

    public const int mainskill = 19; //  主动技能出手概率
    public const int killinternal = 20;//内力抵抗
    public const int outhurtreduce = 21;//外伤免伤
    public const int outhurtincrease = 22;//外伤增伤
    public const int innerhurtreduce = 23;//内伤免伤
    public const int innerhurtincrease = 24;//内伤增伤
    public const int injuryResilience = 25;  //  受创抵抗
	/// <summary>
	/// Because of the jump from 25 to 50, these two ids cannot be reached by counting up through
	/// the range before them.
	/// </summary>
	public const int cooldown = 50;//冷却
	public const int kaerbasehurtratio = 51;//卡尔基本伤害增幅
}
