/*
 * Drives the arena screen through a request cycle: Refresh sends 103, Open_Handler stores the hero
 * list and progress, and UpdateView draws enemy heroes and works out whether all own heroes are
 * dead. FightClick opens the deploy panel with StartBattle as its callback; StartBattle sends 104,
 * hands the list to the battle and hides this UI; ExitBattle tears the battle down, shows the UI
 * and refreshes again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Y4;
using I10NLibrary.Extensions;

/// <summary>
/// 血楝斗技 (场景 JJC_xuece): 打开 (103 协议) 得到双方英雄的血量和进度, singleParam 依次为 当前关, 可购买重置次数, 已领奖的关;
/// 布阵后 (108) 开战 (104), 战斗在本场景中进行, 结束后回到这里
/// </summary>
public class BloodArenaHandler : ExtendedMonoBehaviour
{
    public static BloodArenaHandler Instance;

    [NonSerialized]
    public BloodPVPInfo bloodPVP = new BloodPVPInfo();

    /// <summary>
    /// 双方英雄的状态 (isSelf 为 1 是自己的)
    /// </summary>
    [NonSerialized]
    public List<InstBloodPVPAttr> pvpList;

    /// <summary>
    /// 对方英雄的技能
    /// </summary>
    [NonSerialized]
    public List<InstBloodPVPSkill> bloodPVPSkill = new List<InstBloodPVPSkill>();

    /// <summary>
    /// 自己的英雄是否全部阵亡
    /// </summary>
    [NonSerialized]
    public bool deadAll;

    public GameObject uiRoot;
    public UILabel gradeLbl;
    public UILabel countLbl;
    public UIGrid enemyGrid;
    public GameObject enemyItem;
    public GameObject fightBtn;
    public GameObject resetBtn;
    public GameObject backBtn;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        fightBtn.GetComponentInChildren<UILabel>().text = _("挑战");
        resetBtn.GetComponentInChildren<UILabel>().text = _("重置战斗");
        backBtn.GetComponentInChildren<UILabel>().text = _("返回");
        UIEventListener.Get(fightBtn).onClick = FightClick;
        UIEventListener.Get(resetBtn).onClick = ResetClick;
        UIEventListener.Get(backBtn).onClick = BackClick;
        Refresh();
    }

    void OnDestroy()
    {
        // Cleared only if it still points here, so a newer handler set by its own Awake is not
        // wiped.
        if (Instance == this)
            Instance = null;
    }

    /// <summary>
    /// 重新读取血楝斗技的状态
    /// </summary>
    public void Refresh()
    {
        Common.netRequest("103", Open_Handler);
    }

    void Open_Handler(ReponseBody data)
    {
        if (data.flag != 1)
            return;
        pvpList = data.instBloodPVPAttr;
        // Each progress field is read only if present; missing ones keep their last value,
        // starting from the BloodPVPInfo defaults.
        if (data.singleParam.Count > 0) bloodPVP.gradeing = data.singleParam[0].indexOrder;
        if (data.singleParam.Count > 1) bloodPVP.fightCount = data.singleParam[1].indexOrder;
        if (data.singleParam.Count > 2) bloodPVP.rewardGradeing = data.singleParam[2].indexOrder;
        UpdateView();
    }

    void UpdateView()
    {
        bool anySelf = false;
        bool anyAlive = false;
        Common.ClearChildren(enemyGrid.gameObject);
        // pvpList must have been set by a 103 reply before this runs.
        foreach (InstBloodPVPAttr attr in pvpList)
        {
            // Own heroes are not drawn; they only feed the alive check.
            if (attr.isSelf == "1")
            {
                anySelf = true;
                anyAlive |= attr.isDie != "1";
                continue;
            }
            DeployHeroItemEx item = NGUITools.AddChild(enemyGrid.gameObject, enemyItem).GetComponent<DeployHeroItemEx>();
            item.SetInfo(attr);
            item.SetHeroInfo(attr);
        }
        enemyGrid.Reposition();
        // True only if at least one own hero exists and none is alive; an empty list or enemies
        // only gives false.
        deadAll = anySelf && !anyAlive;
        gradeLbl.text = string.Format(_("第{0}关"), bloodPVP.gradeing);
        countLbl.text = _("可购买重置次数: ") + bloodPVP.fightCount;
    }

    void FightClick(GameObject obj)
    {
        SoundManager.clickSound();
        if (deadAll)
        {
            MessageBox.ShowSingle(_("英雄已全部阵亡, 请重置战斗"));
            return;
        }
        // The panel is added first, then DeploySystem is given StartBattle to run as its callback.
        GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/DeployPanel") as GameObject, 0, true);
        DeploySystem.Instance.SetInfo(Static_Function.Thefrozenthrone, StartBattle, true);
    }

    void StartBattle()
    {
        Common.netRequest("104", delegate(ReponseBody data)
        {
            if (data.flag != 1)
                return;
            // An empty attr list in the reply keeps the list from 103.
            if (data.instBloodPVPAttr.Count > 0)
                pvpList = data.instBloodPVPAttr;
            BattleConst.pvpHeros = pvpList;
            // The stage number is parsed from gradeing, so "3" loads stage 3; uiRoot is hidden in
            // the callback passed to loadBattle.
            BattleHandler.loadBattle(int.Parse(bloodPVP.gradeing), Static_Function.Thefrozenthrone, delegate
            {
                uiRoot.SetActive(false);
            });
        });
    }

    /// <summary>
    /// 战斗结束, 点击结果界面后回到血楝斗技
    /// </summary>
    public void ExitBattle()
    {
        // Time scale goes back to normal before the arena UI returns.
        Time.timeScale = 1;
        Common.Destroy("battle");
        Common.Destroy("BattleUI");
        GameUiHandler.instance.ShowOrHideUi(true);
        uiRoot.SetActive(true);
        // Refresh re-reads progress, so deadAll and the enemy grid reflect the fight just ended.
        Refresh();
    }

    void ResetClick(GameObject obj)
    {
        SoundManager.clickSound();
        GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/JJC/overBattle") as GameObject, 0, false);
    }

    void BackClick(GameObject obj)
    {
        SoundManager.clickSound();
        SceneManager.LoadScene(SceneName.town);
    }
}
