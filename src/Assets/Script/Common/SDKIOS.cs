/// <summary>
/// Declares only an empty constructor and holds no state or calls.
/// </summary>
public class SDKIOS
{
    public SDKIOS()
    {
    }
}
