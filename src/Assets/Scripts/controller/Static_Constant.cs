/*
 * Shared integer constants for chapters, skills, recruiting, shops, mail, cooldown kinds and
 * timers. The same value often appears in unrelated groups: 1 is commonChapter, skillTargetOwn and
 * recruitCoin. So a value only has meaning next to the field it is compared with.
 */
using UnityEngine;

public class Static_Constant {
    public const int commonChapter = 1;
    public const int eliteChapter = 2;
    public const int skillTargetOwn  = 1;
    public const int skillTargetEnemy = 2;
    public const int skillTargetAll = 3;
    public const int skillPlayNear = 1;
    public const int skillPlayFar = 2;
	public const int bufferValueFixedValue = 1;
	public const int bufferValuePercent = 2;
    public const int skillHurtTimes = 1;
    public const int skillHurtRound = 2;
    public const int skillPlaySitu = 3;
    public const int recruitGold = 2;
    public const int recruitCoin = 1;
    public const int recruitGoldConsume = 100;
    public const int recruitCoinConsume = 100;
    public const int thingPositionBag = 1;
    public const int thingPositionBody = 2;
    public const int inTeam = 1;
    public const int outTeam = 2;
	public const int heroPositionMax = 6;
	/// <summary>
	/// Ten recruits cost 900, nine times the single cost of 100.
	/// </summary>
	public const int recruitCoinConsumeTen = 900;
	public const int recruitGoldConsumeTen = 900;
	public const int initHeroId = 1;
	public const int initTeamPhysical = 60;
	public const int recruitNormalReward = 1;
	public const int recruitSuperReward = 2;
	/// <summary>
	/// The coin cooldown equals the 600000 used by the recovery times below; the gold cooldown is
	/// 288 times that value.
	/// </summary>
	public const int recruitCoinCoolingTime = 600000;
	public const int recruitGoldCoolingTime = 172800000;
    public const int passSuccess = 1;
	public const int passFail = 0;
    public const int recruitCoinFreeTimes = 5;
    public const int jingMaiNotLight = 0; 
    public const int jingMaiLight = 1;
	public const int initTeamSkillPoint = 10;
	public const int skillPointRecoverTime = 600000;
	public const int physicalRecoverTime = 600000;
	
    /// <summary>
    /// Paired flags like this use 1 for yes and 0 for no, as do shopRefresh, jingMai and pass.
    /// </summary>
    public const int checkPointRepeat = 1;
    public const int checkPointRepeatNot = 0;

    public const int shopRefresh = 1; 
    public const int shopRefreshNot = 0;
    /// <summary>
    /// The low, middle and high counts add up to the window count, 6 + 1 + 1 = 8, so changing one
    /// affects that sum.
    /// </summary>
    public const int shopWindowNum = 8;
	public const int shopLowNum = 6;
	public const int shopMiddleNum = 1;
	public const int shopHighNum = 1;
    public const int specailCheckPointRecoverTime = 600000;
    public const int goldToCoinBuyTimes = 20;
	public const int coolingTimeGold = 1;
    public const int specailCheckPointRecoverTimes = 2;
    public const int specailCheckPointTimesBuyGold = 100;
	public const int physicalAddValue = 100;
    public const int physicalBuyNum = 10;
    public const int physicalMaxNum = 999;
	
	public const int coolingTimeKangJin = 1;
	public const int coolingTimeTongRen = 2;
	public const int coolingTimePVP = 3;
    /// <summary>
    /// Mail values overlap: mailNotice and mailIsRead are both 1.
    /// </summary>
    public const int mailIsRead = 1;
    public const int mailNotRead = 0;
    public const int mailHaveReward = 2;
    public const int mailNotice = 1;
    public const int yellowPointReset = 50;
    public const int kaerLevelUp100 = 3;
}
