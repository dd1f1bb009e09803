/*
 * Decides from the "type" field of the server info JSON whether the client must stop here. Type
 * "1" and unknown types pass. Type "2" compares the local version with "apkVersion" and, on a
 * mismatch, shows a single-button box that opens this platform's download URL. Type "3" loads a
 * notice text whose button closes through the SDK. CheckNeedUpdate returns true whenever it leaves
 * a blocking box.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using I10NLibrary.Extensions;
using Assets.Script.Platform;
public class CheckUpdateVersion : SingletonMonoBehaviourBase<CheckUpdateVersion>
{
    private static Dictionary<string, int> platformDic;

    private string type;
    public bool CheckNeedUpdate()
    {
        type = GlobalDataManager.infoJson["type"].ToString();
        switch (type)
        {
        case "1":
            return false;
        case "2":
                // Appending "" turns the JSON value into a string, so versions compare as text;
                // "1.2" against "1.3" blocks.
                if (GlobalDataManager.version != GlobalDataManager.infoJson["apkVersion"] + "")
                {
                        MessageBox.ShowSingle(UpDateApk, _("版本需要更新"));
                    return true;
                }
            break;
        case "3":
            StartCoroutine(CoLoadNotice());
            return true;
        default:
            return false;
        }
        return false;

    }

    private IEnumerator CoLoadNotice()//加载停服公告
    {
        WWW urlwww = new WWW(UrlManager.resUrl + "StopServerNotice.txt");
        yield return urlwww;
        // On a download error no box appears, although CheckNeedUpdate has already returned true.
        if (urlwww.error == null)
        {
            MessageBox.ShowSingle(exitGame, urlwww.text);
        }
    }

    private void UpDateApk()
    {
        // The numeric platform id maps to a key name, and that key selects the URL inside
        // infoJson.
        string platformName = SingletonBase<PlatformFunctions>.Instance.GetPlatformId(int.Parse(GlobalDataManager.platformId));
        
        Application.OpenURL(GlobalDataManager.infoJson[platformName].ToString());

    }
    private void exitGame()
    {
        SDKHandler.close();
    }
    
    protected override void OnAwake()
    {
    	
    }
}
