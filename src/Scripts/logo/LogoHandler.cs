/*
 * Drives the startup splash: it records version data, then on request checks connectivity,
 * downloads a remote JSON config into UrlManager and hands off to ClientApplication. Init finds
 * the logo children and starts CoCheckInternet, which runs CoCheckNetConnectivity by opening a TCP
 * connection to a test host with a frame-count timeout. On failure a single-button message box
 * appears whose OK handler restarts the check, so it repeats until the network is reachable. On
 * success the config and info.txt are fetched, the logos hidden and the client initialized;
 * LoadObb then chooses between OBB loading, the notice panel or the login scene.
 */
using UnityEngine;
using System;
using System.Collections;
using LitJson;
using I10NLibrary;
using I10NLibrary.Definations;
using Assets.Script.Platform;
using I10NLibrary.Extensions;
using System.Net.Sockets;

public class LogoHandler : ExtendedMonoBehaviour
{

    private GameObject ixridexLogo;
    private GameObject flash;
    private GameObject gongsiLogo;
    private GameObject jiankangZhonggao;
    private GameObject shangyouLogo;
    private string InternetConnectivityTestHost = Environment.GetEnvironmentVariable("GAME_TEST_HOST") ?? "www.baidu.com"; // host or host:port
    /// <summary>
    /// Upper bound on frames to wait for the TCP connect; at 60 frames per second, 120 frames is
    /// about two seconds.
    /// </summary>
    private int InternetConnectivityTestMaxWaitFrames = 120; 
    
    /// <summary>
    /// Set to the most recently awakened handler in Awake; the setter is private, so other classes
    /// can only read it.
    /// </summary>
    public static LogoHandler Instance
    {
        get;
        private set;
    }    

    /// <summary>
    /// Starts the logo sound and the SDK, then stores the version name and code in
    /// GlobalDataManager before any Init call.
    /// </summary>
    void Awake()
    {
        Instance = this;
        SoundManager.play("logo", null, false, true);
        SDKHandler.initSDK();
        GlobalDataManager.versionName = SDKAndroid.getVersName();
        GlobalDataManager.version = SDKHandler.GetVersionCode();
    }   

    public void InitNormal()
    {
        StartCoroutine(CoInit());
    }

    /// <summary>
    /// Yields once so Init runs on the next frame rather than inside the InitNormal call.
    /// </summary>
    IEnumerator CoInit()
    {
        yield return null;
        Init();
    }       

    public void Init()
    {
        // Keeps the object named Scripts alive across scene loads such as the switch to the login
        // scene.
        DontDestroyOnLoad(GameObject.Find("Scripts"));
        ixridexLogo = Common.FindChild(gameObject, "ixridexLogo");
        flash = Common.FindChild(gameObject, "flash").gameObject;
        jiankangZhonggao = Common.FindChild(gameObject, "jiankangZhonggao");
        gongsiLogo = Common.FindChild(gameObject, "gongsiLogo");      
        shangyouLogo = Common.FindChild(gameObject, "shangyouLogo");        
        StartCoroutine(CoCheckInternet());
    }

    IEnumerator CoCheckInternet()
    {
        bool connected = false;	//网络通

        // Waits for the connectivity coroutine to finish; its callback stores the result in the
        // local flag, which is read only after this yield returns.
        yield return StartCoroutine(CoCheckNetConnectivity(true, internet => { print("[DEBUG] Network connect = " + internet); connected = internet; }));

        //网络通
        if (!connected)
        {
            // The Korea platform shows a hard-coded Korean message, other platforms get the
            // localized text; both use OnPopupOKClick, which runs this check again.
            if(SingletonBase<PlatformFunctions>.Instance.GetCurrentPlatform() == PlatformType.Korea)
            {
                MessageBox.ShowSingle(OnPopupOKClick, "네트워크 연결 실패! 네트워크 연결 상태를 확인 후 OK 버튼을 눌러주세요.", "ok");
            }
            else
            {
                MessageBox.ShowSingle(OnPopupOKClick, _("Network connection failed, please check your network connection and then click OK"), "ok");
            }
        }
        else
        {

            //加载,自定义的dataUrl,logUrl
            StartCoroutine(LoadInformationAndGoToLogin());
        }
    }

