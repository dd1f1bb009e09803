/*
 * Runs a click-through tutorial in which each step names a UI object by its scene path; the guide
 * points arrows at that object, can show a talk line and play a sound, and then waits for the
 * object to be clicked. The static showGuide overloads create or reuse one persistent guide
 * object. They send it GetGuideInfoArray to load the step tables, then nextGuide to start.
 * nextGuide schedules NextOperate after 0.2 seconds, and NextOperate calls showDetailGuide, which
 * finds the target, draws the arrows through show and advances guideIndex. ButtonClick receives
 * the clicked object, hides the arrows, and either moves on or ends the guide. Progress lives in
 * static fields; for new players the id and step are sent as request 175 and stored in PlayerPrefs
 * so a guide can resume later.
 */
using UnityEngine;
using System.Collections;
using I10NLibrary;

/// <summary>
/// 首次进入游戏的指导类
/// </summary>
public class GuideHandler : MonoBehaviour
{
    /// <summary>
    /// Signature for guideEndHandler subscribers: no arguments and no result.
    /// </summary>
    public delegate void EventHandler();
    /// <summary>
    /// Static, so subscriptions outlive any single guide object; it is raised only in ButtonClick
    /// when a replayed guide (isNewPlayer false) passes its last step, never when a new-player
    /// guide ends.
    /// </summary>
    public static event EventHandler guideEndHandler;

    /// <summary>
    /// 指导的方向箭头
    /// </summary>
    public GameObject Up;
    public GameObject Down;
    public GameObject Left;
    public GameObject Right;
    /// <summary>
    /// Pointer placed at the step's posList entry, or at the target collider's center when that
    /// entry is null.
    /// </summary>
    public GameObject jiantou;
        
    //跳过
    static GameObject skipObj;

    //充许使用的GameObject,要求按钮是使用BoxCollider的
    public GameObject enableObj;

    /// <summary>
    /// 当前指导的目标按扭的名字
    /// </summary>
    private string targetName;
    /// <summary>
    /// 指导的Button列表
    /// </summary>
    public string[] btnNameList;
    /// <summary>
    /// 指导时的对话
    /// </summary>
    public string[] talkInfoList;

    /// <summary>
    /// 指导时方向箭头位置列表
    /// </summary>
    private ArrayList posList;

    /// <summary>
    /// 是否新玩家
    /// </summary>
    public static bool isNewPlayer = true;
    /// <summary>
    /// 记录正在进行的ID
    /// </summary>
    public static int currentId;
    /// <summary>
    /// 记录当前进行的步骤，以防断线或是中途退出
    /// </summary>
    public static int currentStep;
    /// <summary>
    /// 指导程序的步骤索引
    /// </summary>
    private static int guideIndex;
    /// <summary>
    /// 当前操作的指导按扭
    /// </summary>
    public static string GuideBtnName;
    /// <summary>
    /// 指导的全局单例
    /// </summary>
    public static GameObject guideObj;

    /// <summary>
    /// 当前操作的按扭
    /// </summary>
    public static GameObject targetBtn;

