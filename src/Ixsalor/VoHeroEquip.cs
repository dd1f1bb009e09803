using Y4;

/// <summary>
/// An equip worn by a hero as the client keeps it.
/// </summary>
public class VoHeroEquip : InstHeroEquip
{
    public VoHeroEquip(string pid)
    {
        this.pid = pid;
    }
}
