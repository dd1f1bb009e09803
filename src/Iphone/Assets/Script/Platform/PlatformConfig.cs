/*
 * Platform choices with fixed codes: Official 0, Korea 1, Indonesia 2.
 */
namespace Assets.Script.Platform
{
    public enum PlatformType
    {
        Official = 0, Korea = 1, Indonesia=2
    }
}
