/// <summary>
/// Sign states with fixed codes, from None 0 to CannotSign 4.
/// </summary>
public enum SignType
{
    None=0,
    Signed=1,
    CanSign=2,
    CanPatch=3,
    CannotSign=4
}
