/*
 * Callbacks the language loader needs from the platform: where and how to fetch the language file,
 * and LoadFinish when it is done.
 */
using Assets.Script.Platform;

namespace I10NLibrary.Definations
{
    public interface IPlatformFunctions
    {
        string GetZhUrl();

        string GetZhVersion();

        LoadLanguageType GetLoadType();

        string GetZhUrlLocal();

        string GetLanguage();

        void LoadFinish();

        PlatformType GetCurrentPlatform();

        string GetPlatformId(int id);
    }
}
