using Y4;

/// <summary>
/// A thing in the bag as the client keeps it, with its table row.
/// </summary>
public class VoThings : InstPlayerThing
{
    public VoThings(string pid)
    {
        this.pid = pid;
    }

    public DictThing dictThing
    {
        get { return DictManager.getDataById<DictThing>(thingId); }
    }
}
