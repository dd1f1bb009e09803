/*
 * Answers a localization library's platform queries through a private-constructor singleton.
 * Language files load from the network, using a URL and a version read from shared global data,
 * and the language and platform type are fixed values. When loading finishes, LoadObb runs only if
 * no update is needed.
 */
using I10NLibrary.Definations;
using I10NLibrary.Extensions;
using UnityEngine;

namespace Assets.Script.Platform
{
	public class PlatformFunctions : SingletonBase<PlatformFunctions>, IPlatformFunctions
	{
		private PlatformFunctions()
		{
		}

		public string GetZhUrl()
		{
			return UrlManager.poLoadUrl;
		}

		public string GetZhVersion()
		{
			// Concatenating with string.Empty turns the entry into its string form.
			return GlobalDataManager.infoJson["zhVersion"] + string.Empty;
		}

		public LoadLanguageType GetLoadType()
		{
			return LoadLanguageType.LoadFromNet;
		}

		public string GetZhUrlLocal()
		{
			Debug.Log("currentPlatform=" + Application.platform);
			return "file://";
		}

		public string GetLanguage()
		{
			return "en_ww";
		}

		public void LoadFinish()
		{
			// When an update is needed, LoadObb is not called here.
			if (!CheckUpdateVersion.Instance.CheckNeedUpdate())
			{
				LogoHandler.Instance.LoadObb();
			}
		}

		public PlatformType GetCurrentPlatform()
		{
			return PlatformType.Indonesia;
		}

		public string GetPlatformId(int id)
		{
			// Only ids 1 to 3 map to store names; any other id, such as 0, returns an empty
			// string.
			switch (id)
			{
			case 1:
				return "TStore";
			case 2:
				return "NStore";
			case 3:
				return "GooglePlay";
			default:
				return string.Empty;
			}
		}
	}
}