    /// <summary>
    /// After a 1.5 s pause, loads the config JSON from UrlManager.ConfigUrl and copies each
    /// endpoint into UrlManager, then fetches info.txt from resUrl into GlobalDataManager.infoJson.
    /// A failed config request skips both downloads but still hides the logos and initializes the
    /// client.
    /// </summary>
    IEnumerator LoadInformationAndGoToLogin()
    {
        yield return new WaitForSeconds(1.5f);

        string url = UrlManager.ConfigUrl;
        WWW urlwww = new WWW(url);
        yield return urlwww;

        if (urlwww.error == null)
        {
            JsonData urlJosn = LitJson.JsonMapper.ToObject(urlwww.text);
            UrlManager.validateUrl = urlJosn["validateUrl"].ToString();
            UrlManager.loginUrl = urlJosn["loginUrl"].ToString();
            //增加数据参数
            UrlManager.net_url = urlJosn["dataUrl"] + string.Empty;
            //增加聊天参数
            UrlManager.chatSend_url = urlJosn["sendUrl"].ToString();
            UrlManager.chatQuery_url = urlJosn["queryUrl"].ToString();
            // Concatenating with string.Empty turns a JSON null entry into an empty string, where
            // ToString would throw.
            UrlManager.log_url = urlJosn["logUrl"] + string.Empty;
            UrlManager.resUrl = urlJosn["resUrl"] + string.Empty;
            UrlManager.obbLoadUrl = urlJosn["obbLoadUrl"] + string.Empty;
            UrlManager.poLoadUrl = urlJosn["poLoadUrl"] + string.Empty;
            UrlManager.customerEmail = urlJosn["customerEmail"] + string.Empty;
            UrlManager.faceBookUrl = urlJosn["faceBookUrl"] + string.Empty;
            UrlManager.cafeUrl = urlJosn["cafeUrl"] + string.Empty;
            UrlManager.NoticeUrl = urlJosn["noticeUrl"] + string.Empty;
            // resUrl is used as a plain prefix with no separator added, so it needs a trailing
            // slash for info.txt to land in that directory.
            urlwww = new WWW(UrlManager.resUrl + "info.txt");
            yield return urlwww;
            Debug.Log(urlwww.text);
            // infoJson is left unchanged if info.txt fails to download.
            if (urlwww.error == null)
            {
                GlobalDataManager.infoJson = LitJson.JsonMapper.ToObject(urlwww.text);
            }
        }
        ixridexLogo.SetActive(false);
        gongsiLogo.SetActive(false);
        ClientApplication.Instance.Initialize(SingletonBase<PlatformFunctions>.Instance, false);
        yield return new WaitForSeconds(2);
    }

    /// <summary>
    /// With isObb set, loading is delegated to the LoadObbFile component on this object; otherwise
    /// the notice panel is loaded if present in the scene, and the login scene is opened directly
    /// when it is absent.
    /// </summary>
    public  void LoadObb()
    {
        //安卓发布obb
        if (GlobalDataManager.isObb)
        {
            GetComponent<LoadObbFile>().Init();
        }
        else
        {    
            GameObject loadNotice = GameObject.Find("noticePanel");
            if(loadNotice != null)
            {
                StartCoroutine(loadNotice.GetComponent<NoticeHandler>().Load());
            }
            else
            {
                Application.LoadLevel("login");
            }
        }
    }

    /// <summary>
    /// Fades the company and ixridex logos to alpha 0 over 0.3 s; the go argument is not read.
    /// </summary>
    void ixridexLogoFadeOut(GameObject go)
    {
        
        TweenAlpha.Begin(gongsiLogo, 0.3f, 0);
        TweenAlpha.Begin(ixridexLogo, 0.3f, 0);
    }




    /// <summary>
    /// Check if device is connected to network, and if requireInternet is true, checks if this device is
    /// connected to the internet via a known host.
    /// </summary>
    /// <param name="requireInternet">if set to <c>true</c> [requires internet].</param>
    /// <param name="callback">Called when the test is complete.</param>
    public IEnumerator CoCheckNetConnectivity(bool requireInternet, Action<bool> callback)
    {
        // First we need to check if this device is connected to a mobile network via wi-fi, 4g etc.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("[INFO] Device is not connected to network...");
            callback(false);
            yield break;
        }

        // If no internet is required and if we have established that this device is connected to a network, then we call
        // the callback and return.
        if (!requireInternet)
        {

            Debug.Log("[INFO] Device connected to network, and not requesting a internet connection...");
            callback(true);
            yield break;
        }

        Socket socket;

        IAsyncResult result;

        // Socket creation, Uri parsing and BeginConnect are guarded; any exception reports false
        // without waiting.
        try
        {

            Debug.Log("[INFO] Trying to establish an internet connection...");

            // Check if this device can communicate with a known host
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            Uri testHost = new Uri("http://" + InternetConnectivityTestHost);
            result = socket.BeginConnect(testHost.Host, testHost.Port, null, null);
        }
        catch (Exception e)
        {

            Debug.Log("[Error] Internet test encountered an exception:" + e.Message);
            callback(false);
            yield break;
        }

        int frames = InternetConnectivityTestMaxWaitFrames;

        // Polls once per frame until the connect completes or the frame budget runs out; a timeout
        // leaves the socket unconnected, so the callback reports false.
        while (frames > 0 && !result.IsCompleted)
        {

            frames--;
            yield return null;
        }

        //Has the connect completed?
        bool connected = socket.Connected;

        //Invoke callback
        callback(connected);

        //Close socket in case it was connected
        socket.Close();
    }

    /// <summary>
    /// Restarts the full internet check, so the message box reappears after each failed attempt.
    /// </summary>
    public void OnPopupOKClick()
    {
        //检查互联网
        StartCoroutine(CoCheckInternet());
    }
}
