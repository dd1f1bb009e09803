/*
 * Where CoLoad fetches the .po file: the net URL or StreamingAssets.
 */
namespace I10NLibrary.Definations
{
    public enum LoadLanguageType
    {
        LoadFromNet,
        LoadFromLocal
    }
}
