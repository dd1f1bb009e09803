/*
 * Codes 1 to 18 for daily activity items. Named entries carry trailing comments; placeholders such
 * as a1 and a5 simply equal their own number.
 */
using UnityEngine;

public class Static_EveryDoActiveItem {
	public const int a1 = 1;
	public const int tili = 2;  //  增加体力
	public const int jinbi = 3;  //  增加金币
	public const int putongfuben = 4;  //  增加普通副本增加次数
	public const int a5 = 5;
	public const int zhengBa = 6;  //  增加增加征霸赛次数
	public const int a7 = 7;
	public const int jinengshengji = 8;  //  增加技能升级次数
	public const int a9 = 9;
	public const int a10 = 10;
	public const int fumo = 11;  //  增加抚摸次数  
	public const int a12 = 12;
	public const int a13 = 13;
	public const int a14 = 14;
	public const int shuaxinShangdian = 15;  //  增加刷新商店
	public const int a16 = 16;
	public const int a17 = 17;
    public const int a18 = 18;
	
}
