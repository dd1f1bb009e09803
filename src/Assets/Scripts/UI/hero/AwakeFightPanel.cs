/*
 * Drives the awakening battle screen for one hero. SetInfo fills the labels, unlocks the second
 * checkpoint once A is passed, and selects a row. Clicks either switch the selected row or, if
 * daily tries remain, open the deploy panel. When deployment finishes, ArrayHandler writes an
 * enemy roster and commander data into BattleConst static fields and loads the battle. The static
 * awakeHeroId set by SetInfo is the hero copied into every enemy unit, so SetInfo must come before
 * entering a fight. An AwakeUpdate event redraws this panel and restarts
 * AwakePanel.instance.SetInfo.
 */
using Y4;

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 类描述:觉醒副本面板
/// </summary>
public class AwakeFightPanel : MonoBehaviour
{

    public UILabel timeLb;
    public GameObject ruleBtn;

    public UpLevelHeroItem heroItem;
    public UILabel nameLb;
    public UILabel introduceLb;

    public UILabel fightNameLb1;
    public UILabel fightInfoLb1;
    public GameObject lock1;
    public GameObject select1;

    public UILabel fightNameLb2;
    public UILabel fightInfoLb2;
    public GameObject lock2;
    public GameObject select2;

    public GameObject upBg;
    public GameObject downBg;
    public GameObject enterFight;

    /// <summary>
    /// 0 selects checkpoint A and 1 selects B. It changes only through SelectCopy.
    /// </summary>
    int curIndex;
    /// <summary>
    /// Written by SetInfo and read by ArrayHandler as the heroId of every enemy unit.
    /// </summary>
    public static string awakeHeroId = "";
    DictHeroAwakenCheckPoint dictCheckPoint;
    VoInstHero voinstHero;
    void Start()
    {
        UIEventListener.Get(upBg).onClick = ClickHandler;
        UIEventListener.Get(downBg).onClick = ClickHandler;
        UIEventListener.Get(ruleBtn).onClick = ClickHandler;
        UIEventListener.Get(enterFight).onClick = ClickHandler;
        EventManager.RegisterHandler(EventName.AwakeUpdate, UpdateHandler);
    }

    /// <summary>
    /// Re-applies the stored checkpoint, hero and index. Both voinstHero and AwakePanel.instance
    /// are dereferenced, so each must already exist when the event fires.
    /// </summary>
    void UpdateHandler(CustomEvent obj)
    {
        SetInfo(dictCheckPoint, voinstHero, curIndex);
        StartCoroutine(AwakePanel.instance.SetInfo(DataLogic.getHeroById(voinstHero.heroId)));
    }

    void OnDestroy()
    {
        EventManager.UnRegisterHandler(EventName.AwakeUpdate, UpdateHandler);
    }

    void ClickHandler(GameObject obj)
    {
        if (obj == upBg)
        {
            SelectCopy(0);
        }
        else if (obj == downBg)
        {
            SelectCopy(1);
        }
        else if (obj == ruleBtn)
        {
            
        }
        else
        {
            // Checked before any deploy panel opens. With zero or fewer tries left, only the
            // message box appears.
            if (GlobalDataManager.heroAwakeTimes <= 0)
            {
                MessageBox.ShowSingle(CharConfig.Instance.timesNotEnough);
                return;
            }

            if (curIndex == 0)
            {
                GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/DeployPanel") as GameObject, 0, true);
                //战斗场景
                DeploySystem.Instance.SetInfo(77, ArrayHandler, true);
            }
            else
            {
                // Checkpoint B can be entered only while lock2 is hidden, which SetInfo does once
                // A is passed. Otherwise the click does nothing.
                if (!lock2.activeSelf)
                {
                    GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/DeployPanel") as GameObject, 0, true);
                    //战斗场景
                    DeploySystem.Instance.SetInfo(78, ArrayHandler, true);
                }
            }
        }
    }

    /// <summary>
    /// Callback passed to DeploySystem. It reads curIndex when it runs, so the row selected at that
    /// moment decides the checkpoint. The same id given to DeploySystem is passed to loadBattle.
    /// </summary>
    void ArrayHandler()
    {
        if (curIndex == 0)
        {
            // Checkpoint A uses record "1" and builds six copies of the awakening hero at
            // positions 1 to 6. Each copy has star 5, the record's level and rpId, and userId "0".
            BattleConst.awakenCheckPoint = DictManager.getDataById<DictHeroAwakenCheckPoint>("1");
            BattleConst.awakeEnemyHeroList = new List<InstHero>();
            for (int i = 0; i < 6; i++)
            {
                InstHero hero = new InstHero();
                hero.userId = "0";
                hero.heroId = awakeHeroId;
                hero.star = 5 + "";
                hero.level = BattleConst.awakenCheckPoint.level + "";
                hero.rpId = BattleConst.awakenCheckPoint.rpId + "";
                hero.position = (i + 1) + "";
                BattleConst.awakeEnemyHeroList.Add(hero);
            }

            SetKaer(BattleConst.awakenCheckPoint);
            BattleHandler.loadBattle(0, 77);
        }
        else
        {
            // Checkpoint B uses record "2" and builds a single copy of the hero, placed at its
            // DictHero defaultPosition.
            BattleConst.awakenCheckPoint = DictManager.getDataById<DictHeroAwakenCheckPoint>("2");
            BattleConst.awakeEnemyHeroList = new List<InstHero>();
            InstHero hero = new InstHero();
            DictHero dictHero = DictManager.getDataById<DictHero>(awakeHeroId);
            hero.userId = "0";
            hero.heroId = awakeHeroId;
            hero.star = 5 + "";
            hero.level = BattleConst.awakenCheckPoint.level + "";
            hero.rpId = BattleConst.awakenCheckPoint.rpId + "";
            hero.position = dictHero.defaultPosition + "";
            BattleConst.awakeEnemyHeroList.Add(hero);

            SetKaer(BattleConst.awakenCheckPoint);
            BattleHandler.loadBattle(0, 78);
        }
    }

