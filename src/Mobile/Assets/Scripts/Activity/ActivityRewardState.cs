/// <summary>
/// Reward states with fixed codes, from None 0 to CannotGet 4.
/// </summary>
public enum ActivityRewardState
{
    None = 0,
    Got = 1,
    CanGet = 2,
    Overdue = 3,
    CannotGet = 4,
}
