/*
 * Drives a two-mode special PvE screen. On start it localizes the fixed labels, registers itself
 * as the static Instance and sends request "45". The reply fills parallel remaining/total attempt
 * lists and sets up each PveItem card in `list`, in the order the server returns them. Choosing an
 * open card swaps to a grid of up to four PveLevel entries built from the DictSpecialCpCheckPoint
 * table. A PveLevel click comes back through OnEnterLevel, which opens the deploy panel; its
 * ArrayHandler callback sends request "46" before the battle loads. A BattleWin event received
 * while enabled lowers the selected mode's remaining count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using I10NLibrary.Extensions;
using Y4;

public class PveBattleSystem : ExtendedMonoBehaviour {

    public GameObject dotaGo;
    public GameObject itemPrefab;
    public UIGrid grid;
    [System.NonSerialized]
    public int CpId;
    /// <summary>
    /// Assigned in Start; PveLevel reaches this screen through it, so levels must not be clicked
    /// before Start has run.
    /// </summary>
    public static PveBattleSystem Instance;
    public UILabel remainLbl;
    List<DictSpecialCp> specialCpList = new List<DictSpecialCp>();
    /// <summary>
    /// Remaining attempts per mode, at index 0 and 1 in the order of the server's singleParam
    /// entries; BattleWinHandler decrements it.
    /// </summary>
    List<int> remainNumList;
    /// <summary>
    /// Daily attempt limits, kept at the same indexes as remainNumList.
    /// </summary>
    List<int>  totalNumList;
    public List<PveItem> list = new List<PveItem>();
    /// <summary>
    /// Index into the count lists for the current mode; OpenSpecialLevel_Handler leaves it at the
    /// last open card, and OnSelectItem resets it to the matching specialCpList position.
    /// </summary>
    int selectIndex;

    public UILabel rule;

    public UILabel jinwei_1;
    public UILabel jinwei_2;
    public UILabel jinwei_3;

    public UILabel tianzai_1;
    public UILabel tianzai_2;
    public UILabel tianzai_3;
	
	void Start()
	{
        rule.GetComponentInChildren<UILabel>().text = _("规则说明");
        jinwei_1.GetComponentInChildren<UILabel>().text = _("每周一、周三、周五周日开启");
        jinwei_2.GetComponentInChildren<UILabel>().text = _("可获得大量矿石");
        jinwei_3.GetComponentInChildren<UILabel>().text = _("(使用天灾英雄出战)");

        tianzai_1.GetComponentInChildren<UILabel>().text = _("每周二、周四、周六周日开启");
        tianzai_2.GetComponentInChildren<UILabel>().text = _("可获得大量经验书");
        tianzai_3.GetComponentInChildren<UILabel>().text = _("(使用近卫英雄出战)");

        Instance = this;
        remainNumList = new List<int>();
        totalNumList = new List<int>();
        // The response is handled in OpenSpecialLevel_Handler.
        Common.netRequest("45", OpenSpecialLevel_Handler, false, "1");
	}
    void OpenSpecialLevel_Handler(ReponseBody data)
    {
        if (data.singleParam != null && data.singleParam.Count>0)
        {
            // Each indexOrder is read as "remaining/total", e.g. "2/3" gives 2 left of 3; the
            // first entry fills index 0 and the second index 1.
            string[] strs = data.singleParam[0].indexOrder.Split('/');
            string[] tempStrs = data.singleParam[1].indexOrder.Split('/');
            int s1 = int.Parse(strs[0]);
            int t1 = int.Parse(strs[1]);
            int s2 = int.Parse(tempStrs[0]);
            int t2 = int.Parse(tempStrs[1]);
            this.remainNumList.Add(s1);
            this.remainNumList.Add(s2);
            this.totalNumList.Add(t1);
            this.totalNumList.Add(t2);

            // The header shows both modes together, e.g. 2 + 3 = 5.
            remainLbl.text = string.Format(_("今日总次数： {0}"), remainNumList[0] + remainNumList[1]);
        }
        specialCpList = data.dictSpecialCp;
        int i = 0;
        // toLoad keeps its value across iterations; PveItem only instantiates it for open cards.
        Object toLoad = null;
        foreach (DictSpecialCp dict in specialCpList)
        {
            if (dict.isOpen.Equals("open"))
            {
                // The first card (i == 0) gets the tianzai effect and any later open card the
                // jinwei effect; `list` needs at least as many entries as the server sends.
                if (i == 0)
                {
                    toLoad = ResManager.getRes("MUI/pve/Efc_zhengba_tianzai");
                }
                else
                {
                    toLoad = ResManager.getRes("MUI/pve/Efc_zhengba_jinwei");
                }

                selectIndex = i;
            }
            // pid is parsed to the int id that the card hands back to OnSelectItem.
            list[i].SetInfo(int.Parse(dict.pid), dict.isOpen.Equals("open"), OnSelectItem, toLoad);
            
            i++;
        }
    }
    public void OnSelectItem(int id)
    {
        SoundManager.clickSound();
        // Index id - 1 expects card ids 1 and 2 to follow the count order; with no attempts left,
        // a warning shows and the grid is not rebuilt.
        if (remainNumList[id - 1] <= 0)
        {
            SystemManager.ShowWarnInfo(_("[ed1414]今日挑战次数不足[-]"));
            return;
        }
        CpId = id;
        // Maps the id back to its position in specialCpList, so the label, OnEnterLevel and
        // BattleWinHandler all use the same count index; FindIndex gives -1 when no pid matches.
        selectIndex = specialCpList.FindIndex((DictSpecialCp a) => { return a.pid.Equals(CpId.ToString()); });
        remainLbl.text = string.Format(_("今日剩余次数： {0}/{1}"), remainNumList[selectIndex], totalNumList[selectIndex]);
        SetActive(false);

        // Old entries are destroyed and detached so that Reposition lays out only the new ones.
        Common.ClearChildren(grid.gameObject);
        grid.transform.DetachChildren();

        ArrayList toList = DictManager.findData<DictSpecialCpCheckPoint>(new string[]{"cpId"}, new object[]{id});
        List<DictSpecialCpCheckPoint> tempList = new List<DictSpecialCpCheckPoint>();

        foreach (DictSpecialCpCheckPoint item in toList)
        {
            tempList.Add(item);
        }
        // Sorting by indexOrder puts difficulty 1 first.
        tempList.Sort((DictSpecialCpCheckPoint a, DictSpecialCpCheckPoint b) =>
        {
            return a.indexOrder.CompareTo(b.indexOrder);
        });

        int j = 0;
        foreach (DictSpecialCpCheckPoint item in tempList)
        {
            // Only the first four sorted levels get an entry (j = 0 to 3).
            if (j > 3)
            {
                break;
            }
            GameObject go = Instantiate(itemPrefab) as GameObject;
            Common.AddChild(grid.gameObject, go, false);
            PveLevel level = go.GetComponent<PveLevel>();
            level.SetInfo(item);
            j++;
        }

        grid.Reposition();
    }
    public void OnEnterLevel(int itemId)
    {
        SoundManager.clickSound();
        // Checks the same count as OnSelectItem, which BattleWinHandler may have lowered since.
        if (remainNumList[selectIndex] <= 0)
        {
            SystemManager.ShowWarnInfo(_("[ed1414]今日挑战次数不足[-]"));
            return;
        }
        // Stored globally because ArrayHandler and EnterSpecialLevel_Handler read it only after
        // the deploy panel calls back.
        GlobalDataManager.LevelId = itemId;
        GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/DeployPanel") as GameObject, 0, true);
        // ArrayHandler becomes the deploy panel's callback; 28 matches the value passed to
        // BattleHandler.loadBattle.
        DeploySystem.Instance.SetInfo(28, ArrayHandler, true);
    }
    public void ArrayHandler()
    {
        Common.netRequest("46", EnterSpecialLevel_Handler, true, GlobalDataManager.LevelId.ToString());
    }
    void EnterSpecialLevel_Handler(ReponseBody data)
    {
        // A zero flag stops here and no battle is loaded.
        if (data.flag == 0)
        {
            return;
        }
        SoundManager.play("transformBattle", null, false, true);
        BattleHandler.loadBattle(GlobalDataManager.LevelId, 28, null);
    }
    public void OnRuleClick()
    {
        SoundManager.clickSound();
        GameObject rulego = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/rulePanel") as GameObject, 0, false);
        rulego.GetComponent<RulePanel>().SetInfo(_("1、分为抵抗天灾和剿灭近卫两种战斗，每种战斗的开启时间和奖励物品不同；\n\n2、每个战斗所使用的英雄不同；抵抗天灾只能使用近卫的英雄；剿灭近卫只能使用天灾的英雄；\n\n3、每场战斗都分4个难度，难度越高获得的奖励越丰厚；\n\n4、每场战斗每天可以打3次且次数不可购买；"));
    }

    /// <summary>
    /// True shows the card view, hides the level grid and restores the combined header; false does
    /// the opposite and leaves the header to the caller.
    /// </summary>
    public void SetActive(bool returnToDotaUI)
    {
        dotaGo.SetActive(returnToDotaUI);
        grid.gameObject.SetActive(!returnToDotaUI);
        if (returnToDotaUI)
        {
            remainLbl.text = string.Format(_("今日总次数： {0}"), remainNumList[0] + remainNumList[1]);
        }
    }

    void BattleWinHandler(CustomEvent e)
    {
        // Only the selected mode loses an attempt; the header then shows the combined total.
        remainNumList[selectIndex]--;
        remainLbl.text = string.Format(_("今日总次数： {0}"), remainNumList[0] + remainNumList[1]);
    }

    /// <summary>
    /// The handler is registered only while enabled, so wins that arrive while the object is
    /// disabled are not counted.
    /// </summary>
    void OnEnable()
    {
        EventManager.RegisterHandler(EventName.BattleWin, BattleWinHandler);
    }

    void OnDisable()
    {
        EventManager.UnRegisterHandler(EventName.BattleWin, BattleWinHandler);
    }
}
