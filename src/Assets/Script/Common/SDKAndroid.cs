/*
 * Bridges the game to Java code in the Android activity. Every method looks up UnityPlayer's
 * static currentActivity field afresh and invokes a Java method on it by name. No reference is
 * kept between calls, and the calls may come in any order. Void calls discard any result, while
 * the string getters use Call<string> and hand the Java String back as a C# string. Java method
 * names are matched only at run time, so a rename on either side breaks the link without a compile
 * error.
 */
using LitJson;
using UnityEngine;

public class SDKAndroid
{
    public SDKAndroid()
    {
    }


    public static void initSDK()
    {
        // UnityPlayer is the host class of Unity's Android player. Its static currentActivity
        // field is the running activity that receives every call below.
        AndroidJavaClass jcl = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jcl.GetStatic<AndroidJavaObject>("currentActivity");
        // A non-generic Call targets a Java method that returns void and takes no arguments.
        jo.Call("initSDK");
    }

    public static void showLoginView(string jsonStr)
    {
        AndroidJavaClass jcl = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jcl.GetStatic<AndroidJavaObject>("currentActivity");
        // jsonStr arrives already serialised, for example {"platform":"2"} from
        // SDKHandler.showLoginView, and is passed as one Java String.
        jo.Call("login", jsonStr);
    }

    public static void showCenterView()
    {
        AndroidJavaClass jcl = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jcl.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showCenterView");
    }

    public static void SendPlayerInfo(string jsonStr)
    {
        AndroidJavaClass jcl = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jcl.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("sendPlayerInfo", jsonStr);
    }

    public static void pay(string info)
    {
        AndroidJavaClass jcl = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jcl.GetStatic<AndroidJavaObject>("currentActivity");
        // info is forwarded untouched. This layer neither builds nor checks the payment payload.
        jo.Call("pay", info);

    }

    public static void exit()
    {
        AndroidJavaClass jcl = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jcl.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("exit");
    }

    public static void logout()
    {
        AndroidJavaClass jcl = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jcl.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("logout");
    }

    public static void initKoreaSDK()
    {
        AndroidJavaClass jcl = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jcl.GetStatic<AndroidJavaObject>("currentActivity");
        // The Java method called here is initParameters, not a name matching this method, so keep
        // both sides in step when renaming.
        jo.Call("initParameters");
        Debug.Log("韩国开始初始化1");
    }

    public static void showLiveOpsPopup()
    {
        AndroidJavaClass jcl = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jcl.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showLiveOpsPopup");
        Debug.Log("调用请求sdkshowLiveOpsPopup");
    }

    public static string GetExpansionFilePath()
    {
        AndroidJavaClass jcl = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jcl.GetStatic<AndroidJavaObject>("currentActivity");
        // Call<string> makes the lookup expect a Java method that returns String. A void or
        // differently typed Java method would not match.
        return jo.Call<string>("getSDCardUrl");
    }

    public static string GetPackageName()
    {
        AndroidJavaClass jcl = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jcl.GetStatic<AndroidJavaObject>("currentActivity");
        return jo.Call<string>("getPacName");
    }

    public static string GetVersionCode()
    {
        AndroidJavaClass jcl = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jcl.GetStatic<AndroidJavaObject>("currentActivity");
        return jo.Call<string>("getVerCode");
    }

    public static string getVersName()
    {
        AndroidJavaClass jcl = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jcl.GetStatic<AndroidJavaObject>("currentActivity");
        return jo.Call<string>("getVersName");
    }

    public static string af_login(string type)
    {
        Debug.Log("调用SDK的af_login");
        AndroidJavaClass jcl = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jcl.GetStatic<AndroidJavaObject>("currentActivity");
		// The single argument makes the lookup search for a Java method that takes one String.
		return jo.Call<string>("af_login",type);
    }

    public static string af_createRole(string roleName, string userId)
    {
        Debug.Log("调用SDK的af_createRole");
        AndroidJavaClass jcl = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jcl.GetStatic<AndroidJavaObject>("currentActivity");
        // Arguments are passed by position, so the Java method must take roleName first and userId
        // second.
        return jo.Call<string>("af_createRole",roleName,userId);
    }

    public static string af_registration()
    {
        Debug.Log("调用SDK的af_registration");
        AndroidJavaClass jcl = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jcl.GetStatic<AndroidJavaObject>("currentActivity");
        return jo.Call<string>("af_registration");
    }
}
