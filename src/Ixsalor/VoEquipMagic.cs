using Y4;

/// <summary>
/// The enchantment (附魔) of a worn equip as the client keeps it.
/// </summary>
public class VoEquipMagic : InstEquipMagic
{
    public VoEquipMagic(string pid)
    {
        this.pid = pid;
    }
}
