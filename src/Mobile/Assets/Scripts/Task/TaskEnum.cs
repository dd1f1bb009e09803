/// <summary>
/// Two kinds with fixed codes: task is 0, achievement is 1.
/// </summary>
public enum TaskEnum
{
    task=0,
    achievement=1
}
