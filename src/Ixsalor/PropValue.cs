/// <summary>
/// A property value a hero gets from an equip or a skill.
/// </summary>
public class PropValue
{
    public string heroId;
    public string propId;
    public string fightValue;
}
