/// <summary>
/// 特殊引导的类型 (与功能表 id 相同)
/// </summary>
public enum GuideType
{
    GUIDE_KAER = Static_Function.Kael,
}
