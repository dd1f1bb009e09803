/*
 * Wraps SDKAndroid for the game. It gathers values from GlobalDataManager and PlayerPrefs,
 * serialises them with LitJson and forwards each request to the Android bridge, returning the
 * bridge's strings unchanged. initSDK attaches SDKHandlerCallBack to the global game object before
 * native initialisation starts.
 */
using LitJson;
using UnityEngine;
using I10NLibrary.Extensions;

public class SDKHandler
{

    public SDKHandler()
    {
    }

    public static void initSDK()
    {
        // Each call adds another SDKHandlerCallBack component, so repeated initSDK calls stack
        // components on the same object.
        GlobalDataManager.globalGameObject.AddComponent<SDKHandlerCallBack>();
        Debug.Log("InitSDK! ");
        SDKAndroid.initSDK();
    }

    public static void showLoginView(int platform)
    {
        JsonData jo = new JsonData();
        // The platform is sent as a string, so platform 2 yields {"platform":"2"}.
        jo["platform"] = platform.ToString();
        string jsonStr = jo.ToJson();
        SDKAndroid.showLoginView(jsonStr);
    }

    public static void showCenterView()
    {
        SDKAndroid.showCenterView();
    }

    public static void SendPlayerInfo()
    {
        JsonData jo = new JsonData(); 
        jo["roleLevel"] = GlobalDataManager.player.level; 
        jo["roleId"] = GlobalDataManager.platformUserId;
        jo["roleName"] = GlobalDataManager.player.name; 
        // PlayerPrefs.GetString returns an empty string when the key was never saved.
        jo["zoneId"] = PlayerPrefs.GetString("SelectedServer"); 
        jo["zoneName"] = PlayerPrefs.GetString("SelectedServerName");
        string jsonStr = jo.ToJson();
        SDKAndroid.SendPlayerInfo(jsonStr);
    }

    public static void pay(string jsonStr)
    {
        SDKAndroid.pay(jsonStr);
    }

    public static void initKoreaSDK_Delete()
    {
        SDKAndroid.initKoreaSDK();
    }

    public static void close()
    {
        SDKAndroid.exit();
    }

    public static void showLiveOpsPopup()
    {
    }

    public static string GetExpansionFilePath()
    {
        return SDKAndroid.GetExpansionFilePath();
    }
    public static string GetPackageName()
    {
        return SDKAndroid.GetPackageName();
    }
    public static string GetVersionCode()
    {
        return SDKAndroid.GetVersionCode();
    }

    public static void logout()
    {
        SDKAndroid.logout();
    }

}
