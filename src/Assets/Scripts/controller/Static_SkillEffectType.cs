using UnityEngine;

public class Static_SkillEffectType {
    public const int Hurt = 1;  //  伤害
    public const int Recovery = 2;//治疗
    public const int Gain = 3;  //  增益
    public const int Debuffs = 4;   //  减益
    public const int MinorWound = 5;  //  轻伤
    public const int Lnjured = 6;   //  受伤
    public const int Dizzy = 7;//眩晕`
    public const int Chaos = 8;//混乱
    public const int TheSilence = 9;//沉默
    public const int Split = 10;//分身
    public const int LnternalInjury = 11;//内伤
    public const int Confused = 12;//迷惑
    public const int Purify = 13; //  净化
    public const int Reduction = 14;//减免
    public const int Draw = 15;//汲取
    public const int Additional = 16;//附加
    public const int Bleeding = 17;//流血
    public const int Poisoning = 18;//中毒
    public const int Rebound = 19;//反弹
    public const int Attribute = 21;//属性改变
	public const int ExternalOffset = 22;//外功攻防抵消 
	public const int InternalOffset = 23;//内功攻防抵消 	
    public const int Xuwu = 24;    //  虚无.
    public const int Jiaoxie = 25;  //  铰邪
    public const int Fuhuo = 26;  //   复活 Revive
}
