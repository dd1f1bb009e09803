/// <summary>
/// Integer codes naming near, far and skill attack positions, numbered 1 to 3.
/// </summary>
public class AttackPositionType
{
    public const int playNear = 1;

    public const int playFar = 2;

    public const int playSkill = 3;
}
