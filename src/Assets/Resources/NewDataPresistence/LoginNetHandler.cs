/*
 * Sends a login request and applies the reply. request fills a RequestBodyPlatForm from
 * GlobalDataManager and device data, serializes it with Y4Serializer into the buffer field, and
 * starts getData, which posts those bytes to UrlManager.loginUrl. After a transport error, the
 * retry button resends the same stored buffer. After a reply, the player data is stored, handler
 * runs and this GameObject is destroyed.
 */
using System;
using System.IO;
using System.Collections;
using UnityEngine;
using Y4;
using I10NLibrary.Extensions;
public class LoginNetHandler: ExtendedMonoBehaviour
{
	private RequestBodyPlatForm rbody;
    public Action handler;
    private byte[] buffer;
	public LoginNetHandler()
	{
	}

	  
    public void request()
    {
        rbody = new RequestBodyPlatForm();
        // The server id is the text after the first 's' in serverKey: "s12" splits into "" and
        // "12", giving "12". With no 's' the id stays empty.
        string[] splits = GlobalDataManager.serverKey.Split('s');
        string phread = string.Empty;
        if (splits.Length > 1)
        {
            phread = splits[1];
        }
        rbody.serverId = phread;
        rbody.platformId = GlobalDataManager.platformId;
        rbody.platformUserId = GlobalDataManager.platformUserId;
        rbody.mac = SystemInfo.deviceUniqueIdentifier;
        if(GlobalDataManager.player != null)
            rbody.userId = GlobalDataManager.player.userId;
        rbody.commandType = SDKHandlerCallBack.faceBookType;
		Y4Serializer s = new Y4Serializer();
		using (MemoryStream ms = new MemoryStream())
		{
			s.Serialize(ms, rbody);
			ms.Position = 0;
			// The stream is rewound and read out whole, so buffer holds exactly the serialized
			// bytes that errHandler resends.
			int length = (int)ms.Length;
			buffer = new byte[length];
			ms.Read(buffer, 0, length);
		}
        StartCoroutine(getData(buffer));
    } 
	
	private IEnumerator getData(byte[] buffer)
    {
        if (SDKHandlerCallBack.faceBookType == "1")
        {
            GameObject.Find("httpRequest").transform.localPosition = Vector3.zero;
        }
        WWW download = null;
		download = new WWW(UrlManager.loginUrl, buffer);
		yield return download;
        
        if (download.error != null)
        {
            string errInfo = download.error;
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
            MemoryStream memStream = new MemoryStream();
            memStream.Write(download.bytes, 0, download.bytes.Length);
            memStream.Position = 0;
            Y4Serializer serializer = new Y4Serializer();
            ReponseBody body = serializer.Deserialize(memStream, null, typeof(ReponseBody)) as ReponseBody;
            // A flag of 0 shows the message in red, and only when exceptionFlg is empty. Any other
            // flag makes the first team entry the current player.
            if (body.flag == 0)
            {
                if (string.IsNullOrEmpty(body.exceptionFlg))
                {
                    MessageBox.ShowSingle("[ff0000]" + body.message + "[-]");
                }

            }
            else
            {
                GlobalDataManager.player = body.instPlayerTeam[0];
                GlobalDataManager.loginFlag = body.instPlayerTeam[0].loginFlg;
            }
            if (handler != null)
            {
                handler();
            }
            // Moves httpRequest to y 900, away from the origin where getData places it when
            // faceBookType is "1".
            GameObject.Find("httpRequest").transform.localPosition = new Vector3(0, 900, 0);
            GameObject.Destroy(this.gameObject);
        }
    }
    private void errHandler()
    {
        StartCoroutine(getData(buffer));
    }
}
