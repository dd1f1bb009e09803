/// <summary>
/// Time units numbered from 1: Hour 1, Minute 2, Second 3.
/// </summary>
public enum TimeType
{
    Hour=1,
    Minute=2,
    Second=3,
}
