using LitJson;
using UnityEngine;
using I10NLibrary.Extensions;
using Assets.Code.sdk;
using Assets.Code.module.login;

/// <summary>
/// Receives the platform SDK's callbacks (sent by name to GlobalStaticObject). Each message is a JSON object:
/// "result" (SdkCallbackResult as a number); InitSDK may add "platformId", "pushId", "isSdkClose"; Login adds "userId".
/// </summary>
public class SDKHandlerCallBack : ExtendedMonoBehaviour
{
    /// <summary>
    /// commandType of the platform login request: "1" when the sign-in was asked from the login page.
    /// </summary>
    public static string faceBookType = "0";

    public void InitSDK(string msg)
    {
        JsonData data;
        if (Read(SDKConfigHelper.CallbackInitSDK, msg, out data) != SdkCallbackResult.Success)
        {
            MessageBox.ShowSingle(SDKAndroid.initSDK, _("SDK initialization failed, please try again"), "ok");
            return;
        }
        string platformId = Field(data, "platformId");
        if (platformId != string.Empty)
        {
            GlobalDataManager.platformId = platformId;
        }
        GlobalDataManager.pushId = Field(data, "pushId");
        GlobalDataManager.isSdkClose = Field(data, "isSdkClose");
        LogoHandler.Instance.InitNormal();
    }

    public void Login(string msg)
    {
        JsonData data;
        if (Read(SDKConfigHelper.CallbackLogin, msg, out data) != SdkCallbackResult.Success)
        {
            return;
        }
        GlobalDataManager.platformUserId = Field(data, "userId");
        LoginNetHandler net = new GameObject("LoginNetHandler").AddComponent<LoginNetHandler>();
        net.handler = OnPlatformLogin;
        net.request();
    }

    private void OnPlatformLogin()
    {
        if (GlobalDataManager.player != null && LoginForIndonesia.Instance != null)
        {
            LoginForIndonesia.Instance.SdkLoginCallback();
        }
    }

    public void Logout(string msg)
    {
        JsonData data;
        if (Read(SDKConfigHelper.CallbackLogout, msg, out data) == SdkCallbackResult.Success)
        {
            BackToLogin();
        }
    }

    public void SwitchUser(string msg)
    {
        JsonData data;
        if (Read(SDKConfigHelper.CallbackSwitchUser, msg, out data) == SdkCallbackResult.Success)
        {
            BackToLogin();
        }
    }

    /// <summary>
    /// The SDK says how the payment went; the server holds what was paid, so the recharge views ask it again.
    /// </summary>
    public void Pay(string msg)
    {
        JsonData data;
        SdkCallbackResult result = Read(SDKConfigHelper.CallbackPay, msg, out data);
        if (result == SdkCallbackResult.Success)
        {
            EventManager.SendEvent(new RechargeCallbackEvent());
        }
        else if (result == SdkCallbackResult.Failed)
        {
            MessageBox.ShowSingle(_("支付失败"));
        }
    }

    public void ExitSDK(string msg)
    {
        JsonData data;
        if (Read(SDKConfigHelper.CallbackExitSDK, msg, out data) == SdkCallbackResult.Success)
        {
            Application.Quit();
        }
    }

    private void BackToLogin()
    {
        GlobalDataManager.Clean();
        GameObject gameUI = GameObject.Find("gameUI");
        if (gameUI != null)
        {
            Destroy(gameUI);
        }
        Application.LoadLevel("login");
    }

    private static SdkCallbackResult Read(string callback, string msg, out JsonData data)
    {
        Debug.Log("SDK " + callback + ": " + msg);
        data = JsonMapper.ToObject(msg);
        return (SdkCallbackResult)int.Parse(data["result"].ToString());
    }

    private static string Field(JsonData data, string key)
    {
        try
        {
            return data[key] + string.Empty;
        }
        catch (System.Collections.Generic.KeyNotFoundException)
        {
            return string.Empty;
        }
    }
}
