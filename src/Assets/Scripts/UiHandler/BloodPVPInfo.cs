/// <summary>
/// 血楝斗技的进度: 当前关 (DictBloodPVP id), 可购买的重置次数, 已领奖到的关
/// </summary>
public class BloodPVPInfo
{
    public string gradeing = "1";
    public string fightCount = "0";
    public string rewardGradeing = "0";
}