    /// <summary>
    /// 初始化程序，使用DontDestoryOnload(gameObject)
    /// 的方法是为了泡面UI的时候也能进行引导.
    /// </summary>
    void Awake()
    {
        // Publishes this instance as the static guideObj; every showGuide overload tests it to
        // decide whether the Guide prefab must be created, and sends its messages to it.
        guideObj = gameObject;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// 释放
    /// </summary>
    void OnDestory()
    {
        if (skipObj != null)
            Destroy(skipObj);
    }

    /// <summary>
    /// 显示指导信息
    /// </summary>
    public static void showGuide()
    {
        // New-player mode: ButtonClick will report each step to the server and save progress
        // locally.
        isNewPlayer = true;
        // Loads currentId and guideIndex from the saved "id=step" record, so the guide resumes at
        // the stored step instead of step 0.
        GetCurrentGuideInfo(isNewPlayer);
       
        // The prefab is created under the game UI only when no guide object is alive; the messages
        // below go to guideObj, which Awake of a newly created guide instance assigns.
        if (guideObj == null)
        {
            NGUITools.AddChild(GameUiHandler.instance.gameObject, ResManager.getRes("MUI/guide/Guide") as GameObject);
        }

        // Sends the saved currentId, so the int overload of GetGuideInfoArray builds that guide's
        // tables; that overload does not reset guideIndex, which keeps the resumed step.
        guideObj.SendMessage("GetGuideInfoArray", currentId);
        guideObj.SendMessage("nextGuide");
    }

    /// <summary>
    /// 引导id，用于弹引导开始提示
    /// </summary>
    /// <param name="guideId"></param>
    public static void showGuide(int guideId)
    {
        isNewPlayer = true;

        //显示引导开始提示，及跳过按钮
        if (guideId == 16)
        {
            //显示跳过按钮
            skipObj = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guide/skipGuide") as GameObject, 0, false);
            // Only guide 16 also opens a single-button message box with the skip hint and raises
            // it with isShowTop; guides 17 to 24 get just the skip button.
            MessageBox.ShowSingle(CharConfig.Instance.skipGuideInfo);
            MessageBox.isShowTop();
        }
        else if (guideId > 16 && guideId <= 24)
        {
            //显示跳过按钮
            skipObj = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guide/skipGuide") as GameObject, 0, false);
        }

        // The saved record is still read here, so guideId chooses the tables while the saved step
        // chooses where to start; e.g. a saved "16=2" with guideId 16 resumes at step 2.
        GetCurrentGuideInfo(isNewPlayer);

        if (guideObj == null)
        {
            NGUITools.AddChild(GameUiHandler.instance.gameObject, ResManager.getRes("MUI/guide/Guide") as GameObject);
        }

        guideObj.SendMessage("GetGuideInfoArray", guideId);
        guideObj.SendMessage("nextGuide");
    }

    /// <summary>
    /// 显示指导信息
    /// </summary>
    /// <param name="gname">指导用的按钮名</param>
    /// <param name="special">显示特定的引导 ,默认showAll</param>
    public static void showGuide(string[] gname, string[] gnamesTips, ArrayList list, int special = -1)
    {
        // Replay mode: ButtonClick neither reports nor saves steps, and guideEndHandler fires when
        // the last step is clicked.
        isNewPlayer = false;
        // With isNew false this only resets guideIndex to 0, so a replay always starts at its
        // first step.
        GetCurrentGuideInfo(isNewPlayer);
        if (guideObj == null)
        {
            NGUITools.AddChild(GameUiHandler.instance.gameObject, ResManager.getRes("MUI/guide/Guide") as GameObject);
        }

        // Packs the caller's tables in the order GetGuideInfoArray(object[]) reads them: button
        // names, talk lines, pointer positions.
        guideObj.SendMessage("GetGuideInfoArray", new object[] { gname, gnamesTips, list });
        guideObj.SendMessage("nextGuide");
    }

    /// <summary>
    /// 显示指导界面
    /// </summary>
    private void show(bool value)
    {
        // Showing turns the pointer on and enableObj off; hiding does the reverse, so enableObj is
        // active only while no step is being pointed at.
        if (jiantou != null)
            jiantou.SetActive(value);

        if (enableObj != null)
        {
            enableObj.SetActive(!value);
        }

        if (value == false)
        {
            // Hiding parks all four arrows at 9000 on each axis, far outside the view, rather than
            // deactivating them.
            Up.transform.localPosition = new Vector3(9000, 9000, 9000);
            Down.transform.localPosition = new Vector3(9000, 9000, 9000);
            Left.transform.localPosition = new Vector3(9000, 9000, 9000);
            Right.transform.localPosition = new Vector3(9000, 9000, 9000);
        }
        else
        {
            // Moves the whole guide object onto the target, so the arrow offsets set below are
            // relative to the target's position.
            transform.position = targetBtn.transform.position;
            BoxCollider collider = targetBtn.GetComponent<BoxCollider>();

            // A target without a BoxCollider cannot be measured, so the guide hides itself
            // instead; the nested show(false) already ran the panel-depth step, and the return
            // skips it here.
            if (collider == null)
            {
                show(false);
                return;
            }

            // Each arrow sits at the midpoint of one collider edge: with center (0,0) and size
            // (200,80), Up goes to (0,40), Down to (0,-40), Left to (-100,0) and Right to (100,0).
            Up.transform.localPosition = new Vector3(collider.center.x, collider.size.y / 2 + collider.center.y, 0);
            Down.transform.localPosition = new Vector3(collider.center.x, -collider.size.y / 2 + collider.center.y, 0);
            Left.transform.localPosition = new Vector3(-collider.size.x / 2 + collider.center.x, collider.center.y, 0);
            Right.transform.localPosition = new Vector3(collider.size.x / 2 + collider.center.x, collider.center.y, 0);

            // posList is indexed by the same guideIndex as btnNameList; NextOperate advances
            // guideIndex only after this call returns, so this reads the entry of the step being
            // shown.
            if (posList[guideIndex] != null)
                jiantou.transform.localPosition = (Vector3)posList[guideIndex];
            else
            {
                jiantou.transform.localPosition = new Vector3(collider.center.x, collider.center.y, 0);
            }

        }

        //调整GUI面板的深度。

        if (GuideBtnName != null && GuideBtnName.IndexOf("messageBox") != -1)
        {
            // When the current target path contains "messageBox", the live messageBox panel gets
            // depth 280 and starting render queue 2800; the "tipsUI" block below does the same for
            // tipsUI. GuideBtnName is set in showDetailGuide before show(true), so it names the
            // current step.
            GameObject obj = GameObject.Find("messageBox");

            if (obj != null)
            {
                obj.GetComponent<UIPanel>().depth = 280;
                obj.GetComponent<UIPanel>().startingRenderQueue = 2800;
            }
        }

        if (GuideBtnName != null && GuideBtnName.IndexOf("tipsUI") != -1)
        {
            GameObject obj = GameObject.Find("tipsUI");

            if (obj != null)
            {
                obj.GetComponent<UIPanel>().depth = 280;
                obj.GetComponent<UIPanel>().startingRenderQueue = 2800;
            }
        }
    }

    /// <summary>
    /// 进行下一步的指导操作
    /// </summary>
    public void nextGuide()
    {
        // Returns while no step table is loaded, for example before GetGuideInfoArray has run or
        // when the object[] overload received something other than a string[] as its first entry.
        if (!guideObj || btnNameList == null)
            return;

        //是否跳过了当前的步骤
        if(GuideInfo.stepInfo!=null && GuideInfo.stepInfo.skipStep.IndexOf(guideIndex) != -1)
        {
            // Steps listed in GuideInfo.stepInfo.skipStep are passed over by recursion, one per
            // call; e.g. with 3 and 4 listed and guideIndex 3, the guide goes straight to step 5.
            guideIndex += 1;
            nextGuide();
            return;
        }

        // Past the last step, the guide object and the skip button are destroyed and stepInfo is
        // cleared; Destroy takes effect later in the frame, but the next test fails, so nothing
        // more is scheduled.
        if (guideIndex >= btnNameList.Length)
        {
            if (gameObject != null)
                Destroy(gameObject);

            //删除跳过按钮
            if (skipObj != null)
                Destroy(skipObj);

            GuideInfo.stepInfo = null;
        }
        
        if (guideIndex < btnNameList.Length)
        {
            // Removes the previous step's talk panel; LoadTalkView creates a fresh one if the
            // coming step has a line.
            if (GuideTalkHandler.instance != null)
            {
                Destroy(GuideTalkHandler.instance.gameObject);
            }

            // The 0.2 second delay lets a newly opened UI appear before NextOperate searches for
            // the target.
            if (gameObject != null)
                Invoke("NextOperate", 0.2f);
        }
    }

    /// <summary>
    /// 进行下一步指导
    /// </summary>
    private void NextOperate()
    {

		// A step whose target is the talk panel itself needs that panel to exist before
		// showDetailGuide searches for it, so the talk view is loaded first; other steps load it
		// only after their target is found.
		if(btnNameList[guideIndex].IndexOf("guideTalkPanel/talkBg") != -1)
		{
        	LoadTalkView();
		}
        // Drops any other pending NextOperate calls so the same step is not shown twice.
        CancelInvoke("NextOperate");
        // Each step string is "path,sound", sometimes with further comma fields; only the part
        // before the first comma is searched for.
        bool bl = showDetailGuide(btnNameList[guideIndex].Split(',')[0]);

        // guideIndex moves past the step only when its target was found, so afterwards it points
        // at the next step, and ButtonClick relies on this to detect the last step. If the target
        // was not found, showDetailGuide has already gone back through nextGuide, so the same step
        // is retried every 0.2 seconds.
        if (bl)
            guideIndex += 1;
    }

    /// <summary>
    /// 加载对话界面
    /// </summary>
    private void LoadTalkView()
    {
        // A line is shown only when the table has entries, this step's entry is non-empty, and the
        // text differs from GuideTalkHandler.talkString, so the line already on screen is not
        // reopened.
        if (talkInfoList.Length > 0 && talkInfoList[guideIndex] != string.Empty && talkInfoList[guideIndex] != null && GuideTalkHandler.talkString != talkInfoList[guideIndex])
        {
            // Reuses the live talk panel, or instantiates guideTalkPanel under the game UI when
            // none exists.
            GameObject go = GuideTalkHandler.instance != null ? GuideTalkHandler.instance.gameObject : null;

            if (GuideTalkHandler.instance == null)
            {
                go = NGUITools.AddChild(GameUiHandler.instance.gameObject, ResManager.getRes("MUI/guide/guideTalkPanel") as GameObject);
            }

            // boxEnable is true only when the step's target is the talk background itself, which
            // the player then clicks to continue; for steps pointing elsewhere it is false.
            if (btnNameList[guideIndex].Split(',')[0] == "guideTalkPanel/talkBg")
            {
                GuideTalkHandler.boxEnable = true;
            }
            else
            {
                GuideTalkHandler.boxEnable = false;
            }

            go.GetComponent<GuideTalkHandler>().ShowTalk(true, string.Empty, talkInfoList[guideIndex], "1");
        }
    }

    /// <summary>
    /// 显示某一个按扭进行指导，这里需要注意的是，一旦调用这个方法进行指导
    /// 则会停止原来的计时器，需要点击target按扭触发下一次指导，所以这个方法
    /// 容易触发程序死掉，需要谨慎使用。
    /// </summary>
    /// <param name="gname">按扭的名称</param>
    /// <returns>是否找到按扭进行指导</returns>
    public bool showDetailGuide(string gname)
    {
        bool ret = false;
        // GameObject.Find takes the slash-separated hierarchy path from the step string and
        // returns only active objects.
        targetBtn = GameObject.Find(gname);
        // Kept so Update can look the target up again after it is destroyed or rebuilt.
        targetName = gname;

        if (targetBtn == null)
        {
            // With no target, the arrows are hidden and nextGuide schedules another attempt in 0.2
            // seconds; returning false keeps guideIndex on this step, so this repeats until the
            // object appears.
            show(false);
            nextGuide();
            return ret;
        }

        if(btnNameList[guideIndex].IndexOf("guideTalkPanel/talkBg") == -1)
		{
        	LoadTalkView();
		}

        // The second comma field names a sound under "guide/", with "0" meaning silent; e.g.
        // "guideTalkPanel/talkBg,gs1" plays "guide/gs1".
        if (btnNameList[guideIndex].Split(',')[1] != "0")
        {
            SoundManager.play("guide/" + btnNameList[guideIndex].Split(',')[1]);
        }

        //关卡选择
        if (gname.IndexOf("selectLevel/leftPanel/scrollview/Grid/goo") != -1)
        {
            // A targeted level-select grid item has its UIDragScrollView turned off, so pressing
            // it does not drag the list.
            targetBtn.GetComponent<UIDragScrollView>().enabled = false;
        }

        // Set before show(true) so the panel-depth step in show sees the current target's path.
        GuideBtnName = gname;
        // Cancels any pending Invoke of nextGuide on this object.
        CancelInvoke("nextGuide");
        
        show(true);

        // Hides the guide mask while a target is pointed at; ButtonClick shows it again between
        // steps.
        GuideMaskPanel.instance.Show(false);

        ret = true;
        return ret;
    }

    /// <summary>
    /// 显示进行的操作
    /// </summary>
    /// <param name="button">按扭控件</param>
    public void ButtonClick(GameObject button)
    {
        // Clicks on anything other than the current target, or after the guide object is gone, are
        // ignored.
        if (guideObj == null || button != targetBtn)
            return;

        show(false);

        GuideMaskPanel.instance.Show(true);

        if (GuideTalkHandler.instance != null)
        {
            Destroy(GuideTalkHandler.instance.gameObject);
        }

        if (isNewPlayer)
        {
            // Reports progress as request "175" with currentId and guideIndex as strings;
            // guideIndex already points past the clicked step, so clicking step 0 sends "1".
            Common.netRequest("175", null, false, new string[] { currentId + string.Empty, guideIndex + string.Empty });
        }

        print("guideStep===================" + guideIndex);

        if (isNewPlayer)
        {
            // StepAction receives the same id and the index after the clicked step.
            GuideLogic.StepAction(currentId, guideIndex);

            //如果指导按扭是最后一个按扭时
            if (guideIndex >= btnNameList.Length)
            {
                // The clicked step was the last one; e.g. in guide 1, which has two steps,
                // guideIndex is 2 once step 1 is shown. Progress then moves to step 0 of the next
                // id and is saved below as "2=0".
                guideIndex = 0;
                currentId += 1;

                if (gameObject != null)
                {
                    GuideInfo.stepInfo = null;
                    Destroy(gameObject);

                    //删除跳过按钮
                    if (skipObj != null)
                        Destroy(skipObj);
                }

                // Hides the mask, which was shown above, because no further step will hide it.
                GuideMaskPanel.instance.Show(false);
            }
            else
            {
                // More steps remain, so the step loop continues.
                nextGuide();
            }

            // currentStep mirrors guideIndex after either branch, so the saved record names the
            // step to resume at.
            currentStep = guideIndex;
            print("guideStep" + guideIndex);

            SaveCurrentGuideInfo();
        }
        else //重玩的
        {
            //如果指导按扭是最后一个按扭时
            if (guideIndex >= btnNameList.Length)
            {
                // Replay end: the mask is hidden, the index is reset, guideEndHandler listeners
                // are notified, and the guide and skip button are removed; nothing is reported or
                // saved.
                GuideMaskPanel.instance.Show(false);

                guideIndex = 0;

                if (guideEndHandler != null) guideEndHandler();

                if (gameObject != null)
                {
                    Destroy(gameObject);
                }

                //删除跳过按钮
                if (skipObj != null)
                    Destroy(skipObj);
            }
            else
            {
                // More steps remain in the replay, so the step loop continues.
                nextGuide();
            }

        }
    }
    void Update()
    {
        if (Time.frameCount % 20 == 0)
            return;

        //照成指导到新手引导->进阶的时候，指导无法自动寻址，这里重新寻址
        if (targetName != null && targetName != string.Empty)
        {
            // A destroyed target compares equal to null in Unity, so it is looked up again by the
            // saved path.
            if (targetBtn == null)
            {
                targetBtn = GameObject.Find(targetName);
            }
            if (targetBtn != null)
            {
                // Keeps the guide object on the target's world position and the mask hidden while
                // a target exists, so the arrows follow a UI that moves or is rebuilt.
                transform.position = targetBtn.transform.position;

                if (GuideMaskPanel.instance != null)
                {
                    GuideMaskPanel.instance.Show(false);
                }
            }
        }
    }

    /// <summary>
    /// 设置指导信息
    /// </summary>
    /// <param name="infos">包含有按扭名与指导信息</param>
    private void GetGuideInfoArray(object[] infos)
    {
        // Replay tables always start at step 0; the elements are cast with as, so an element of
        // the wrong type leaves that table null.
        guideIndex = 0;
        btnNameList = infos[0] as string[];
        talkInfoList = infos[1] as string[];

        posList = infos[2] as ArrayList;

        show(false);
    }

    /// <summary>
    /// 获取指定指导的按扭名称
    /// </summary>
    /// <param name="guideId">指导ID</param>
    private void GetGuideInfoArray(int guideId)
    {
        // Hides the arrows before the new tables are loaded.
        show(false);

        // Each branch builds parallel tables indexed by guideIndex: btnNameList holds "path,sound"
        // strings, talkInfoList holds each step's line (empty for none), and posList gives the
        // pointer position, or null for the collider center; posList may be longer than the other
        // two.
        if (guideId == 1)
        {
            talkInfoList = new string[] { CharConfig.Instance.strGuide1, string.Empty };
            //添加指导按扭
            btnNameList = new string[] { "guideTalkPanel/talkBg,gs1", "getHeroInfo/viewbg,0" };

            // Guide 1 step 0 points at the talk background with sound gs1, the line strGuide1 and
            // the pointer at the origin; step 1 points at getHeroInfo/viewbg, is silent, and puts
            // the pointer at (248.1, 65.6).
            posList = new ArrayList() { new Vector3(0, 0, 0), new Vector3(248.1f, 65.6f, 0) };
        }
        else if (guideId == 2)
        {
            talkInfoList = new string[] { CharConfig.Instance.strGuide201, CharConfig.Instance.strGuide202, string.Empty, string.Empty, string.Empty, CharConfig.Instance.strGuide203, string.Empty, 
            string.Empty, string.Empty, CharConfig.Instance.strGuide204 , CharConfig.Instance.strGuide205, string.Empty};

            // Guide 2 alternates talk-panel steps with pub buttons, and after each pub button it
            // points at the hero view and then the skip sprite.
            btnNameList = new string[] { "guideTalkPanel/talkBg,gs5", "guideTalkPanel/talkBg,0", "pubPanel/normalBtn,0",
            "getHeroInfo/viewbg,0", "pubPanel/skipSprite,0"  , "guideTalkPanel/talkBg,gs2" , "pubPanel/middlelBtn,0" ,
            "getHeroInfo/viewbg,0", "pubPanel/skipSprite,0" , "guideTalkPanel/talkBg,gs3"  ,  "guideTalkPanel/talkBg,gs4" ,
            "mainUi/returnBtn,0" };

            posList = new ArrayList() { new Vector3(-290.69f, 291.9f, 0), null, null,
            new Vector3(248.1f, 65.6f, 0), 
            null , null , null , new Vector3(248.1f, 65.6f, 0), null,null,null,null};
        }
        else if (guideId == 3)
        {
            talkInfoList = new string[] {CharConfig.Instance.strGuide301, CharConfig.Instance.strGuide302 , string.Empty, string.Empty, 
            CharConfig.Instance.strGuide303, string.Empty, string.Empty, string.Empty, string.Empty};

            // The goo0 grid item is a level-select target, so showDetailGuide disables its drag
            // scrolling while it is pointed at.
            btnNameList = new string[] { "guideTalkPanel/talkBg,gs6", "guideTalkPanel/talkBg,0", "selectLevel/leftPanel/scrollview/Grid/goo0,0",
            "selectLevel/rightPanel/bottom/enterfight,0", "guideTalkPanel/talkBg,gs7",
            "DeployPanel/tableView/heroTable/item0,0", "DeployPanel/tableView/heroTable/item1,0", "DeployPanel/tableView/heroTable/item2,0", "DeployPanel/enterBattleBtn,0"};

            posList = new ArrayList() { new Vector3(224.03f, 421.3f, 0), null, null, null, null, null, null, null, null, null };
        }
        else if (guideId == 4)
        {
            talkInfoList = new string[] { CharConfig.Instance.strGuide401, CharConfig.Instance.strGuide402, CharConfig.Instance.strGuide403, CharConfig.Instance.strGuide404 ,
            string.Empty, string.Empty};
            btnNameList = new string[] { "guideTalkPanel/talkBg,0", "heroListPanel/heroList/Table/heroItem18,0", 
            "herosPanel/equipPanel/equipTable/0equipItem,0", "guideTalkPanel/talkBg,0",
            "composePanel/putOnBtn,0", "mainUi/returnBtn,0"
            };
            posList = new ArrayList() { new Vector3(-51.18f, 314.3f, 0), null, null, null, null, null, null, null, null };
        }
        else if (guideId == 5)
        {
            talkInfoList = new string[] { CharConfig.Instance.strGuide501, CharConfig.Instance.strGuide502,
                    string.Empty, string.Empty, string.Empty};

            btnNameList = new string[] {"guideTalkPanel/talkBg,0", "guideTalkPanel/talkBg,0", "selectLevel/leftPanel/scrollview/Grid/goo1,0", "selectLevel/rightPanel/bottom/enterfight,0",
                                         "DeployPanel/enterBattleBtn,0"  };
            posList = new ArrayList() { new Vector3(224.03f, 421.3f, 0), null, null, null, null };
        }
        else if (guideId == 6)
        {
            talkInfoList = new string[] { CharConfig.Instance.strGuide601, CharConfig.Instance.strGuide602,string.Empty, 
                	CharConfig.Instance.strGuide603, string.Empty, CharConfig.Instance.strGuide604 , string.Empty , 
                	CharConfig.Instance.strGuide605 , CharConfig.Instance.strGuide606 , string.Empty , string.Empty , 
                	string.Empty , string.Empty , string.Empty , string.Empty , string.Empty , string.Empty , 
                	string.Empty , string.Empty , string.Empty , string.Empty , string.Empty , string.Empty };
            btnNameList = new string[] { "guideTalkPanel/talkBg,0", "guideTalkPanel/talkBg,0",
                                         "kaerPanel/2fillInBtn,0", "guideTalkPanel/talkBg,0", "kaerPanel/3equipBtn,0",
                    					"guideTalkPanel/talkBg,0", "kaerPanel/4skillBtn,0", 
			                              "guideTalkPanel/talkBg,0", "guideTalkPanel/talkBg,gs10", "kaerPanel/2fillInBtn,0" , 
			                              "kaerElementView/elementGrid/0element,0","kaerElementReplacePanel/rightScrollView/Grid/0item,0" , 
						                  "kaerElementReplacePanel/putOnBtn,0", "kaerElementReplacePanel/BG,0" , 
			
						                  "kaerElementView/elementGrid/1element,0","kaerElementReplacePanel/rightScrollView/Grid/1item,0" , 
						                  "kaerElementReplacePanel/putOnBtn,0", "kaerElementReplacePanel/BG,0" , 
						
						                  "kaerElementView/elementGrid/2element,0", "kaerElementReplacePanel/rightScrollView/Grid/2item,0" , 
						                  "kaerElementReplacePanel/putOnBtn,0", "kaerElementReplacePanel/BG,0" ,
			
						                  "mainUi/returnBtn,0"};

            posList = new ArrayList() { new Vector3(-41.13f, 162f, 0), null, null, null, null, null, null, null, null, null, null, null, null, 
            new Vector3(484, 352, 0), null, null, null, 
            new Vector3(484, 352, 0), null, null, null,
            new Vector3(484, 352, 0), 
            null};
        }
        else if (guideId == 7)
        {
            talkInfoList = new string[] { CharConfig.Instance.strGuide701, string.Empty,string.Empty, string.Empty};

            btnNameList = new string[] { "guideTalkPanel/talkBg,0", "selectLevel/leftPanel/scrollview/Grid/goo2,0", "selectLevel/rightPanel/bottom/enterfight,0",
                                         "DeployPanel/enterBattleBtn,0"  };

            posList = new ArrayList() { new Vector3(224.03f, 421.3f, 0), null, null, null };
        }
        else if (guideId == 8)
        {
            talkInfoList = new string[] { CharConfig.Instance.strGuide801, string.Empty, CharConfig.Instance.strGuide802, string.Empty , string.Empty , string.Empty , CharConfig.Instance.strGuide803 , string.Empty  };
            btnNameList = new string[] { "guideTalkPanel/talkBg,0", "heroListPanel/heroList/Table/heroItem18,0",
                                         "guideTalkPanel/talkBg,gs11",
                                         "herosPanel/equipPanel/UpBtn,0",
                    					 "herosPanel/equipPanel/UpBtn,0",
                    					 "UpEquipLevelSuccessPanel/BG,0",
                    					 "guideTalkPanel/talkBg,0",
                    					 "mainUi/returnBtn,0"
			                              };
            posList = new ArrayList() { new Vector3(-51.18f, 314.3f, 0), null, null, null, null, null, null, null, null, null };
        }
        else if (guideId == 9)
        {
            talkInfoList = new string[] { CharConfig.Instance.strGuide901, string.Empty, string.Empty, string.Empty };
            btnNameList = new string[] { "guideTalkPanel/talkBg,0", "selectLevel/leftPanel/scrollview/Grid/goo3,0", 
            							 "selectLevel/rightPanel/bottom/enterfight,0", "DeployPanel/enterBattleBtn,0"};
            posList = new ArrayList() { new Vector3(224.03f, 421.3f, 0), null, null, null };
        }
        else if (guideId == 10)
        {
            talkInfoList = new string[] { string.Empty, string.Empty, CharConfig.Instance.strGuide1001  , 
            string.Empty , string.Empty};
            // Unlike the other entries here, the first and third step strings carry a third comma
            // field; only the path and the sound field are read.
            btnNameList = new string[] { "townUI/rightbuttomwidget/GameObject/btns/fun_16,0,16", 
            "task/btns/achieve,0", "task/panel/ScrollView/Grid/0item/btns/btn,0,0", "tipsUI/btnok,0" , 
            "mainUi/returnBtn,0"};
            posList = new ArrayList() { null, null, null, null, null };
        }
        else if (guideId == 11)
        {
            talkInfoList = new string[] { CharConfig.Instance.strGuide1101, string.Empty, string.Empty };
            btnNameList = new string[] { "guideTalkPanel/talkBg,0", "heroListPanel/heroList/Table/heroItem34,0",  
            "getHeroInfo/viewbg,0"};
            posList = new ArrayList() { new Vector3(-51.18f, 314.3f, 0), null, new Vector3(248.1f, 65.6f, 0), null, null, null, null, null, null, null };
        }
        else if (guideId == 12)
        {
            talkInfoList = new string[] { string.Empty, string.Empty,
            string.Empty , string.Empty , string.Empty};
            btnNameList = new string[] { "townUI/rightbuttomwidget/GameObject/btns/fun_16,0", 
            "task/btns/achieve,0", "task/panel/ScrollView/Grid/0item/btns/btn,0", "tipsUI/btnok,0" , "mainUi/returnBtn,0"};
            posList = new ArrayList() { null, null, null, null, null, null };
        }
        else if (guideId == 13)
        {
            talkInfoList = new string[] { CharConfig.Instance.strGuide1301, string.Empty , string.Empty , 
                    string.Empty , string.Empty};

            btnNameList = new string[] { "guideTalkPanel/talkBg,0", "selectLevel/leftPanel/scrollview/Grid/goo4,0", 
            "selectLevel/rightPanel/bottom/enterfight,0","DeployPanel/tableView/heroTable/item3,0",
            "DeployPanel/enterBattleBtn,0"  };

            posList = new ArrayList() { new Vector3(224.03f, 421.3f, 0), null, null, null, null };
        }
        else if (guideId == 14)
        {
            talkInfoList = new string[] {  CharConfig.Instance.strGuide1401 , string.Empty , CharConfig.Instance.strGuide1402,
            string.Empty , string.Empty , string.Empty , string.Empty , string.Empty , string.Empty , string.Empty ,
            string.Empty , string.Empty , string.Empty , CharConfig.Instance.strGuide1403 , string.Empty , string.Empty,
            string.Empty , string.Empty , string.Empty};


            btnNameList = new string[]{"guideTalkPanel/talkBg,0", "heroListPanel/heroList/Table/heroItem34,0",
            						   "guideTalkPanel/talkBg,gs17", 
			                           "herosPanel/upLevelBtn,0", "upLevelPanel/Grid/0item/useBtn,0","upLevelPanel/Grid/0item/useBtn,0",
			                          "upLevelPanel/BG,0", "herosPanel/2tabBtnSkill,0" , "skillPanel/skillGird/0skillItem/upSkillLevelBtn,0",
			                          "skillPanel/skillGird/0skillItem/upSkillLevelBtn,0", "skillPanel/skillGird/0skillItem/upSkillLevelBtn,0", 
			                          "skillPanel/skillGird/0skillItem/upSkillLevelBtn,0", "skillPanel/skillGird/0skillItem/upSkillLevelBtn,0", 
			                          "guideTalkPanel/talkBg,0" ,"mainUi/coin/addCoinBtn,0" , "messageBox/btnok,0","messageBox/btncancle,0" , 
			                          "skillPanel/skillGird/0skillItem/upSkillLevelBtn,0"	 , "mainUi/returnBtn,0"};
            // Only step 0 sets a pointer position; every later step points at its collider center.
            posList = new ArrayList() { new Vector3(-51.18f, 314.3f, 0), null, null, null, null, null, null, null, null, null,
            null, null, null, null, null, null, null, null, null, null };
        }
        else if (guideId == 15)
        {
            talkInfoList = new string[] { string.Empty, string.Empty , string.Empty , string.Empty };
            btnNameList = new string[] { "townUI/rightbuttomwidget/GameObject/btns/fun_16,gs14", 
            "task/panel/ScrollView/Grid/0item/btns/btn,0", "tipsUI/btnok,0" , 
            		"mainUi/returnBtn,0"};
            posList = new ArrayList() { null, null, null, null, null, null, null, null, null, null, null };
        }
        else if (guideId == 16)
        {
            talkInfoList = new string[] { CharConfig.Instance.strGuide1601, string.Empty, string.Empty , string.Empty  };

            btnNameList = new string[] { "guideTalkPanel/talkBg,0", "selectLevel/leftPanel/scrollview/Grid/goo5,0", 
            "selectLevel/rightPanel/bottom/enterfight,0",
            "DeployPanel/enterBattleBtn,0"  };

            posList = new ArrayList() { new Vector3(224.03f, 421.3f, 0), null, null, null, null, null, null, null };
        }
        else if (guideId == 17)
        {
            talkInfoList = new string[] {  string.Empty, string.Empty , string.Empty , string.Empty , string.Empty , 
            CharConfig.Instance.strGuide1701, string.Empty};

            btnNameList = new string[]{"townUI/rightbuttomwidget/GameObject/btns/fun_12,0", "Table/163,0", "bag/rightPanel/bg/usebtn,0",
            "bagBulkUse/rightPanel/usebtn,0" , "tipsUI/btnok,0" ,"guideTalkPanel/talkBg,gs12" , "mainUi/returnBtn,0"};
            posList = new ArrayList() { null, null, null, null, null, null, null };
        }
        else if (guideId == 18)
        {
            talkInfoList = new string[] { CharConfig.Instance.strGuide1801, string.Empty, string.Empty , string.Empty  };

            btnNameList = new string[] { "guideTalkPanel/talkBg,0", "selectLevel/leftPanel/scrollview/Grid/goo7,0", 
            "selectLevel/rightPanel/bottom/enterfight,0",
            		"DeployPanel/enterBattleBtn,0"  };

            posList = new ArrayList() { new Vector3(224.03f, 421.3f, 0), null, null, null, null, null, null };
        }
        else if (guideId == 19)
        {
            talkInfoList = new string[] { CharConfig.Instance.strGuide1901, string.Empty, string.Empty , 
            CharConfig.Instance.strGuide1902, string.Empty, string.Empty
                    };

            btnNameList = new string[] { "guideTalkPanel/talkBg,0", "heroListPanel/heroList/Table/heroItem18,0",
                                         "herosPanel/upStarBtn,0", "guideTalkPanel/talkBg,gs16", "UpStarSuccessPanel/BG,0",
                    "mainUi/returnBtn,0"
			                              };
            posList = new ArrayList() { new Vector3(-51.18f, 314.3f, 0), null, null, null, null, null };
        }
        else if (guideId == 20)
        {
            talkInfoList = new string[] {CharConfig.Instance.strGuide2001, string.Empty, string.Empty , string.Empty  };

            btnNameList = new string[] { "guideTalkPanel/talkBg,0", "selectLevel/leftPanel/scrollview/Grid/goo0,0", 
            "selectLevel/rightPanel/bottom/enterfight,0",
            "DeployPanel/enterBattleBtn,0"  };

            posList = new ArrayList() { new Vector3(224.03f, 421.3f, 0), null, null, null, null, null, null };
        }
        else if (guideId == 21)
        {
            talkInfoList = new string[] { CharConfig.Instance.strGuide2101, string.Empty , CharConfig.Instance.strGuide2102,
                    string.Empty};

            btnNameList = new string[] { "guideTalkPanel/talkBg,0", "heroListPanel/heroList/Table/heroItem15,0",
            							"guideTalkPanel/talkBg,gs13", "getHeroInfo/viewbg,0"};

            posList = new ArrayList() { new Vector3(-51.18f, 314.3f, 0), null, null, 
            new Vector3(248.1f, 65.6f, 0) };
        }
        else if (guideId == 24)
        {
            talkInfoList = new string[] { CharConfig.Instance.strGuide1301 , string.Empty };
            btnNameList = new string[] { "guideTalkPanel/talkBg,0",
            "enterFightPanel/Scroll View/Table/0enterFightItem,0"};
            posList = new ArrayList() { new Vector3(-51.18f, 186.8f, 0), null, null };
        }

        // An id without a branch (for example 22 or 23) leaves the tables as they were; if that
        // leaves no steps, the guide object and skip button are removed.
        if (btnNameList == null || btnNameList.Length == 0)
        {
            //切换页面后，删除提示信息
            Destroy(gameObject);

            //删除跳过按钮
            if (skipObj != null) Destroy(skipObj);
        }

    }

    /// <summary>
    /// 获取当前正在进行的引导ID与步骤并重设引导的ID
    /// </summary>
    public static void GetCurrentGuideInfo(bool isNew)
    {
        if (isNew == true)
        {
            // The record key is "guideIdStr" plus the user id, the same key SaveCurrentGuideInfo
            // writes.
            string guideId = PlayerPrefs.GetString("guideIdStr" + GlobalDataManager.player.userId);

            // With no saved record, currentId, currentStep and guideIndex keep their current
            // values.
            if (guideId != string.Empty)
            {
                string[] guideStr = guideId.Split(new string[] { "=" }, System.StringSplitOptions.None);

                if (guideStr.Length > 0)
                {
                    // The record has the form "id=step"; e.g. "3=5" gives currentId 3, currentStep
                    // 5 and guideIndex 5.
                    currentId = int.Parse(guideStr[0]);
                    currentStep = int.Parse(guideStr[1]);
                    guideIndex = currentStep;
                }
            }
        }
        else
        {
            // Replays always restart at step 0.
            guideIndex = 0;
        }
    }

    /// <summary>
    /// 记录当前所进行的ID与步骤
    /// </summary>
    private void SaveCurrentGuideInfo()
    {
        if (isNewPlayer)
        {
            // Keyed by user id, so each account on the device keeps its own progress.
            PlayerPrefs.SetString("guideIdStr" + GlobalDataManager.player.userId, currentId + "=" + currentStep);

            print("saveStep -=======" + currentId + "=" + currentStep);
        }
    }

    /// <summary>
    /// 进入主界面出始化当前的ID为0
    /// </summary>	
    public static void clean()
    {
        // Resets progress to id 0, step 0 and switches to replay mode, so a later ButtonClick
        // neither reports nor saves until a new-player showGuide sets isNewPlayer again.
        currentId = 0;
        currentStep = 0;
        isNewPlayer = false;
        guideIndex = 0;
        GuideBtnName = string.Empty;
    }
}
