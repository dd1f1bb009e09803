/// <summary>
/// A player resource given as a reward (coin, gold, ...): its DictPlayerBaseProp id, name and amount.
/// </summary>
public class VoPlayerProp
{
    public string _id;
    public string name;
    public int number;

    public VoPlayerProp(string id, int number)
    {
        _id = id;
        this.number = number;
        DictPlayerBaseProp dict = DictManager.getDataById<DictPlayerBaseProp>(id);
        name = dict == null ? string.Empty : dict.name;
    }
}
