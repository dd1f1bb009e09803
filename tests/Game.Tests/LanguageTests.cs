/*
 * Loads the English language file through ClientApplication on a stub platform, then checks _() on
 * known Chinese texts and on an unknown one. The stub returns fixed answers, including local
 * loading and the en_ww language, and its LoadFinish sets the flag polled below.
 */
using Assets.Script.Platform;
using I10NLibrary;
using I10NLibrary.Definations;
using I10NLibrary.Extensions;
using UnityEngine;
using Xunit;

// The language file data/assets/en_ww.po as ClientApplication loads it and _() reads it.
public class LanguageTests
{
    class LocalPlatform : IPlatformFunctions
    {
        public bool finished;
        public string GetZhUrl() { return ""; }
        public string GetZhVersion() { return ""; }
        public LoadLanguageType GetLoadType() { return LoadLanguageType.LoadFromLocal; }
        public string GetZhUrlLocal() { return "file://"; }
        public string GetLanguage() { return "en_ww"; }
        public void LoadFinish() { finished = true; }
        public PlatformType GetCurrentPlatform() { return PlatformType.Indonesia; }
        public string GetPlatformId(int id) { return ""; }
    }

    [Fact]
    public void LoadedFileTranslatesItsTextsAndLeavesTheOthersAsWritten()
    {
        LocalPlatform platform = new LocalPlatform();
        ClientApplication.Instance.Initialize(platform, false);
        // Steps at most ten frames and stops once LoadFinish has run; a slower load leaves the
        // flag false and fails the next assertion.
        for (int i = 0; i < 10 && !platform.finished; i++) Player.Frame();

        Assert.True(platform.finished);
        Assert.Equal("Retry", ExtendedMonoBehaviour._("重试"));
        Assert.Equal("The server is unreachable\nplease try again later", ExtendedMonoBehaviour._("服务器被魔教劫持了\n请稍后"));
        // The extension form reads the same table.
        Assert.Equal("Payment failed", "支付失败".@_());
        Assert.Equal("no entry", ExtendedMonoBehaviour._("no entry"));
    }
}
