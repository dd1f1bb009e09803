using Y4;

/// <summary>
/// A skill of a hero as the client keeps it.
/// </summary>
public class VoHeroSkill : InstHeroSkill
{
    public VoHeroSkill(string pid)
    {
        this.pid = pid;
    }
}
