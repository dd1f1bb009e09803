/*
 * Game-wide manager that lives across scene loads. Awake sets the frame and physics timing and
 * starts a check that repeats every minute. FixedUpdate ticks TimeManger's countdown and drops
 * info popups that have been destroyed. Update shows queued warnings one at a time, handles the
 * Escape key, re-layers labels and frees memory at intervals, and hides the town while UI windows
 * are open. Other code reaches this class through the static ShowWarnInfo and isUICamderNotify,
 * which share static state with the running instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using I10NLibrary.Extensions;
using Y4;
using System;
public class SystemManager : MonoBehaviour
{
    public static string sys_name = "_system";
    /// <summary>
    /// Holds infoVo messages in first-in, first-out order: ShowWarnInfo appends to the end and
    /// Update takes index 0 when it shows one.
    /// </summary>
    public static ArrayList infos = new ArrayList();

    /// <summary>
    /// Time.time of the last click that passed the throttle in isUICamderNotify.
    /// </summary>
    public static float clickTime = 0;
    /// <summary>
    /// Holds the popups made by showInfo; Unity compares destroyed objects equal to null, so
    /// FixedUpdate can drop them.
    /// </summary>
    public static List<GameObject> infoList = new List<GameObject>();
    void Awake()
    {
        // With a one-second fixed step, TimeManger.Update runs about once per game second, so
        // pvp_refush = 3 * 3600 = 10800 reaches 0 after three hours at timeScale 1.
        Time.fixedDeltaTime = 1;
        Application.targetFrameRate = 60;
        // -1 is SleepTimeout.NeverSleep, which keeps the screen on.
        Screen.sleepTimeout = -1;
        //游戏系统初始化
        TimeManger.pvp_refush = 3 * 3600;
        // Keeping this object across scene loads lets the Escape, memory and town logic in Update
        // run in every scene.
        DontDestroyOnLoad(this.gameObject);
        GlobalDataManager.EnterTownTime = DateTime.Now; 
        // Calls SpecialActivity at once and then every 60 seconds, until it cancels itself.
        InvokeRepeating("SpecialActivity", 0, 60);
    }

    void FixedUpdate() 
    {
        TimeManger.Update();
        for (int i = 0; i < infoList.Count; i++)
        {
            if (infoList[i] == null)
            {
                infoList.RemoveAt(i);
            }
        }
    }

    int infoindex = 0;
    void Update()
    {
        EventManager.Update();
        // Counts frames. At the 21st frame the counter passes 20 and resets, and at most one
        // queued message is shown, so a burst of warnings appears about 0.35 s apart at 60 fps.
        infoindex++;
        if (infoindex > 20)
        {
            infoindex = 0;
            if (infos.Count > 0)
            {
                showInfo(infos[0] as infoVo);
                infos.RemoveAt(0);
            }
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape is ignored on the login and logo scenes and while a guide is running.
            if (Application.loadedLevelName ==SceneName.login.ToString() || Application.loadedLevelName == SceneName.logo.ToString() || GuideHandler.guideObj != null)
                return;
            // The order of these checks matters: returnBtnHandler runs only in town, and if it
            // returns true the key press was used to go back, so no exit prompt appears.
            if (Application.loadedLevelName != SceneName.town.ToString() || GameUiHandler.instance.returnBtnHandler() == false)
            {
                // When the flag is "1", the SDK's own close is used; otherwise a confirm box
                // opens, and its confirm callback is exitGameHandler.
                if (GlobalDataManager.isSdkClose == "1")
                {
                    SDKHandler.close();
                    
                }
                else
                {
                    MessageBox.Show(exitGameHandler, null, SingletonMonoBehaviourBase<CharConfig>.Instance.isExit, SingletonMonoBehaviourBase<CharConfig>.Instance.exit, SingletonMonoBehaviourBase<CharConfig>.Instance.goon);
                    MessageBox.isShowTop();
                }
            }
        }

        // Every 120 frames (about two seconds at 60 fps), every UILabel gets depth 50, including
        // inactive ones that FindObjectsOfTypeAll returns. Labels whose direct parent is named
        // "tips" are skipped. After that, unused assets are unloaded and a collection is forced.
        if (Time.frameCount % 120 == 0)
        {
            UnityEngine.Object[] labs = Resources.FindObjectsOfTypeAll(typeof(UILabel));
            foreach (UILabel lab in labs)
            {
                if (lab.gameObject.transform.parent != null && lab.gameObject.transform.parent.name == "tips")
                {
                    continue;
                }
                lab.depth = 50;
            }
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }

        // In town, while any UI window is listed, the 3D town is turned off from the second such
        // frame and townUI is moved far off-screen from the third. Once the list is empty, both
        // are restored and the counter resets.
        if (Application.loadedLevelName == "town")
        {
            if (GameUiHandler.instance.uiList.Count > 0)
            {
                if (town == null)
                {
                    town = GameObject.Find("townObjs");
                }
                if (townUI == null)
                {
                    townUI = GameObject.Find("townUI");
                }
                townIndex++;
                if (town && town.activeInHierarchy && townIndex > 1)
                {
                    town.SetActive(false);
                }
                if (townUI && townIndex > 2)
                {
                    townUI.transform.localPosition = new Vector3(0, 999999, 0);
                }
            }
            else
            {
                townIndex = 0;
                if (town && !town.activeInHierarchy)
                {
                    town.SetActive(true);
                }
                if (townUI)
                {
                    townUI.transform.localPosition = Vector3.zero;
                }
            }
        }
        else
        {
            townIndex = 0;
            // Clearing this reference makes the next town visit find the object by name again.
            town = null;
        }
    }

    /// <summary>
    /// Messages are only queued here; Update shows them on a later frame.
    /// </summary>
    public static void ShowWarnInfo(string info )
    {

        infos.Add(new infoVo(info));
    }
    public static void ShowWarnInfo(infoVo info)
    {

        infos.Add(info);
    }

    private void showInfo(infoVo info)
    {

        GameObject field = NGUITools.AddChild(GameUiHandler.instance.gameObject, ResManager.getRes("MUI/util/infos") as GameObject);

        if (info.isHideBg)
        {
            // Hides only the first UISprite found in the popup.
            field.GetComponentInChildren<UISprite>().gameObject.SetActive(false);
        }
        infoList.Add(field); 
        UILabel lb = field.GetComponentInChildren<UILabel>();
        // This is NGUI color markup: with the default color, "Hi" becomes "[FFDE00]Hi[-]".
        lb.text = "["+info.txtColor+"]"+info.info+"[-]";

    }

    private int townIndex;
    private GameObject town;
    private GameObject townUI;

    public void exitGameHandler()
    {
        Application.Quit();
    }

    void SpecialActivity()
    { 
        // Once this check passes, it sends request "160" with the argument "7" and stops the
        // repeating call.
        if ((DateTime.Now - GlobalDataManager.EnterTownTime).Minutes >= 10)
        {
            Common.netRequest("160", null, false, new string[] { "7" });
            CancelInvoke("SpecialActivity");
            return;
        }

       
      
        
    }

    public static bool isUICamderNotify(GameObject clickObj)
    {

        // Throttles clicks: a click within 0.4 s of the last accepted one is refused while
        // timeScale is above 0.5. At 0.5 or below, every click passes this check.
        if (Time.time - clickTime < 0.4f && Time.timeScale > 0.5f)
            return false;
        // The time is stored before the guide checks, so a click the guide refuses still restarts
        // the 0.4 s window.
        clickTime = Time.time;
        // During a guide, a click passes only if it hits the target button (forwarded as
        // ButtonClick) or if one of the named panels exists. A message box counts only when its OK
        // label differs from the goonBuy text.
        if (GuideHandler.guideObj != null)
        {
            if (clickObj == GuideHandler.targetBtn  )
            {
                GuideHandler.guideObj.SendMessage("ButtonClick", clickObj, SendMessageOptions.DontRequireReceiver);
                return true;
            }
            if (GameObject.Find("teamLevelSuccessPanel") != null)
                return true;
            if (GameObject.Find("messageBox") != null && MessagePanel.Instance.okBtnLbl.text != SingletonMonoBehaviourBase<CharConfig>.Instance.goonBuy)
                return true;
            if (GameObject.Find("fightWinThing") != null)
                return true;

            if (GameObject.Find("skipGuide") != null)
                return true;
            return false;
        }
        return true;
    }



}
/// <summary>
/// A queued warning: its text, a hex color used in the NGUI markup (FFDE00 by default), and whether
/// to hide the popup background.
/// </summary>
public class infoVo
{
    public infoVo(string info, string color = "FFDE00", bool isHideBg = false)
    {
        this.info = info;
        this.txtColor = color;
        this.isHideBg = isHideBg;
    }
    public string info;
    public string txtColor;
    public bool isHideBg;
}

public class TimeManger{
	public static int pvp_refush=0;
	
	/// <summary>
	/// Lowers pvp_refush by one per call and stops at 0.
	/// </summary>
	public static void Update(){
		
		if(pvp_refush>0)
			pvp_refush--;
		 
	}
	public static string timeToString(int time){
		return  timeToString(time,"hh:mm:ss");
	}
	
	/// <summary>
	/// Splits a count of seconds into days, hours mod 24, minutes and seconds, then fills in the
	/// dd, hh, mm and ss tokens. For 90061, "dd hh:mm:ss" gives "01 01:01:01", while the default
	/// "hh:mm:ss" gives "01:01:01" because whole days are dropped.
	/// </summary>
	public static string timeToString(int second, string style){
			int day = (int)(second/(1*24*3600));
			int hour = (int)(second /3600 % 24);
			int minute = (int)(second /60 % 60);
			int amsecond = (int)(second % 60); 
			style = style.Replace("dd",addZero(day));
			style = style.Replace("hh", addZero(hour));
			style = style.Replace("mm", addZero(minute));
			style = style.Replace("ss", addZero(amsecond));
			return style;
	}
	
	private static string addZero(int num){
		// Pads to two digits only; 100 stays "100".
		return num<10?"0"+num:num+string.Empty; 
	}
}

/// <summary>
/// Has no behaviour: Start and Update are empty.
/// </summary>
public class UpdateManager : MonoBehaviour
{

 
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
