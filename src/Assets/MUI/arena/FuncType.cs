/// <summary>
/// 功能类型 (功能表 id)
/// </summary>
public enum FuncType
{
    Arena = Static_Function.Arena,
}
