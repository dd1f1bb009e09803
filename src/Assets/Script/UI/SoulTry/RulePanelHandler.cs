/// <summary>
/// 功能的规则说明面板 (MUI/soulTry/rulePanel): 按功能ID (和召唤师的页签) 显示对应的规则
/// </summary>
public class RulePanelHandler : RulePanel
{
    /// <param name="functionId">功能表 id</param>
    /// <param name="type">召唤师页签 1 升级, 2 技能, 3 镶嵌, 4 装备</param>
    public void SetInfo(int functionId, int type = -1)
    {
        CharConfig config = CharConfig.Instance;
        string text = string.Empty;
        // A functionId that no case lists leaves text empty, so the panel is set to an empty
        // string.
        switch (functionId)
        {
            case Static_Function.Kael:
                // For the summoner tabs, 2, 3 and 4 each pick their own rule, while 1, the default
                // -1 and any other value all fall to kaerRule1.
                switch (type)
                {
                    case 2:
                        text = config.kaerRule2;
                        break;
                    case 3:
                        text = config.kaerRule3;
                        break;
                    case 4:
                        text = config.kaerRule4;
                        break;
                    default:
                        text = config.kaerRule1;
                        break;
                }
                break;
            case Static_Function.SoulTry:
                text = config.soulTryRule;
                break;
            case Static_Function.tt:
                text = config.ttRule;
                break;
            case Static_Function.Arena:
                // The arena shows its rule, then a blank line, then the detail text.
                text = config.arenaRule + "\n\n" + config.arenaRuleDetail;
                break;
        }
        SetInfo(text);
    }
}
