/*
 * Posts a one-off form to UrlManager.validateUrl and hands the response text to handler. request
 * builds the form and starts getData. While the request waits, the object named httpRequest sits
 * at local origin. On success it moves to y 900, and this component's game object is destroyed. On
 * error, a message box offers a retry that reruns getData with the same form.
 */
using System;
using System.Collections;
using UnityEngine;
using I10NLibrary.Extensions;

public class SDKNetHandler : ExtendedMonoBehaviour
{
    public Action<string> handler;
    WWWForm form;

    public void request(string platformId, string token)
    {
        DontDestroyOnLoad(gameObject);
        form = new WWWForm();
        form.AddField("serverId", "1");
        form.AddField("data", token);

        StartCoroutine(getData());
    }

    IEnumerator getData()
    {
        GameObject.Find("httpRequest").transform.localPosition = Vector3.zero;
   
        WWW download = null;
        yield return download = new WWW(UrlManager.validateUrl, form);

        if (download.error != null)
        {
            string errInfo = download.error;
            // Errors are matched by substring, and any other error text is shown as it is.
            if (errInfo.IndexOf("connect") != -1)
            {
                errInfo = _("服务器被魔教劫持了\n请稍后");
            }
            else if (errInfo.IndexOf("lost") != -1)
            {
                errInfo = _("服务器被魔教劫持了\n请稍后");
            }
            else if (errInfo.IndexOf("timed out") != -1)
            {
                errInfo = _("您的网络若隐若现\n请稍后");
            }
            MessageBox.Show(errHandler, errInfo, _("重试"));
        }
        else
        {
            if (handler != null)
            {
                handler(download.text);
            }

            GameObject.Find("httpRequest").transform.localPosition = new Vector3(0, 900, 0);
            Destroy(gameObject);
        }


    }

    void errHandler()
    {
        StartCoroutine(getData());
    }
}
