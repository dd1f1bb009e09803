/*
 * Drives the login screen: it fetches the server list, restores or defaults the chosen server and
 * animates the panels in, then chains the network requests that load the player before a scene is
 * loaded. Server changes arrive as ChangeServer events, which both the list handler and the server
 * selection panel can raise; the handler saves the choice in PlayerPrefs and requests the player
 * for that server. Pressing start sends request "228", fades the server panel out and hands
 * control to ProgressHandler, which updates the dictionary and calls back RequestPlayerInfo. That
 * call reads the local dictionary and requests "1", then "189" for players at level 60 or above,
 * then "3", whose handler asks ProgressHandler to load the next scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Y4;

public class LoginProcess : I10NLibrary.Extensions.ExtendedMonoBehaviour
{


    /// <summary>
    /// Assigned in Start and not reset in OnDisable.
    /// </summary>
    public static LoginProcess Instance;

    public GameObject topTipsGo;

    public GameObject serverListGo;

    public GameObject buttomBtnGo;

    public ProgressHandler progressHandler;

    public UILabel clickChangeLb;

    public UILabel versionLb;

    public UILabel userNameTipLbl;

    public UILabel serverNameLbl;

    /// <summary>
    /// Duration in seconds of the position tweens in MoveUI; the waits inside that coroutine stay
    /// at one second whatever this is set to.
    /// </summary>
    public float tim = 1f;

    /// <summary>
    /// Collider of the start button, captured in OnStartGame and disabled in FadeOut so further
    /// clicks are blocked while the panel fades.
    /// </summary>
    private BoxCollider startbtn;

    /// <summary>
    /// Both lists come from the last "77" response and stay null until it arrives; they are handed
    /// to the SelectServer panel, and svrModelList is searched by pid.
    /// </summary>
    private List<ServerLoginModelGroup> svrGroupList;
    private List<ServerLoginModel> svrModelList;

    // Use this for initialization
    void Start()
    {
        clickChangeLb.text = _("点击更换");
        versionLb.text = "version" + GlobalDataManager.versionName;

        Instance = this;

        // The reply fills svrModelList, which ChangeServerHandler needs before it can resolve any
        // server id.
        Common.netRequest("77", GetLoginServerList_Handler);

        // Paired with the unregister in OnDisable.
        EventManager.RegisterHandler(EventName.ChangeServer, ChangeServerHandler);
    }

    private void GetLoginServerList_Handler(ReponseBody data)
    {

        // A zero flag leaves the lists unset, the intro animation unplayed and no ChangeServer
        // event sent.
        if (data.flag == 0)
            return;

        svrGroupList = data.serverLoginModelGroup;
        svrModelList = data.serverLoginModel;

        // First run: default to the first listed server and persist it; with an empty list nothing
        // is chosen or saved.
        if (!PlayerPrefs.HasKey("SelectedServer"))
        {
            if (svrModelList != null && svrModelList.Count > 0)
            {
                ServerLoginModel model = svrModelList[0];
                serverNameLbl.text = model.serverName;
                GlobalDataManager.serverKey = model.serverKey;

                PlayerPrefs.SetString("SelectedServer", model.pid);
                PlayerPrefs.SetString("SelectedServerName", model.serverName);
            }
        }
        else
        {
            // Restore the saved server by pid; if it is no longer listed, the label and serverKey
            // keep their previous values.
            ServerLoginModel model = svrModelList.Find(a => a.pid.Equals(PlayerPrefs.GetString("SelectedServer")));
            if (model != null)
            {
                serverNameLbl.text = model.serverName;
                GlobalDataManager.serverKey = model.serverKey;
            }
        }

        StartCoroutine(MoveUI());


        // The event is sent even when this id is empty; ChangeServerHandler acts only if a server
        // with that pid exists.
        string id = (string)PlayerPrefs.GetString("SelectedServer");
        // Raising the event routes the initial choice through ChangeServerHandler, which requests
        // the player record for that server.
        EventManager.SendEvent(new ChangeServerEvent(id));
    }


    IEnumerator MoveUI()
    {
        // NGUI color tags: the welcome text and the user name are colored separately, each closed
        // by [-].
        userNameTipLbl.text = _( "[eae0b5]欢迎你进入游戏[-]") + "[ffd600]" + GlobalDataManager.UserName + "[-]";

        // Tips and buttons slide to their visible positions over tim seconds; one second later the
        // server list fades in, and a second after that the tips move off to y = 800.
        TweenPosition.Begin(topTipsGo, tim, new Vector3(0, 333, 0));
        TweenPosition.Begin(buttomBtnGo, tim, new Vector3(0, -334, 0));
        yield return new WaitForSeconds(1f);

        FadeIn(serverListGo);
       
        yield return new WaitForSeconds(1f);

        TweenPosition.Begin(topTipsGo, tim, new Vector3(0, 800, 0));
    }

    /// <summary>
    /// 按下选择服务器按钮
    /// </summary>
    public void OnChangeLoginServer()
    {
        SoundManager.clickSound();
        // The panel receives the lists from the last server list response, which are null if it
        // has not arrived.
        GameUiHandler.instance.AddToGameUi<SelectServer>(ResManager.getRes("MUI/login/serverList") as GameObject)
            .setInfo(svrGroupList, svrModelList);
    }


    /// <summary>
    /// 开始游戏按钮
    /// </summary>
    /// <param name="obj">开始按钮</param>
    public void OnStartGameClick(GameObject obj)
    {
        SoundManager.clickSound();
        // The push id goes with the start request; the button is passed along so its collider can
        // be disabled once the server accepts.
        Common.netRequest("228", (data) => OnStartGame(data, obj)
            ,false, new string[] { GlobalDataManager.pushId });
    }


    private void OnStartGame(ReponseBody reponseBody, GameObject obj)
    {

        // On a zero flag the button stays enabled and the UI is left as it was, so the player can
        // press again.
        if (reponseBody.flag == 0)
        {
            return;
        }

        startbtn = obj.GetComponent<BoxCollider>();
        StartCoroutine(FadeOut());
    }

    /// <summary>
    /// 请求用户数据
    /// </summary>
    public void RequestPlayerInfo()
    {
        // InitData runs synchronously up to its first yield, so the dictionary file is read and
        // presets are built before request "1" is sent.
        StartCoroutine(InitData());
        SdkLoginCallBackHandler();
    }


    /// <summary>
    /// 请求SDK登录
    /// </summary>
    public void SdkLoginCallBackHandler()
    {
        Common.netRequest("1", this.setData, true);
    }

    public void setData(ReponseBody data)
    {

        // With any other flag nothing further is requested.
        if (data.flag == 1)
        {
           
            // Only the first record of each list is used; an empty list throws here.
            GlobalDataManager.player = data.instPlayerTeam[0];
            GlobalDataManager.playerProp = data.instPlayerTeamProp[0];

            DataLogic.addHeroEquip(data.instHeroEquip); 
            DataLogic.addHeroEquipMagic(data.instEquipMagic);
            DataLogic.addYellowPoint(data.instYellowPoint);
            DataLogic.addHeroFightPositionList(data.instHeroFightPosition);
            DataLogic.kaerElementList = data.instKaerElement;
            DataLogic.kaerEqipList = data.instKaerEquip;
            if (data.instKaer.Count > 0)
            {
                DataLogic.instKaer = data.instKaer[0];
            }

			// The guide step is cleared first, then resumed from the indexOrder of the last
			// singleParam entry or, when there is none and the player is not named "*", from
			// "1,0"; otherwise it stays cleared.
			GuideInfo.stepInfo = null;

			if(data.singleParam.Count > 0)
			{
				GuideInfo.ContinueGuide( data.singleParam[data.singleParam.Count - 1].indexOrder );
			}else if(!ProgressHandler.isReg){
				GuideInfo.ContinueGuide("1,0");
			}

            // Level arrives as a string and is parsed here; at 60 or above the awaken data is
            // loaded through request "189" first, and both branches end in request "3".
            if (GlobalDataManager.player != null && int.Parse(GlobalDataManager.player.level) >= 60)
            {
                Common.netRequest("189", (obj) =>
                {
                    // 先设置英雄数据
                    if (obj.instHeroAwaken.Count > 0)
                    {
                        // Each awaken record is added to every hero in DataLogic.heroList with the
                        // same heroId; records with no matching hero are dropped.
                        for (int i = 0; i < obj.instHeroAwaken.Count; i++)
                        {
                            for (int y = 0; y < DataLogic.heroList.Count; y++)
                            {
                                if (DataLogic.heroList[y].heroId == obj.instHeroAwaken[i].heroId)
                                {
                                    DataLogic.heroList[y].AddHeroAwaken(obj.instHeroAwaken[i]);
                                }
                            }
                        }
                    }

                    if (obj.instHeroAwakenTask.Count > 0)
                    {
                        for (int i = 0; i < obj.instHeroAwakenTask.Count; i++)
                        {
                            for (int y = 0; y < DataLogic.heroList.Count; y++)
                            {
                                if (DataLogic.heroList[y].heroId == obj.instHeroAwakenTask[i].heroId)
                                {
                                    DataLogic.heroList[y].AddHeroAwakenTask(obj.instHeroAwakenTask[i]);
                                }
                            }
                        }
                    }


                    if (obj.singleParam.Count > 0)
                    {
                        // indexOrder holds a number as text that may carry a fraction; "3.0"
                        // parses to 3.0f and truncates to 3.
                        GlobalDataManager.heroAwakeTimes = (int)(float.Parse(obj.singleParam[0].indexOrder));

                        if (obj.singleParam.Count > 1)
                        {
                            GlobalDataManager.heroSourceTimes = (int)(float.Parse(obj.singleParam[1].indexOrder));
                        }
                    }

                    // Request "3" is sent only after the awaken data has been applied.
                    Common.netRequest("3", SelectLevel_handler, false);
                }, false);
            }
            else
            {
                Common.netRequest("3", SelectLevel_handler, false);
            }
        }
    }

    private void SelectLevel_handler(ReponseBody data)
    {

        if (data.flag == 0)
            return;

        GlobalDataManager.battleCheckPointData = data;

        // startEnter is 2 once loadScene has run, so a repeated response does not start a second
        // scene load.
        if (progressHandler.startEnter != 2)
        {
            progressHandler.loadScene();
        }
    }

    IEnumerator FadeOut()
    {
        // The panel button and start collider are disabled before fading so neither can be used
        // during the transition.
        serverListGo.GetComponent<UIButton>().enabled = false;
        startbtn.enabled = false;

        UISprite[] SS = serverListGo.GetComponentsInChildren<UISprite>();
        foreach (var S in SS)
        {
            TweenAlpha.Begin(S.gameObject, 1, 0);
        }

        UILabel[] LL = serverListGo.GetComponentsInChildren<UILabel>();
        foreach (var l in LL)
        {
            TweenAlpha.Begin(l.gameObject, 1, 0);
        }
        yield return new WaitForSeconds(1f);

        // Deactivated only after the one-second alpha tweens to 0 have finished.
        serverListGo.SetActive(false);


        progressHandler.gameObject.SetActive(true);
        // The progress UI fades in, and updataGame starts the dictionary update one second later.
        FadeIn(progressHandler.gameObject);

        yield return new WaitForSeconds(1f);
        progressHandler.updataGame();
    }

    void FadeIn(GameObject go)
    {
        // Every sprite and label is first set to alpha 0 instantly and then tweened to 1 over one
        // second, so the fade always starts from fully transparent.
        UISprite[] SS = go.GetComponentsInChildren<UISprite>();
        foreach (var S in SS)
        {
            TweenAlpha.Begin(S.gameObject, 0, 0);
        }

        UILabel[] LL = go.GetComponentsInChildren<UILabel>();
        foreach (var l in LL)
        {
            TweenAlpha.Begin(l.gameObject, 0, 0);
        }

        TweenScale.Begin(serverListGo, 0.01f, Vector3.one);

        foreach (var S in SS)
        {
            TweenAlpha.Begin(S.gameObject, 1, 1);
        }

        foreach (var l in LL)
        {
            TweenAlpha.Begin(l.gameObject, 1, 1);
        }
    }



    IEnumerator InitData()
    {
        // Reads the dictionary file that ProgressHandler.updateRes may have just rewritten, so
        // this has to run after that update.
        DictManager.ReadDb("dictd.b");
        DataLogic.InitPropPreset();
        yield return 0;
    }

    private void ChangeServerHandler(CustomEvent e)
    {
        ChangeServerEvent eve = e as ChangeServerEvent;

        // A pid that is not in the current list is ignored, leaving the saved choice untouched.
        ServerLoginModel model = svrModelList.Find(a => a.pid.Equals(eve.Id));
        if (model == null)
            return;

        serverNameLbl.text = model.serverName;
        GlobalDataManager.serverKey = model.serverKey;


        PlayerPrefs.SetString("SelectedServer", eve.Id);
        PlayerPrefs.SetString("SelectedServerName", model.serverName);

        // Without a platform user id the user name is sent in its place, along with the platform
        // id and device identifier.
        if (GlobalDataManager.platformUserId == string.Empty || GlobalDataManager.platformUserId == null)
        {
            Common.netRequest("225", SelectServer_Handler,
               true, new string[] { GlobalDataManager.platformId, GlobalDataManager.UserName, SystemInfo.deviceUniqueIdentifier });
        }
        else
        {
            Common.netRequest("225", SelectServer_Handler, 
                true, new string[] { GlobalDataManager.platformId, GlobalDataManager.platformUserId,SystemInfo.deviceUniqueIdentifier });
        }
    }

    private void SelectServer_Handler(ReponseBody data)
    {
        // Only the player reference is updated; an empty list is logged and the previous player is
        // kept.
        if (data.instPlayerTeam.Count > 0)
        {
            GlobalDataManager.player = data.instPlayerTeam[0];
        }
        else
        {
            Debug.LogError("data.instPlayerTeam is null");
        }
    }

    void OnDisable()
    {
        EventManager.UnRegisterHandler(EventName.ChangeServer, ChangeServerHandler);
    }
}
