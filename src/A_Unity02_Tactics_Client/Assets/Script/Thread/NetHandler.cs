/*
 * Sends one request to the game server and applies the reply to client-wide state. A caller sets
 * isShowLoading and handler, then calls a public request overload, which builds a RequestBody and
 * passes it to the private request. That method keeps the object alive across scenes, drops
 * duplicate requests for the same command, serializes the body and starts the getData coroutine.
 * getData posts the bytes and shows or hides a shared loading object, using a static count of
 * requests still waiting. It then either offers a retry on connection errors or deserializes the
 * reply, showing its message or merging its data into GlobalDataManager and DataLogic, and ends by
 * calling handler and destroying the object.
 */
using System;
using System.Collections;
using System.IO;
using ProtoBuf;
using UnityEngine;
using Y4;
using I10NLibrary.Extensions;
using System.Collections.Generic;

public class NetHandler : ExtendedMonoBehaviour
{
    /// <summary>
    /// When true, this request counts toward showLoadingNum and moves the loading object on screen
    /// while it waits.
    /// </summary>
    public bool isShowLoading = true;
    /// <summary>
    /// Receives the deserialized reply on both reply branches, before the object is destroyed; it
    /// is not called on network errors.
    /// </summary>
    public Action<ReponseBody> handler;

    RequestBody rbody;

    ReponseBody repBody;

    /// <summary>
    /// Set only when this reply started HeroInfoThread.CheckHeroInfo.
    /// </summary>
    bool ThreadIng = false;

    private GameObject _httpRequestGo;

    /// <summary>
    /// Shared by every instance; the loading object goes off screen only when this drops to zero.
    /// </summary>
    private static int showLoadingNum = 0;//现在有几个网络请求正在请求

    static Dictionary<string, int> uq;

    public void request(string commandId)
    {
        rbody = new RequestBody();
        rbody.commandId = commandId;
        request();
    }

    /// <summary>
    /// Wraps the single string in one Param entry.
    /// </summary>
    public void request(string commandId, string p)
    {
        rbody = new RequestBody();
        rbody.commandId = commandId;
        Param param = new Param();
        param.param = p;
        rbody.param.Add(param);
        request();
    }

    /// <summary>
    /// Adds one Param per element in array order; an empty array sends no params.
    /// </summary>
    public void request(string commandId, string[] list)
    {
        rbody = new RequestBody();
        rbody.commandId = commandId;

        foreach (string p in list)
        {
            Param param = new Param();
            param.param = p;
            rbody.param.Add(param);
        }
        request();
    }

    /// <summary>
    /// Also given to MessageBox as the retry action, so it can run again with the same rbody; on a
    /// retry, Find returns this same object, so it is not destroyed.
    /// </summary>
    private void request()
    {
        // Keeps the request alive through scene changes so the coroutine and handler still run.
        DontDestroyOnLoad(gameObject);
        string threadName = "netHandler:" + rbody.commandId;
        // Naming the object after the command allows one live request per commandId. For example,
        // a second "login" request finds "netHandler:login" and destroys itself. Finished requests
        // are renamed with "_over" so they stop blocking.
        GameObject existing = GameObject.Find(threadName);
        if (existing != null && existing != gameObject)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            name = threadName;
        }
        // With no player yet, userId and loginFlg keep their defaults.
        if (GlobalDataManager.player != null)
        {
            rbody.loginFlg = GlobalDataManager.player.loginFlg;
            rbody.userId = GlobalDataManager.player.userId;
        }
        rbody.serverkey = string.IsNullOrEmpty(GlobalDataManager.serverKey) ? "p1s1" : GlobalDataManager.serverKey;

        Y4Serializer serializer = new Y4Serializer();
        byte[] form = null;
        using (MemoryStream ms = new MemoryStream())
        {
            serializer.Serialize(ms, rbody);
            // Rewinds so the read starts at the first serialized byte.
            ms.Position = 0;
            // read bytes
            int length = (int)ms.Length;
            form = new byte[length];
            ms.Read(form, 0, length);
        }

        WWWForm param = new WWWForm();
        param.AddBinaryData("post", form);