    /// <summary>
    /// 这里是没有真实的卡尔信息所以要伪造数据
    /// </summary>
    /// <param name="dict"></param>
    void SetKaer(DictHeroAwakenCheckPoint dict)
    {
        // Each call assigns a new InstKaer whose nowLevel comes from kaerLevel, then adds three
        // element entries with type ids 1, 2 and 3. Their levels come from bingLevel, leiLevel and
        // huoLevel.
        BattleConst.instKaer = new InstKaer();
        BattleConst.instKaer.nowLevel = dict.kaerLevel+ "";

        //元素类型
        InstKaerElement element = new InstKaerElement();
        element.typeId = 1 + "";
        element.level = dict.bingLevel+ "";
        BattleConst.kaerElementList.Add(element);

        element = new InstKaerElement();
        element.typeId = 2 + "";
        element.level = dict.leiLevel+ "";
        BattleConst.kaerElementList.Add(element);

        element = new InstKaerElement();
        element.typeId = 3 + "";
        element.level = dict.huoLevel + "";
        BattleConst.kaerElementList.Add(element);


        // Adds one equip for each DictKaerEquipBaseProp row whose rpId matches kaerequipRpid, each
        // at kaerequipLevel. If no rows match, no equips are added.
        List<DictKaerEquipBaseProp> equipBasePropList = DictManager.FindData<DictKaerEquipBaseProp>(new string[] { "rpId" }, new object[] { dict.kaerequipRpid });
        foreach (DictKaerEquipBaseProp tmpEquipBaseProp in equipBasePropList)
        {
            InstKaerEquip equip = new InstKaerEquip();
            equip.equipId = tmpEquipBaseProp.equipTypeId + "";
            equip.rpId = tmpEquipBaseProp.rpId + "";
            equip.level = dict.kaerequipLevel + "";
            BattleConst.kaerEqipList.Add(equip);
        }
    }

    /// <summary>
    /// Exactly one of select1 and select2 is shown. Any index other than 0 counts as the second
    /// row.
    /// </summary>
    void SelectCopy(int index)
    {
        curIndex = index;
        if (index == 0)
        {
            select1.SetActive(true);
            select2.SetActive(false);
        }
        else
        {
            select2.SetActive(true);
            select1.SetActive(false);
        }
    }

    public void SetInfo(DictHeroAwakenCheckPoint dictCheck, VoInstHero vo,int index)
    {
        dictCheckPoint = dictCheck;
        voinstHero = vo;
        awakeHeroId = vo.heroId;
        heroItem.SetInfo(vo);
        // vo.dictHero and vo.awakenList are read here and below, so vo must carry both.
        nameLb.text = "[" + ColorManager.getQualityColor(ColorManager.getRpColorByRpId(vo.rpId)) + "]"+vo.dictHero.name;
        introduceLb.text = "";
        //时间
        timeLb.text = "[EAE0B5]"+CharConfig.Instance.todayLeftTimes+"[-][FFCC66]"+ GlobalDataManager.heroAwakeTimes;
        ruleBtn.GetComponentInChildren<UILabel>().text = "[EAE0B5]" + CharConfig.Instance.rules;
        // lock1 is always hidden. This code only ever hides lock2, so lock2 keeps its prefab state
        // until checkpoint A is passed.
        lock1.SetActive(false);
        enterFight.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_enterFight;
        //判断A难度有没有通过
        if (vo.awakenList.Count > 0 && vo.awakenList[0].checkPointAState != "0")
        {
            lock2.SetActive(false);
        }

        //显示两个关卡
        List<DictHeroAwakenCheckPoint> pintList = DictManager.GetObjcetListByClass<DictHeroAwakenCheckPoint>();
        // Labels follow list order. The first record fills row 1 and every later record overwrites
        // row 2, so with three records the third one's name is shown.
        for (int i = 0; i < pintList.Count;i++ )
        {
            if (i == 0)
            {
                fightNameLb1.text = pintList[i].robotName;
                fightInfoLb1.text = "[FF0000]" + CharConfig.Instance.awakeInfo2;
            }
            else
            {
                fightNameLb2.text = pintList[i].robotName;
                fightInfoLb2.text = "[FF0000]" + CharConfig.Instance.awakeInfo3;
            }
        }

        // Selection is applied last, so the passed index decides the highlighted row, including on
        // an AwakeUpdate redraw.
        SelectCopy(index);
    }
}
