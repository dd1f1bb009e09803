/*
 * Sends one chat request to the server and delivers the reply. The public request stores the mode,
 * handler and message and builds a RequestBodyChat. The private request fills in the player's
 * fields from GlobalDataManager, serializes the body with Y4Serializer and starts getData. getData
 * posts to the send or query URL and calls request again after one second if there is an error. On
 * success it deserializes a ResponseBodyChat, passes it to the handler and destroys its own
 * GameObject, so each instance serves one exchange.
 */
using UnityEngine;
using System.Collections;
using ProtoBuf.Meta;
using System.IO;
using Y4;
using System;
using ProtoBuf;

public class ChatNetHandler : MonoBehaviour
{
    public Action<ResponseBodyChat> handler;
    private RequestBodyChat rbody;
    private bool isSend;
    private string message;

    public static ChatNetHandler Instance;

    void Awake ()
    {
        Instance = this;
    }

    public void request(ChatType type ,Action<ResponseBodyChat> handler ,bool isSend = false ,string targetUserId = null,string message = null)
    {
        // isSend picks both the URL and whether sendType and targetUserId are set.
        this.isSend = isSend ;
        this.message = message ;
        this.handler = handler ;
        rbody = new RequestBodyChat ();
        if(isSend){
            switch (type)
            {
                case  ChatType.Guild:
                    rbody.sendType = "3";
                    break;
                case ChatType.Private:
                    rbody.sendType = "2";
                    break;
                case  ChatType.World:
                    rbody.sendType = "1";
                    break;
            }
            rbody.targetUserId = targetUserId;
        }
            // A player with no faction is sent as "0".
            rbody.bangPaiId = GuildHandler.myFaction == null ? "0" : GuildHandler.myFaction.pid;
        request ();
    }

    void request ()
    {
        // Cancels any queued retry so that only one Invoke of request is pending.
        CancelInvoke ("request");
        // The GameObject name shows the mode, for example "chatHandler_query".
        name = string.Format ("chatHandler_{0}" , isSend ? "send" :"query");
        rbody.userId = GlobalDataManager.player.userId;
        // An empty server key falls back to the literal default.
        rbody.serverKey = string.IsNullOrEmpty (GlobalDataManager.serverKey) ? "p1s1" : GlobalDataManager.serverKey;
        rbody.headPhotoId = GlobalDataManager.player.headPhotoId;
        rbody.playerName = GlobalDataManager.player.name;
        rbody.chatMsg = message;
        rbody.level = GlobalDataManager.player.level;
        rbody.vipId = GlobalDataManager.player.vipId;
        Y4Serializer y4ser = new Y4Serializer ();
        byte[] data = null;
        using (MemoryStream ms = new MemoryStream())
        {
            y4ser.Serialize (ms, rbody);
            // The stream has to be rewound before the bytes can be read out of it.
            ms.Position=0;
            int fromLength = (int)ms.Length;
            data = new byte[fromLength];
            ms.Read(data, 0, fromLength);
        }
        StartCoroutine (getData (data));               
    }

    IEnumerator getData(byte[] form)
    {
        WWW download = null ;
       if(isSend){
            download = new WWW (UrlManager.chatSend_url, form);
            yield return download;
        }else{
            download = new WWW (UrlManager.chatQuery_url, form);
            yield return download;
        }
        if(download.error != null)
        {
            // The retry builds the body again from the stored rbody and message, picking up fresh
            // player data.
            Invoke("request" ,1);            
        }
        else
        {
            MemoryStream memStream = new MemoryStream();
            memStream.Write(download.bytes, 0, download.bytes.Length);
            memStream.Position = 0;
            Y4Serializer serializer = new Y4Serializer();
            ResponseBodyChat sb = serializer.Deserialize(memStream, null, typeof(ResponseBodyChat)) as ResponseBodyChat;
            if(handler != null)
            {
                handler (sb);
            }
            // Destroyed only after a successful reply; on error the object stays so that it can
            // retry.
            Destroy (gameObject);
        }
    }
}
