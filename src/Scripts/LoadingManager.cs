/*
 * Drives the loading screen used for every scene change. LoadScene adds the loading panel when
 * none exists and hands it the scene name, callback and self-destroy flag; StartLoading then loads
 * the scene asynchronously with activation held back, animates the progress bar to 100 percent,
 * allows activation, runs the callback and optionally destroys the panel. A one-second repeating
 * invoke rotates the tip text meanwhile.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using I10NLibrary.Extensions;

using Y4;
public class LoadingManager : ExtendedMonoBehaviour
{
    public UITexture img;
    public UIProgressBar progressBar;
    public UILabel valLbl;

    public UILabel infoLb;

    /// <summary>
    /// 加载进度条文字背景提示
    /// </summary>
    public string[] InfoList = new string[] { 
        "You can buy gear item for heroes in shop !",
        "Auto-Battle Can help you through adventure with your own risk !",
        "Max your hero level to gain more power on formation !",
        "You can drag hero to change and set up your formation !",
        "Studying is more important than your hero, so don’t forget to study !",
        "You can challenge your friend to duel with you !",
        "Combine your hero skill to summon Ka'eL skill to help you !"
    };

    /// <summary>
    /// Set in Awake, so it refers to the most recently created loading panel.
    /// </summary>
    public static LoadingManager Instance;


    /// <summary>
    /// 是否加载完自动销毁自己，一般情况下加载完，调用此脚本的脚本，已经存在，就好自动销毁了
    /// 如果自己在场景间切换过程就需要自己销毁了
    /// </summary>
    private bool isSelfDestory = false;

    /// <summary>
    /// 加载完毕出调用事件
    /// </summary>
    private Action callBack = null;

    private void Awake()
    {
        Instance = this;
        // Random.Range with int bounds excludes the upper bound, so one of loading0 to loading5 is
        // picked.
        img.mainTexture = ResManager.getRes(string.Format("img/map/loading{0}" ,UnityEngine.Random.Range(0,6))) as Texture;

        // ShowInfo runs at once and then every second until cancelled or the object is destroyed.
        InvokeRepeating("ShowInfo",0,1.0f);

    }

    private void ShowInfo()
    {
        int index = UnityEngine.Random.Range(0, InfoList.Length);

        if (infoLb != null)
        {
            // The bracketed hex prefix is an NGUI colour tag applied to the tip text.
            infoLb.text = "[EAE0B5]" + InfoList[index];
        }

    }

    IEnumerator StartLoading(string sceneName)
    {

        int displayProgress = 0;
        int toProgress = 0;







        AsyncOperation op = Application.LoadLevelAsync(sceneName);
        // With activation held back, Unity stops reporting progress at 0.9, which is why the loop
        // waits for that value rather than isDone.
        op.allowSceneActivation = false;
        while (op.progress < 0.9f)
        {
            toProgress = (int)(op.progress * 100);
            // The inner loop does not yield, so the bar jumps in 20-point steps within one frame.
            // Example: progress 0.45 gives 45 and the display goes 20, 40, 60 at once; since
            // progress stays below 0.9 the display never passes 100.
            while (displayProgress < toProgress)
            {
                displayProgress += 20;
                SetLoadingPercentage(displayProgress);
            }
            yield return 0;
        }
        toProgress = 100;
        // The rest fills 5 points per frame, so from 60 it takes 8 frames to reach 100; the
        // earlier values are multiples of 20, so these steps land exactly on 100.
        while (displayProgress < toProgress)
        {
            displayProgress += 5;
            SetLoadingPercentage(displayProgress);



            yield return 0;
        }
        op.allowSceneActivation = true;

		SystemManager.clickTime= Time.time;

        if (callBack != null)
        {
            // The callback runs in the same frame that activation is allowed, without waiting for
            // the operation to finish.
            callBack();
        }

        if (isSelfDestory)
        {
            // The half-second delay keeps the panel on screen briefly after the callback.
            Destroy(gameObject, 0.5f);
        }
    }



    private void SetLoadingPercentage(int progress)
    {
        progressBar.value = progress / 100.0f;
        valLbl.text = string.Format("({0}%)", progress);
    }


    void OnDestory()
    {
        Instance = null;
        CancelInvoke("ShowInfo");
    }


    public void SetInfo(string sceneName, Action callBack, bool isSelfDestory = true)
    {
        this.callBack = callBack;
        this.isSelfDestory = isSelfDestory;
        StartCoroutine(StartLoading(sceneName));
    }

    public static void LoadScene(string name, Action CallBack = null, bool isSelfDestory = true)
    {
        if (Instance == null)
        {

            // The prefab's Awake sets Instance when it is instantiated, which the next line relies
            // on.
            GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/loadingPanel") as GameObject, 0, false);
        }

        // If a load is already running, this starts a second coroutine and replaces the stored
        // callback and flag.
        Instance.SetInfo(name, CallBack, isSelfDestory);
    }
}
