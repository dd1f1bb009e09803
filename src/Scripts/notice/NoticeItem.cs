/*
 * Fills one notice row from a JSON object with title, time and url fields, then loads its image. A
 * cached copy in persistentDataPath, named after the last url segment, is used first. An image
 * fetched from the server is saved there for later calls. SetInfo is a coroutine, and loadComplete
 * lets callers check when the texture has been set.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using System.IO;

public class NoticeItem : MonoBehaviour
{
    public UILabel titleLb;
    public UILabel timeLb;
    public Transform arrow;
    public UITexture texture;
    /// <summary>
    /// Set in both paths, and on the server path before the error check, so it also becomes true
    /// when the request fails.
    /// </summary>
    public bool loadComplete;
    // Use this for initialization
    void Start()
    {

    }

    public IEnumerator SetInfo(LitJson.JsonData data)
    {
        titleLb.text = string.Format("[{0}]" + data["title"].ToString(),"EAE0B5");
        timeLb.text = string.Format("[{0}]" + data["time"].ToString(),"EAE0B5");
        string url = data["url"].ToString();
        string[] stringList = url.Split('/');
        string imgName = stringList[stringList.Length - 1];
        if (File.Exists(UnityEngine.Application.persistentDataPath + "/" + imgName))
        {
            Debug.Log("加载图片资源从本地");
            url = "file://" + UnityEngine.Application.persistentDataPath + "/" + imgName;
            WWW imageW = new WWW(url);
            yield return imageW;
            texture.mainTexture = imageW.texture;
            loadComplete = true;
        }
        else {
            WWW imageW = new WWW(url);
            yield return imageW;
            texture.mainTexture = imageW.texture;
            loadComplete = true;
            Debug.Log("加载图片资源从服务器上");
            // A failed request writes no cache file, so the next call goes to the server again.
            if (!string.IsNullOrEmpty(imageW.error))
                yield break;
            FileInfo fileInfo_v = new FileInfo(UnityEngine.Application.persistentDataPath + "/" + imgName);
            // Create overwrites any file that already exists at this path.
            Stream strm_v = fileInfo_v.Create();
            strm_v.Write(imageW.bytes, 0, imageW.bytes.Length);
            strm_v.Close();
            strm_v.Dispose();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
