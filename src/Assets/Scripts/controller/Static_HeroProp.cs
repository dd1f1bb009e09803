/*
 * Player base property ids 1 to 11, plus ladderPoint at 14; 12 and 13 are not defined here.
 */
using UnityEngine;

public class Static_PlayerBaseProp {
    public const int teamExp = 1;
    public const int coin = 2;
    public const int gold = 3;
    public const int physical = 4;
    public const int level = 5;
    public const int heroExp = 6;
    public const int pvpMedal = 7;
    public const int hufu = 8;
    public const int vipExpThing = 9;
    public const int monsterGold = 10;
    public const int magicPower = 11;
	public const int ladderPoint = 14;
}
