/*
 * Shows the loading screen for the login flow in two phases tracked by startEnter. In phase 1,
 * updateRes compares the locally stored dictionary version with the one in
 * GlobalDataManager.infoJson; when they differ it downloads and LZMA-decompresses the dictionary
 * and records the new version, and it hands back to LoginProcess.RequestPlayerInfo whether it
 * updated, skipped or failed to download. In phase 2, loadScene starts loading the battle or town
 * scene asynchronously. Update mirrors the download or scene progress in the bar and label and
 * destroys the login UI once the scene is loaded.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using SevenZip.Compression.LZMA;
using UnityEngine;


public class ProgressHandler : I10NLibrary.Extensions.ExtendedMonoBehaviour
{
    /// <summary>
    ///  是否是新手(从准备战斗开始的)
    /// </summary>
    public static bool isReg
    {
        get
        {
            // A player whose name is exactly "*" counts as new; with no player loaded this is
            // false.
            return GlobalDataManager.player != null && GlobalDataManager.player.name == "*";
        }
    }

    public UIProgressBar progressBar;

    public UILabel valLbl;

    AsyncOperation async;

    public GameObject loginUI;

    /// <summary>
    /// 0 before either phase starts; Update shows download progress for 1 and scene progress for 2.
    /// </summary>
    public int startEnter = 0; //1更新资源开始，2加载下一场景开始

    WWW loader_www;


    public UILabel progressInfoLb;//进度条文字显示

    /// <summary>
    /// ShowInfo picks a random entry each second; an empty array makes the indexing throw.
    /// </summary>
    public string[] InfoList = new string[]{ "Loading Please Wait…" };

    void Start()
    {
        InvokeRepeating("ShowInfo", 0, 1f);
    }

    void ShowInfo()
    {
        int index = UnityEngine.Random.Range(0, InfoList.Length);

        if (progressInfoLb != null)
        {
            progressInfoLb.text = "[EAE0B5]"+InfoList[index];
        }
    }

    public void updataGame()
    {
        startEnter = 1;
        StartCoroutine(updateRes());
    }

    public void loadScene()
    {
        if (isReg)
        {
            // New players go straight to the battle scene, everyone else to town.
            async = Application.LoadLevelAsync("battle_Normal05");
        }
        else {
            async = Application.LoadLevelAsync("town");
        }
        startEnter = 2;
        // Calling Update directly shows the starting progress at once instead of waiting for the
        // next frame.
        Update();
    }

    private IEnumerator updateRes()
    {

        Debug.Log(Application.persistentDataPath);
        string server_url = UrlManager.resUrl;
        string local_version = GlobalDataManager.version;

        // Without a stored version file the local version is empty, so any dictVersion from the
        // server triggers a download.
        if (File.Exists(Application.persistentDataPath + "/dictVersion.txt"))
        {
            Debug.Log("dict从本地获取版本号" + "file://" + Application.persistentDataPath + "/dictVersion.txt");
            WWW local_v = new WWW("file://" + Application.persistentDataPath + "/dictVersion.txt");
            yield return local_v;
            local_version = local_v.text;
        }
        else
        {
            local_version = string.Empty;
        }

        // dictVersion is turned into text by concatenation for the comparison; a null infoJson
        // skips the update entirely.
        if (GlobalDataManager.infoJson != null && local_version != "" + GlobalDataManager.infoJson["dictVersion"] + "")
        {

            Debug.Log("dict从服务器上更新" + server_url + "/res/dict.u3d");
            loader_www = new WWW(server_url + "/res/dict.u3d");

            yield return loader_www;

            // On a failed download the old dictionary and version file are kept and login
            // continues.
            if (!string.IsNullOrEmpty(loader_www.error))
            {
                Debug.Log(loader_www.error);
                loginUI.GetComponentInChildren<LoginProcess>().RequestPlayerInfo();
                yield break;
            }

            // The version file is written only after decompression succeeds, so a throw during
            // decompression leaves the old version on disk.
            DecompressFileLZMA(loader_www.bytes, Application.persistentDataPath + "/dictd.b");

            FileInfo fileInfo_v = new FileInfo(Application.persistentDataPath + "/dictVersion.txt");

            Stream strm_v = fileInfo_v.Create();

            byte[] version = System.Text.Encoding.UTF8.GetBytes("" + GlobalDataManager.infoJson["dictVersion"] + "");

            strm_v.Write(version, 0, version.Length);

            strm_v.Close();

            strm_v.Dispose();
        }
        else
            Debug.Log(" 字典数据没有更新 ");


        loginUI.GetComponentInChildren<LoginProcess>().RequestPlayerInfo();

    }

    void Update()
    {

        if (startEnter == 1 && loader_www!=null && loader_www.error == null)//更新资源过程
        {
            progressBar.value = loader_www.progress;
            valLbl.text = string.Format(_("(资源更新 {0}%)"),(int)(loader_www.progress*100));
        }
        if (startEnter == 2 && async != null)//加载下一场景
        {
            // Adds 0.9 and clamps at 1: a progress of 0.05 shows 0.95 and 95%, and any progress of
            // 0.1 or more shows 100%.
            float val = async.progress + 0.9f;


            if (val >= 1)
            {
                val = 1;
            }
            progressBar.value = val;

            valLbl.text = string.Format("({0}%)",(int)(val*100));

            if (async.isDone)
            {
                // The login UI is destroyed only once the scene has fully loaded.
                Destroy(loginUI);
            }
        }
    }

    #region DecompressFileLZMA
    /// <summary>
    /// Wraps the downloaded bytes in memory and writes the result to outFile, replacing any
    /// existing file.
    /// </summary>
    private static void DecompressFileLZMA(byte[] inFile, string outFile)
    {

        Stream input = new MemoryStream(inFile);

        FileStream output = new FileStream(outFile, FileMode.Create);

        DecompressFileLZMA(input, output);
    }

    void OnDestory()
    {
        CancelInvoke("ShowInfo");
    }

    private static void DecompressFileLZMA(Stream input, FileStream output)
    {
        SevenZip.Compression.LZMA.Decoder decoder = new SevenZip.Compression.LZMA.Decoder();

        // The stream starts with 5 property bytes followed by an 8-byte uncompressed length, read
        // in BitConverter's machine byte order; decoding continues from the 14th byte.
        byte[] properties = new byte[5];

        input.Read(properties, 0, 5);

        byte[] fileLengthBytes = new byte[8];

        input.Read(fileLengthBytes, 0, 8);

        long fileLength = BitConverter.ToInt64(fileLengthBytes, 0);

        decoder.SetDecoderProperties(properties);

        decoder.Code(input, output, input.Length, fileLength, null);

        // Both streams are closed here, so callers cannot reuse them afterwards.
        output.Flush();

        output.Close();

        input.Flush();

        input.Close();
    }
    #endregion
}
