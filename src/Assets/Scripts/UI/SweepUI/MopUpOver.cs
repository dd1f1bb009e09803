/*
 * Shows sweep results and lets the player sweep again, either once or up to ten times. A click
 * sets GlobalDataManager.IsSingleRush, then SendMopUp checks stamina and sweep tickets and sends
 * protocol 9 or 10 for GlobalDataManager.LevelId. MopUp_handler stores the reply in
 * GlobalDataManager and calls OnStart, which rebuilds one EachMopUpOverRerawds row per sweep from
 * that shared state. After a multi-sweep, the buttons and dragging stay disabled while
 * MoveScrollView springs the list through each row, then both are restored. levelRemainNum, capped
 * at 10, sets the ten-sweep count and disables both buttons at zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using I10NLibrary.Extensions;

public class MopUpOver : ExtendedMonoBehaviour
{
    /// <summary>
    /// Spring strength passed to SpringPanel.Begin for each row step.
    /// </summary>
    public float strength = 3;
    /// <summary>
    /// Seconds between row steps; timeScale1 is the wait before the first step.
    /// </summary>
    public float timeScale = 2;
    public float timeScale1;
    public UIGrid grid;
    public GameObject rewardItem;
    public GameObject titleGo;

    public GameObject backGo;
    public GameObject singleGo;
    public GameObject tenGo;

    public UILabel tenLbl;
    public UILabel oneLbl;

    /// <summary>
    /// Number of result rows OnStart builds, and the number of steps MoveScrollView takes.
    /// </summary>
    int count = 10;
    List<GameObject> gos = new List<GameObject>();
    private UIScrollView scrollView;
    float height;
    GameObject titleObj;

    /// <summary>
    /// Set in Awake to the latest instance; OnStart returns early when it is null.
    /// </summary>
    public static MopUpOver Instance;
    /// <summary>
    /// MoveScrollView checks this each step, so ResetScrollView can end the scroll animation.
    /// </summary>
    private bool stop;
    private int teamLevel;

    private int levelRemainNum;

    void Awake()
    {
        Instance = this;
    }
    #region 点击加倍数据刷新

    void Start()
    {
        backGo.GetComponentInChildren<UILabel>().text = CharConfig.Instance.lbName_return;
        singleGo.GetComponentInChildren<UILabel>().text = CharConfig.Instance.lbName_slstr6;
        // Caps the shown count at 10 and treats -1 as 10: 7 stays 7, while 15 and -1 both give 10.
        levelRemainNum = (SelectLevel.perLevelRemainNum > 10 || SelectLevel.perLevelRemainNum == -1 )? 10 : SelectLevel.perLevelRemainNum;
        tenLbl.text = string.Format(CharConfig.Instance.lbName_swapNTime, levelRemainNum);
        // Rows are placed by hand at multiples of cellHeight rather than by the grid.
        height = grid.cellHeight;
        scrollView = grid.transform.parent.GetComponent<UIScrollView>();
        OnStart();
    }

    void OnStart()
    {
        if (Instance == null)
            return;
        if (!GlobalDataManager.IsSingleRush)
        {
            SetBtnEnabled(false);
            scrollView.enabled = false;

        }
        gos.Clear();
        // Removes the previous rows and title before the new ones are built.
        Common.ClearChildren(grid.gameObject);
        if (GlobalDataManager.IsSingleRush)
        {
            if (GlobalDataManager.SingleRushThing == null || GlobalDataManager.SingleRushThing.Count == 0)
            { return; }
            count = 1;
        }
        else
        {
            if (GlobalDataManager.RushThingList == null || GlobalDataManager.RushThingList.Count == 0)
            { return; }
            count = GlobalDataManager.RushThingList.Count;
            if (levelRemainNum <= 0)
            {
                singleGo.GetComponent<UIButton>().isEnabled = false;
                tenGo.GetComponent<UIButton>().isEnabled = false;
                // Grey marks the labels of both disabled buttons.
                oneLbl.color = new Color(0.470588249f, 0.470588249f, 0.470588249f);
                tenLbl.color = new Color(0.470588249f, 0.470588249f, 0.470588249f);
            }
        }


        for (int i = 0; i < count; i++)
        {
            var temp = GameObject.Instantiate(rewardItem) as GameObject;
            var item = temp.GetComponent<EachMopUpOverRerawds>();
            if (GlobalDataManager.IsSingleRush)
            {
                item.SetInfo(null, string.Format(_("第{0}次扫荡"), i + 1));
            }
            else
            {
                item.SetInfo(GlobalDataManager.RushThingList[i], string.Format(_("第{0}次扫荡"), i + 1));
            }
            Common.AddChild(grid.gameObject, temp, false);
            gos.Add(temp);
        }
        RepositionGrid();
        titleObj = GameObject.Instantiate(titleGo) as GameObject;
        Common.AddChild(grid.gameObject, titleObj, false);
        // The title sits one row below the last: with count 3 and height 100 it goes to y -300.
        titleObj.transform.localPosition = new Vector3(0, -height * count, 0);
        //最后的状态是震动
        if (!GlobalDataManager.IsSingleRush)
            StartCoroutine(MoveScrollView());
        else
        {
            //按钮置为可用 
            SetBtnEnabled(true);
        }
    }
    void RepositionGrid()
    {
        for (int i = 0; i < gos.Count; i++)
        {
            gos[i].transform.localPosition = new Vector3(0, -height * i, 0);
        }
    }
    IEnumerator MoveScrollView()
    {
        stop = false;
        var scrollViewGo = grid.transform.parent.gameObject.gameObject;
        yield return new WaitForSeconds(timeScale1);
        // Each step springs the panel up by one row height so that row i ends at the top; with
        // count 3 it visits 0, cellHeight and 2×cellHeight, waiting timeScale between steps but
        // not after the last.
        for (int i = 0; i < count; i++)
        {
            if (stop)
                break;
            Vector3 targetPos = new Vector3(0, grid.cellHeight * i, 0);
            SpringPanel.Begin(scrollViewGo, targetPos, strength);
            if (i != count - 1)
                yield return new WaitForSeconds(timeScale);
        }
        yield return new WaitForSeconds(1);
        //设置回纠正
        scrollView.enabled = true;
        SetBtnEnabled(true);
    }
    #endregion

    #region UI按钮点击
    public void OnCloseClick()
    {
        SoundManager.clickSound();
        GameUiHandler.instance.RemoveToGameUi(gameObject, 0f);
    }

    public void OnSingleClick()
    {
        SoundManager.clickSound();
        // A perLevelTotalNum of 0 means unlimited sweeps, so the zero-remaining check applies only
        // to limited levels.
        if (levelRemainNum == 0 && SelectLevel.perLevelTotalNum != 0)
        {
            MessageBox.ShowSingle(_("次数不足"));
            return;
        }
        ResetScrollView();
        // Set before the request because MopUp_handler and OnStart read it to choose the single or
        // multi layout.
        GlobalDataManager.IsSingleRush = true;
        SendMopUp("9");
    }

    void Update()
    {
        //打开引导时销毁自己
        if (GuideHandler.guideObj)
        {
            Destroy(gameObject);
        }
    }

    public void OnTenClick()
    {
        SoundManager.clickSound();
        if (levelRemainNum == 0 && SelectLevel.perLevelTotalNum != 0)
        {
            MessageBox.ShowSingle(_("次数不足"));
            return;
        }
        ResetScrollView();
        GlobalDataManager.IsSingleRush = false;
        SendMopUp("10");
    }
    /// <summary>
    /// 将scrollview重置
    /// </summary>
    void ResetScrollView()
    {
        // The flag ends the running MoveScrollView loop at its next step; the panel offset and any
        // SpringPanel are then cleared so the new results start from the top.
        stop = true;
        StopCoroutine("MoveScrollView");
        scrollView.ResetPosition();
        scrollView.transform.localPosition = Vector3.zero;
        scrollView.GetComponent<UIPanel>().clipOffset = Vector3.zero;

        var sp = scrollView.GetComponent<SpringPanel>();
        if (sp != null)
        {
            sp.target = Vector3.zero;
            sp.enabled = false;
            Destroy(sp);
        }
    }
    #endregion
    void SendMopUp(string protocolId)
    {
        //拥有的扫荡卷，不存在则为 0
        VoThings thing = DataLogic.thingList.Find(a => a.thingId.Equals("173"));
        int remain = 0;
        if (thing != null)
        {
            remain = int.Parse(thing.num);
        }
        // powerConsumeNeed is the stamina for one sweep; each branch below multiplies it by the
        // sweep count.
        DictCheckPoint point = DictManager.getDataById<DictCheckPoint>(GlobalDataManager.LevelId.ToString());

        //protocolid 9 扫荡1次  消耗体力
        if (protocolId == "9")
        {
            if (int.Parse(GlobalDataManager.player.physical) < point.powerConsumeNeed)
            {
                MessageBox.ShowSingle(_("体力不足"));
                return;
            }
            MopUpGoodsNotEnoughProcess(remain, 1, protocolId);
        }
        //protocolid 10 扫荡10次
        //无限刷副本时最大刷新次数为10，否则根据剩余刷新次数决定
        else if (protocolId == "10")
        {
            if (SelectLevel.perLevelTotalNum == 0)
            {
                //体力是否足够
                if (int.Parse(GlobalDataManager.player.physical) < point.powerConsumeNeed * 10)
                {
                    MessageBox.ShowSingle(_("体力不足"));
                    return;
                }
                MopUpGoodsNotEnoughProcess(remain, 10, protocolId);
            }
            else
            {
                // On a limited level the count is the remaining sweeps capped at 10: with 4 left
                // and 6 stamina per sweep, the check needs 24 stamina and 4 tickets.
                int num = SelectLevel.perLevelRemainNum > 10 ? 10 : SelectLevel.perLevelRemainNum;
                if (int.Parse(GlobalDataManager.player.physical) < point.powerConsumeNeed * num)
                {
                    MessageBox.ShowSingle(_("体力不足"));
                    return;
                }
                MopUpGoodsNotEnoughProcess(remain, num, protocolId);
            }
        }
    }
    //扫荡时物品，不足时发送协议
    void MopUpGoodsNotEnoughProcess(int remain, int needNum, string protocolId)
    {
        if (remain < needNum)
        {
            // The prompt shows the ticket shortfall as diamonds: 10 needed with 3 held asks for 7.
            // The request carries only the level id, the same as when there are enough tickets.
            int diaNum = needNum - remain;
            MessageBox.Show(() =>
            {
                Common.netRequest(protocolId, MopUp_handler, false, new string[] { GlobalDataManager.LevelId + "" });
            }, string.Format(_("扫荡券不足\n\n确定花费{0}钻石继续扫荡"), diaNum), "");
        }
        else
        {
            Common.netRequest(protocolId, MopUp_handler, false, new string[] { GlobalDataManager.LevelId + "" });
        }
    }
    void MopUp_handler(Y4.ReponseBody data)
    {
        //扫荡请求有时会返回条件不足
        if (data.flag == 0)
        { return; }
        // The remaining-count change sent is 1 for a single sweep and otherwise levelRemainNum,
        // the capped count just requested.
        if (SelectLevel.perLevelTotalNum != 0) // 0 无限次数
        { //发送当前战斗次数变化的事件
            if (GlobalDataManager.IsSingleRush)
            {
                EventManager.SendEvent(new ChangeRemainCountEvent(1));
            }
            else
            {
                EventManager.SendEvent(new ChangeRemainCountEvent(levelRemainNum));
            }
        }
        //物品更新
        DataLogic.addTings(data.instPlayerThing);
        GlobalDataManager.SingleRushThing = data.condition;
        GlobalDataManager.RushThingList = data.conditionProp;
        // Reads the level before the player record may be replaced from the reply.
        teamLevel = int.Parse(GlobalDataManager.player.level);

        if (data.instPlayerTeam != null && data.instPlayerTeam.Count > 0)
        {
            GlobalDataManager.player = data.instPlayerTeam[0];
        }

        DataLogic.addHeros(data.instHero, false);
        OnStart();
    }

    void SetBtnEnabled(bool enabled)
    {
        if (teamLevel < int.Parse(GlobalDataManager.player.level))
        { }
        // When no sweeps remain the buttons stay disabled, so the end of an animation can't turn
        // them back on.
        if (levelRemainNum <= 0)
        { return; }
        singleGo.GetComponent<UIButton>().isEnabled = enabled;
        tenGo.GetComponent<UIButton>().isEnabled = enabled;
    }

    public void SetLabelValue(int val)
    {
        // Uses the same cap of 10 as Start, but without the -1 case; at zero or below, both
        // buttons are disabled and greyed.
        levelRemainNum = val > 10 ? 10 : val;
        tenLbl.text = string.Format(_("扫荡{0}次"), levelRemainNum);
        if (levelRemainNum <= 0)
        {
            singleGo.GetComponent<UIButton>().isEnabled = false;
            tenGo.GetComponent<UIButton>().isEnabled = false;
            oneLbl.color = new Color(0.470588249f, 0.470588249f, 0.470588249f);
            tenLbl.color = new Color(0.470588249f, 0.470588249f, 0.470588249f);
        }

    }
}