        StartCoroutine(getData(form));

    }

    /// <summary>
    /// The yield suspends this coroutine until the POST to UrlManager.net_url finishes.
    /// </summary>
    IEnumerator getData(byte[] form)
    {
        UnityEngine.Debug.Log("request:" + rbody.commandId);
        if (_httpRequestGo == null)
        {
            // Looked up once and cached; the object must exist in the scene when isShowLoading is
            // true.
            _httpRequestGo = UnityEngine.GameObject.Find("httpRequest");

        }

        WWW www = null;
        if (isShowLoading)
        {
            showLoadingNum++;
            _httpRequestGo.transform.localPosition = Vector3.zero;
        }
        yield return www = new WWW(UrlManager.net_url, form);

        // The guard keeps the count from going below zero. Example: two loading requests raise it
        // to 2; the first reply lowers it to 1 and the overlay stays; the second lowers it to 0
        // and hides it.
        if (showLoadingNum > 0)
            showLoadingNum--;
        if (showLoadingNum <= 0 && _httpRequestGo!=null)
            _httpRequestGo.transform.localPosition = new Vector3(0, 900, 0);
        
        if (www.error != null)
        {
            string errInfo = www.error;
            // Only error texts containing connect, lost or timed out offer a retry; any other
            // error ends the request without a message.
            if (errInfo.IndexOf("connect") != -1 || errInfo.IndexOf("lost") != -1 || errInfo.IndexOf("timed out") != -1)
            {
				if (Assets.Script.Platform.PlatformFunctions.Instance.GetCurrentPlatform() ==
					Assets.Script.Platform.PlatformType.Korea)
				{
					errInfo = "네트웍이 상당히 불안정합니다\n네트웍이 정상으로 연결되어 있는지 확인하시기 바랍니다";
					// Retry calls request() again on this object; cancel destroys it.
					MessageBox.Show(new Action(request), () =>
					{
						Destroy(gameObject);
					}, errInfo, "재시도", string.Empty);
				}
				else
				{
					errInfo = _("您的网络若隐若现\n请检查网络后重试");
					MessageBox.Show(new Action(request), () => {
						Destroy(gameObject);
					}, errInfo, _("重试"), string.Empty);
				}
				
            }
            else
            {
                // Renaming first frees the name at once, because Destroy only takes effect later
                // in the frame and Find would still match the old name.
                gameObject.name = gameObject.name + "_over";
                Destroy(gameObject);
            }
            MessageBox.isShowTop();
        }
        else
        {
            MemoryStream ms = new MemoryStream();
            ms.Write(www.bytes, 0, www.bytes.Length);
            ms.Position = 0;

            Y4Serializer serializer = new Y4Serializer();
            // A reply with flag 0 carries a message to show; any other flag carries data to merge.
            repBody = serializer.Deserialize(ms, null, typeof(ReponseBody)) as ReponseBody;

            if (repBody.flag == 0)
            {
                // The localized no-data message is only logged, never shown.
                if (repBody.message.Equals(_("没有数据"))) { 
                    Debug.Log("没数据");
                }else
                    if (string.IsNullOrEmpty(repBody.exceptionFlg))
                    {
						// exType "1" shows the message with a second button whose action closes
						// the VIP panel and opens function 33.
						if (repBody.exType.Equals("1"))
						{
							MessageBox.Show(
								() =>
								{
									EventManager.SendEvent(new CloseVipPanelEvent());
									FunctionManager.open(33);
								}, "[ff0000]" + repBody.message + "\n" + _("是否前往充值") + "[-]", _("充值"));
						}
						else
						{
							MessageBox.ShowSingle("[EAE0B5]" + repBody.message + "[-]");
						}
						
					}
                    else
                    {
                        MessageBox.ShowSingle("[EAE0B5]" + repBody.message + "[-]");
                    }

                if (handler != null)
                {
                    handler(repBody);
                }

                gameObject.name = gameObject.name + "_over";
                Destroy(gameObject);

            }
            else
            {
                // A single team entry replaces the global player, several are matched by the
                // current userId, and none leaves the player unchanged.
                if (repBody.instPlayerTeam.Count == 1)
                {
                    GlobalDataManager.player = repBody.instPlayerTeam[0];
                }
                else if (repBody.instPlayerTeam.Count > 1)
                {
                    GlobalDataManager.player = repBody.instPlayerTeam.Find(a => a.userId == GlobalDataManager.player.userId);
                }

                // A missing level defaults to "1".
                if (GlobalDataManager.player != null && string.IsNullOrEmpty(GlobalDataManager.player.level))
                {
                    Debug.Log("player level 为空");
                    GlobalDataManager.player.level = "1";
                }

                if (repBody.instPlayerTeamProp.Count > 0)
                {
                    GlobalDataManager.playerProp = repBody.instPlayerTeamProp[0];
                }
                if (repBody.retuenThings != null && repBody.retuenThings.Count>0)
                {
                    foreach (RetuenThings rthing in repBody.retuenThings)
                    {
                        InstPlayerThing vo = DataLogic.getThingById(rthing.instThingId);
                        // Type "0" deletes the thing by id, "1" and "2" both add the attached
                        // thing, and other types are ignored.
                        switch (rthing.type)
                        {
                            case "0":
                                DataLogic.deleteThingById(rthing.instThingId);
                                break;
                            case "1":
                                DataLogic.addThing(rthing.instPlayerThing);
                                break;
                            case "2":
                                DataLogic.addThing(rthing.instPlayerThing);
                                break;
                        }
                    }
                }
                if (repBody.instPlayerThing.Count > 0)
                {
                    DataLogic.addTings(repBody.instPlayerThing);
                }
                if (repBody.instHero.Count > 0)
                {
                    // Only heroes whose userId matches the current player are added.
                    List<InstHero> hs = repBody.instHero.FindAll(voHero => (voHero.userId == GlobalDataManager.player.userId));
                    DataLogic.addHeros(hs, false);
                }
                if (repBody.instHeroSkill.Count > 0)
                {
                    DataLogic.addSkills(repBody.instHeroSkill, false);
                }

                // Refreshes hero info when things or heroes changed, unless a check is already
                // running.
                if (repBody.retuenThings.Count > 0 || repBody.instHero.Count > 0 || repBody.instPlayerThing.Count > 0)
                {
                    if (!HeroInfoThread.isHeroThreading)
                    {
                        HeroInfoThread.CheckHeroInfo();
                        ThreadIng = true;
                    }
                }
                if (repBody.instHeroAwaken.Count > 0)
                {
                    // Each awakening record is attached to every hero in heroList with the same
                    // heroId, and an AwakeUpdateEvent is sent per match.
                    for (int i = 0; i < repBody.instHeroAwaken.Count; i++)
                    {
                        for (int j = 0; j < DataLogic.heroList.Count; j++)
                        {
                            if (DataLogic.heroList[j].heroId == repBody.instHeroAwaken[i].heroId && repBody.instHeroAwaken[i].userId == GlobalDataManager.player.userId)
                            {
                                DataLogic.heroList[j].AddHeroAwaken(repBody.instHeroAwaken[i]);
                                EventManager.SendEvent(new AwakeUpdateEvent());
                            }
                        }
                    }
                }
                if (repBody.instHeroAwakenTask.Count > 0)
                {
                    for (int i = 0; i < repBody.instHeroAwakenTask.Count; i++)
                    {
                        for (int j = 0; j < DataLogic.heroList.Count; j++)
                        {
                            if (DataLogic.heroList[j].heroId == repBody.instHeroAwakenTask[i].heroId && repBody.instHeroAwakenTask[i].userId == GlobalDataManager.player.userId)
                            {
                                DataLogic.heroList[j].AddHeroAwakenTask(repBody.instHeroAwakenTask[i]);
                                EventManager.SendEvent(new AwakeUpdateEvent());
                            }
                        }
                    }
                }
                // The handler runs after all global state is merged, so it sees the updated data.
                if (handler != null)
                {
                    handler(repBody);
                }

                gameObject.name = gameObject.name + "_over";
                Destroy(gameObject);
            }

        }


    }


}
