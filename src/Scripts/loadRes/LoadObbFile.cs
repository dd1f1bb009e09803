/*
 * Makes sure the Android expansion file exists before the game moves on. Init builds the expected
 * obb path from the version code and package name. If the file is there, it hands off to a notice
 * panel or the login scene. If not, it shows the loading UI and runs a coroutine that downloads
 * the file, writes it and asks the Android activity to restart. While a download is running,
 * Update copies its progress into the slider and the percentage label.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using I10NLibrary.Extensions;

public class LoadObbFile : ExtendedMonoBehaviour
{

    public GameObject loadObj;
    public UISlider uiSlider;
    public UILabel loadValueLb;
    public UILabel loadInfoLb;

    public UIEventListener quitBtn;
    public GameObject quitPanel;
    public GameObject loadBg;


    /// <summary>
    /// Stays null until the first download starts, so Update shows no progress when the file
    /// already exists.
    /// </summary>
    WWW loderwww;
    string fileName;

    // Use this for initialization
    void Start()
    {
    }

    public void Init()
    {
        string version = SDKHandler.GetVersionCode();
        string id = SDKHandler.GetPackageName();
        string ExpansionFilePath = SDKHandler.GetExpansionFilePath() + "/Android/obb/" + id;
        // Example: version "12" and package "a.b" give "main.12.a.b.obb".
        this.fileName = String.Format("main.{0}.{1}.obb", version, id);
        string strOut = String.Format("{0}/{1}", ExpansionFilePath, fileName);

        if (System.IO.File.Exists(strOut))
        {
            LoadFinish();
        }
        else
        {
            // Creating the folder first gives WriteAllBytes a directory to write into;
            // CreateDirectory does nothing if the folder already exists.
            Directory.CreateDirectory(ExpansionFilePath);
            //游戏第一次启动时下载游戏资源
            StartCoroutine(ObbLoader(strOut));
        }
    }

    IEnumerator ObbLoader(string obbFile)
    {
        loadObj.SetActive(true);
        loadBg.SetActive(true);
        loadInfoLb.text = "Please wait for the loading patiently, it may take a few minutes!";
        string url = UrlManager.obbLoadUrl;
        loderwww = new WWW(url);
        yield return loderwww;
        if (loderwww.error == null)
        {
            // The whole download sits in memory as one byte array before it is written out.
            File.WriteAllBytes(obbFile, loderwww.bytes);
            yield return new WaitForSeconds(2);
            // After the restart, Init finds the file and takes the LoadFinish path.
            RestartApplication();
        }
        else
        {
            loadInfoLb.text = "Download failed: " + loderwww.error + ", retrying...";
            yield return new WaitForSeconds(2);
            // Each retry starts a new coroutine that replaces loderwww, so the progress bar starts
            // again from zero.
            StartCoroutine(ObbLoader(obbFile));
        }
    }

    void LoadFinish()
    {
        // GameObject.Find returns only active objects, so an inactive notice panel leads straight
        // to the login scene.
        GameObject loadNotice = GameObject.Find("noticePanel");
        if (loadNotice != null)
        {
            StartCoroutine(loadNotice.GetComponent<NoticeHandler>().Load());
        }
        else
        {
            Application.LoadLevel("login");
        }
    }

    private void RestartApplication()
    {
        loadObj.SetActive(false);
        Debug.Log("调用reStartAPP");
        AndroidJavaClass clazz = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj = clazz.GetStatic<AndroidJavaObject>("currentActivity");
        string result = obj.Call<string>("reStartAPP");
    }

    // Update is called once per frame
    void Update()
    {
        if (loderwww != null)
        {
            uiSlider.value = loderwww.progress;
            // Example: progress 0.456 becomes 45, so the label shows "45%", because the cast
            // truncates.
            loadValueLb.text = ((int)(loderwww.progress * 100)).ToString() + "%";
        }
    }

    private void OnQuitBtn(GameObject go)
    {
    }
}
