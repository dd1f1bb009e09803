/// <summary>
/// Item states with fixed codes: enabled 0, selected 1, disabled 2.
/// </summary>
public enum HeroItemState
{
    enabled=0,
    selected=1,
    disabled=2
}
