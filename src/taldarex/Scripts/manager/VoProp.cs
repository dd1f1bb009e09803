/// <summary>
/// One property of a hero: its base value and what equips, skills and points add.
/// </summary>
public class VoProp
{
    public string propId;
    public string propName;
    public float propValue;
    public float extroValue;
}
