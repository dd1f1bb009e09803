/*
 * Runs the team-deployment screen. Start takes over EasyTouch's camera and input mode, spawns a
 * model camera that carries a DeployCtrl, and starts Init. Init copies the player's heroes and
 * splits them into up (already placed) and down lists by rules that depend on FunctionId, then
 * fills the grid with that mode's item prefab and pushes each up hero into DeployCtrl. SetInfo
 * must set FunctionId before Init passes its first yield. OnEnterClick reads DeployCtrl's model
 * list, builds comma-joined hero and position strings and sends them by a path chosen by
 * FunctionId; OnDestroy restores the EasyTouch settings saved in Start.
 */
using UnityEngine;
using System.Collections.Generic;
using I10NLibrary;
using I10NLibrary.Extensions;
using System;
using System.Collections;
using Y4;
using System.Text;

public class DeploySystem : ExtendedMonoBehaviour
{
    public UIScrollView scrollView;

    public UITable grid;

    public GameObject item;

    public GameObject item2;

    public GameObject item3;

    public UILabel fightValLbl;

    public UILabel fightLb;

    public UISprite enterBattle;

    public UITexture imgBg;

    public ParticleSystem upParticle;

    public ParticleSystem downParticle;

    /// <summary>
    /// Dictionary row for FunctionId, loaded in Init. Its fightTypeId keys the saved formation and
    /// the save request. When FunctionId is 28, Init overwrites fightTypeId on this looked-up
    /// object.
    /// </summary>
    [NonSerialized]
    public DictFunction Function;

    private GameObject modelCamera;

    /// <summary>
    /// Callback from SetInfo. It is called only after a successful save in SaveArrayHandler.
    /// </summary>
    private Action Handler;

    /// <summary>
    /// Every grid item spawned by Init, in grid order. SetGrid toggles their visibility and
    /// DownHero searches them by heroId.
    /// </summary>
    private List<HeroItemBase> heroItemList = new List<HeroItemBase>();

    public List<DeployHeroStandItem> standItemList;

    /// <summary>
    /// Heroes placed in the formation when Init runs. Init puts them first in the grid, so an index
    /// below upHeroList.Count marks an item as selected.
    /// </summary>
    private List<VoInstHero> upHeroList = new List<VoInstHero>();

    private List<VoInstHero> downHeroList = new List<VoInstHero>();

    public static DeploySystem Instance;

    private bool destroyLoadingUI = true;
    //purpose : Save redeploy roleData
    StringBuilder heroIds = new StringBuilder();
    /// <summary>
    /// Comma-separated 1-based positions in the same order as heroIds. Both builders are rebuilt on
    /// each OnEnterClick and reused by the follow-up request in SaveBloodArenaTeam.
    /// </summary>
    StringBuilder posIndexs = new StringBuilder();

    /// <summary>
    /// The VoInstHero objects in formation order. They are passed with posList, the matching
    /// 1-based positions, to the fight-value calculation.
    /// </summary>
    ArrayList needList = new ArrayList();

    ArrayList posList = new ArrayList();

    /// <summary>
    /// The EasyTouch layer mask and camera saved in Start so that OnDestroy can put them back.
    /// </summary>
    int layerMask;
    /// <summary>
    /// Current hero-type filter. Its default is 0, which already means "all", so SetGrid(0) returns
    /// early until another filter has been chosen.
    /// </summary>
    int curType;
    Camera cam;
    /// <summary>
    /// False until Init finishes. Until then SetFightPower only records the value and plays no
    /// particles.
    /// </summary>
    bool initOver;

    int lastFightPower;

    public UIButton enterBtn;

    int FunctionId;

    void Awake()
    {
        // Published as a static so other components can reach this screen; OnDestroy clears it
        // again.
        Instance = this;
    }

    void Start()
    {
        fightLb.text = "[EAE0B5]" + CharConfig.Instance.fightValue;
        // Parents the model camera under bgs/bgTexture, so the position and scale set below are
        // local to that background.
        modelCamera = Common.Instantiate(GameObject.Find("bgs/bgTexture"), ResManager.getRes("MUI/selectLevel/modelCamera"), true);
        modelCamera.name = "deployModelCamera";
        modelCamera.AddComponent<DeployCtrl>();
        modelCamera.transform.localPosition = new UnityEngine.Vector3(-220, 30, 0);
        modelCamera.transform.localScale = new Vector3(155, 155, 155);

        // Saves EasyTouch's camera and NGUI layer mask, then switches to the game UI camera with
        // NGUI mode off. OnDestroy restores the camera and mask and switches NGUI mode back on.
        cam = EasyTouch.instance.easyTouchCamera;
        layerMask = EasyTouch.instance.nGUILayers.value;
        EasyTouch.instance.easyTouchCamera = GlobalDataManager.gameUI;
        EasyTouch.instance.enabledNGuiMode = false;

        // Init enables the button again only at its end, after the lists and grid are built.
        enterBtn.enabled = false;

        StartCoroutine(Init());
    }

    /// <summary>
    /// FunctionId 61 gets the defend sprite and background. Any other type chooses the enter or
    /// save sprite from enterWar and keeps the existing background.
    /// </summary>
    public void SetInfo(int battleType, Action handler = null, bool enterWar = true)
    {
        if (battleType == 61)
        {
            enterBattle.spriteName = "setDefend";
            imgBg.mainTexture = Resources.Load("img/arrayBg/defend") as Texture;
        }
        else
        {
            enterBattle.spriteName = enterWar ? "enterBattle" : "saveTeam";
        }

        Handler = handler;
        FunctionId = battleType;
    }

    IEnumerator Init()
    {
        // Waits one frame so that a SetInfo call made right after instantiation has set FunctionId
        // before it is used here.
        yield return 0;
        Function = DictManager.getDataById<DictFunction>(FunctionId.ToString());
        List<VoInstHero> list = new List<VoInstHero>();
        // Copies each hero from DataLogic into a new VoInstHero held in a separate list, so the
        // sorting and removals below do not reorder DataLogic.heroList.
        for (int i = 0; i < DataLogic.heroList.Count; i++)
        {
            VoInstHero newHero = new VoInstHero("0");
            DataLogic.setValueToObj(DataLogic.heroList[i], newHero);
            list.Add(newHero);
        }

        // Sorts by level, highest first. Levels are parsed as integers, so "9", "30", "12" order
        // as 30, 12, 9 rather than as strings.
        list.Sort(delegate(VoInstHero a,VoInstHero b)
        {
            return Int32.Parse(b.level).CompareTo(Int32.Parse(a.level));
        });

        // A hero counts as up only when pvpList has an entry with isSelf "1" and the same heroId,
        // a position other than "0", and isDie "0". Every other hero, and every hero when pvpList
        // is null, goes down.
        if (FunctionId == 21)
        {
            for (int i = 0; i < list.Count; i++)
            {
                VoInstHero instHero = list[i];

                if (BloodArenaHandler.Instance.pvpList != null)
                {
                    var pvpInfo = BloodArenaHandler.Instance.pvpList.Find(a => a.isSelf.Equals("1") && a.heroId.Equals(instHero.heroId));

                    if (instHero != null && pvpInfo != null && instHero.heroId.Equals(pvpInfo.heroId) && !pvpInfo.position.Equals("0") && pvpInfo.isDie.Equals("0"))
                    {
                        upHeroList.Add(instHero);
                    }
                    else
                    {
                        downHeroList.Add(instHero);
                    }
                }
                else
                {
                    downHeroList.Add(instHero);
                }
            }

            // Rebuilds the list as up heroes followed by down heroes, so the i < upHeroList.Count
            // test below picks out the placed heroes.
            list.Clear();
            list.AddRange(upHeroList);
            list.AddRange(downHeroList);

            Common.ClearChildren(grid.gameObject);
            for (int i = 0; i < list.Count; i++)
            {
                VoInstHero instHero = list[i];

                DeployHeroItemEx heroItem = Common.Instantiate<DeployHeroItemEx>(grid.gameObject, item2, true);
                heroItem.gameObject.name = "item" + i;
                heroItemList.Add(heroItem);

                if (BloodArenaHandler.Instance.pvpList != null)
                {
                    var pvpInfo = BloodArenaHandler.Instance.pvpList.Find(a => a.isSelf.Equals("1") && a.heroId.Equals(instHero.heroId));
                    // pvpInfo may be null when this hero has no self entry. It is passed as it
                    // stands.
                    heroItem.SetHeroInfo(pvpInfo);
                }

                heroItem.SetInfo(instHero, i < upHeroList.Count, null);
            }
        }
        else if (FunctionId == 71)
        {
            // Removes heroes already in TTItemInfo.onPosList from the candidates. upHeroList stays
            // empty in this branch, so every item is unselected and the loop at the end places no
            // models.
            for (int i = 0; i < TTItemInfo.onPosList.Count; i++)
            {
                VoInstHero inst = TTItemInfo.onPosList[i] as VoInstHero;
                var listInst = list.Find(vo => vo.heroId == inst.heroId);
                list.Remove(listInst);
            }

            Common.ClearChildren(grid.gameObject);
            for (int i = 0; i < list.Count; i++)
            {
                VoInstHero instHero = list[i];
                DeployHeroItem heroItem = Common.Instantiate<DeployHeroItem>(grid.gameObject, item, true);
                heroItem.gameObject.name = "item" + i;
                heroItem.SetInfo(instHero, i < upHeroList.Count, null);
                heroItemList.Add(heroItem);
            }
        }
        else if (FunctionId == 61)
        {
            // Sorts heroes into three groups. Heroes with no defendHeroList entry go down. Heroes
            // whose entry state equals curState go up. Heroes whose entry has a different state go
            // to otherList and end up last in the grid.
            List<VoInstHero> otherList = new List<VoInstHero>();
            for (int i = 0; i < list.Count; i++)
            {
                VoInstHero instHero = list[i];
                GEHero geHero = GlobalDataManager.defendHeroList.Find(a => a.heroId == instHero.heroId);
                if (geHero == null)
                {
                    downHeroList.Add(instHero);
                }
                else
                {
                    if (geHero.state == GlobalDataManager.curState)
                    {
                        upHeroList.Add(instHero);
                    }
                    else
                    {
                        otherList.Add(instHero);
                    }
                }
            }

            list.Clear();
            list.AddRange(upHeroList);
            list.AddRange(downHeroList);
            list.AddRange(otherList);

            Common.ClearChildren(grid.gameObject);
            for (int i = 0; i < list.Count; i++)
            {
                VoInstHero instHero = list[i];
                DefendHeroItem heroItem = Common.Instantiate<DefendHeroItem>(grid.gameObject, item3, true);
                heroItem.gameObject.name = "item" + i;

                HeroItemState state = HeroItemState.enabled;

                // Chooses the state from the index range. With 2 up, 3 down and 1 other, indices
                // 0–1 are selected, 2–4 enabled and 5 disabled.
                if (i < upHeroList.Count)
                {
                    state = HeroItemState.selected;
                }
                else if (i < upHeroList.Count + downHeroList.Count)
                {
                    state = HeroItemState.enabled;
                }
                else
                {
                    state = HeroItemState.disabled;
                }
                heroItem.SetInfo(instHero, state);
                heroItemList.Add(heroItem);
            }
        }
        else
        {
            bool isDota = FunctionId == 28;

            // The fight type is changed before the split because getHeroIsOnPosition keys on
            // Function.fightTypeId.
            if (isDota)
            {
                if (PveBattleSystem.Instance.CpId == 1)
                {
                    Function.fightTypeId = 10;
                }
                else
                {
                    Function.fightTypeId = 2;
                }

            }


            for (int i = 0; i < list.Count; i++)
            {
                Debug.Log(i);

                VoInstHero instHero = list[i];

                if (instHero == null)
                {
                    continue;
                }

                if (DataLogic.getHeroIsOnPosition(instHero, Function.fightTypeId.ToString()))
                {
                    upHeroList.Add(instHero);
                }
                else
                {
                    downHeroList.Add(instHero);
                }
            }
            list.Clear();
            list.AddRange(upHeroList);
            list.AddRange(downHeroList);

            // Waits another frame before clearing and rebuilding the grid.
            yield return 0;
            Common.ClearChildren(grid.gameObject);

            for (int i = 0; i < list.Count; i++)
            {
                VoInstHero instHero = list[i];
                // Heroes whose zhenYingId differs from CpId get no item. The index i still
                // advances, so item names can skip numbers, while i < upHeroList.Count keeps
                // referring to list position.
                if (isDota)
                {
                    if (DictManager.getDataById<DictHero>(instHero.heroId).zhenYingId != PveBattleSystem.Instance.CpId)
                    {
                        continue;
                    }
                }

                DeployHeroItem heroItem = Common.Instantiate<DeployHeroItem>(grid.gameObject, item, true);
                heroItem.gameObject.name = "item" + i;
                heroItem.SetInfo(instHero, i < upHeroList.Count, null);
                heroItemList.Add(heroItem);
            }
        }

        grid.Reposition();

        // Places a model for each up hero through DeployCtrl once the grid exists. This is the
        // only seeding of the formation.
        foreach (var a in upHeroList)
        {
            DeployCtrl.Instance.DownOrUpHandler(a, true, true, null, 0);
        }

        initOver = true;
        enterBtn.enabled = true;
    }

    /// <summary>
    /// Stops at the first item whose hero id matches. Each element is iterated as a DeployHeroItem.
    /// </summary>
    public void DownHero(VoInstHero instHero)
    {
        foreach (DeployHeroItem a in heroItemList)
        {
            if (a.InstHero.heroId.Equals(instHero.heroId))
            {
                a.DownHero();
                break;
            }
        }
    }

    void SetGrid(int type)
    {
        // The click sound plays even when the filter is unchanged.
        SoundManager.clickSound();

        if (type == curType)
        {
            return;
        }
        curType = type;

        // Type 0 shows every item that has a DictHero entry; any other type shows only items whose
        // heroTypeId equals it. Items with no DictHero entry stay hidden under every filter.
        for (int i = 0; i < heroItemList.Count; i++)
        {
            heroItemList[i].gameObject.SetActive(false);
            DictHero hero = DictManager.getDataById<DictHero>(heroItemList[i].InstHero.heroId);
            if (hero == null)
            {
                continue;
            }
            if (type == 0)
            {
                heroItemList[i].gameObject.SetActive(true);
            }
            else
            {
                if (hero.heroTypeId == type)
                {
                    heroItemList[i].gameObject.SetActive(true);
                }
            }
        }

        grid.Reposition();
        scrollView.ResetPosition();
    }

    public void ModelDrag(int index, bool selected)
    {
        // Sets the state for index. A deselect then clears every stand item, including this one.
        standItemList[index].OnSelected(selected);

        if (!selected)
        {
            foreach (var item in standItemList)
            {
                item.OnSelected(false);
            }
        }
    }

    public void OnEnterClick()
    {
        SoundManager.clickSound();

        List<ModelMoveCtrl> list = DeployCtrl.Instance.modelList;
        if (list.Count == 0)
        {
            MessageBox.ShowSingle(_("阵型不能为空"));
            return;
        }

        // The builders and lists are members reused on each click, so they are emptied first.
        heroIds.Remove(0, heroIds.Length);
        posIndexs.Remove(0, posIndexs.Length);

        needList.Clear();
        posList.Clear();

        // Skips models without a hero and stores 1-based positions. Models at Index 0 and 3
        // holding heroes "11" and "25" give heroIds "11,25" and posIndexs "1,4".
        foreach (var item in list)
        {
            if (item.InstHero == null)
            {
                continue;
            }
            needList.Add(item.InstHero);
            heroIds.Append(item.InstHero.heroId + ",");
            posIndexs.Append((item.Index + 1) + ",");
            posList.Add(item.Index + 1);
        }

        // Trims the trailing comma only when something was appended, since every model may lack a
        // hero.
        if (heroIds != null && heroIds.Length > 0)
        {
            heroIds.Remove(heroIds.Length - 1, 1);
            posIndexs.Remove(posIndexs.Length - 1, 1);
        }

        // Request "108" runs first; SaveBloodArenaTeam then sends the standard "6" save.
        if (FunctionId == 21)
        {
            Common.netRequest("108", SaveBloodArenaTeam, true, heroIds.ToString(), posIndexs.ToString());
        }
        else if (FunctionId == 71)
        {
            // No server request here. The result goes to TTDetailHandler, if present, and the UI
            // returns.
            if (TTDetailHandler.instance != null)
            {
                TTDetailHandler.instance.ArrayResult(needList, posList, HeroFightValueHandler.getFightValueByHerosConsiderKaer(needList, posList).ToString(), TTItemType.Self);
            }
            GameUiHandler.instance.returnBtnHandler();
        }
        else if (FunctionId == 61)
        {
            // Sends the type and hero ids without positions. On flag 1 it closes this UI without
            // calling Handler.
            Common.netRequest("223", delegate(ReponseBody data)
            {
                if (data.flag == 1)
                {
                    GameUiHandler.instance.RemoveToGameUi(gameObject, 0);
                }
            }, true, GlobalDataManager.dictGE.type.ToString(), heroIds.ToString());
        }
        else if (FunctionId == 77 || FunctionId == 78)
        {
            // The formation must contain AwakeFightPanel.awakeHeroId; otherwise a message is shown
            // and nothing is sent.
            bool isInclude = false;
            for (var i = 0; i < needList.Count; i++)
            {
                if ((needList[i] as VoInstHero).heroId == AwakeFightPanel.awakeHeroId)
                {
                    isInclude = true;
                }
            }
            if (!isInclude)
            {
                MessageBox.ShowSingle(_("上阵英雄必须包含要觉醒的英雄"));
                return;
            }
            Common.netRequest("6", SaveArrayHandler, true, heroIds.ToString(), posIndexs.ToString(),
                HeroFightValueHandler.getFightValueByHerosConsiderKaer(needList, posList).ToString(), Function.fightTypeId.ToString());
        }
        else
        {
            Common.netRequest("6", SaveArrayHandler, true, heroIds.ToString(), posIndexs.ToString(),
                HeroFightValueHandler.getFightValueByHerosConsiderKaer(needList, posList).ToString(), Function.fightTypeId.ToString());
        }


    }

    /// <summary>
    /// On success, replaces pvpList with the server's entries plus the previous entries whose
    /// isSelf is not "1". It then sends the same "6" save, using the strings built by OnEnterClick.
    /// </summary>
    void SaveBloodArenaTeam(ReponseBody data)
    {
        if (data.flag == 0)
        {
            return;
        }

        var otherList = new List<InstBloodPVPAttr>();
        if (BloodArenaHandler.Instance.pvpList != null)
        {
            otherList = BloodArenaHandler.Instance.pvpList.FindAll(a => !a.isSelf.Equals("1"));
        }

        BloodArenaHandler.Instance.pvpList = data.instBloodPVPAttr;

        BloodArenaHandler.Instance.pvpList.AddRange(otherList);

        Common.netRequest("6", SaveArrayHandler, true, heroIds.ToString(), posIndexs.ToString(),
                          HeroFightValueHandler.getFightValueByHerosConsiderKaer(needList, posList).ToString(), Function.fightTypeId.ToString());
    }

    /// <summary>
    /// A targetIndex of -1 clears the cross mark on every stand except selfIndex. Any other value
    /// marks that target and clears the rest. selfIndex is never changed in either case.
    /// </summary>
    public void CrossHandler(int selfIndex, int targetIndex)
    {
        if (targetIndex == -1)
        {
            for (int i = 0; i < standItemList.Count; i++)
            {
                if (i != selfIndex)
                {
                    standItemList[i].OnCrossed(false);
                }
            }
        }
        else
        {
            standItemList[targetIndex].OnCrossed(true);
            for (int i = 0; i < standItemList.Count; i++)
            {
                if (i != targetIndex && i != selfIndex)
                {
                    standItemList[i].OnCrossed(false);
                }
            }
        }
    }

    /// <summary>
    /// On flag 1, drops every stored position for this fightTypeId before adding the server's, so
    /// stale slots do not remain. It then updates the heroes and runs Handler.
    /// </summary>
    void SaveArrayHandler(ReponseBody data)
    {
        if (data.flag == 1)
        {
            destroyLoadingUI = false;
            DataLogic.heroFightPositionList.RemoveAll(a => a.fightTypeId.Equals(Function.fightTypeId.ToString()));
            DataLogic.addHeroFightPositionList(data.instHeroFightPosition);
            DataLogic.addHeros(data.instHero, false);

            if (Handler != null)
            {
                Handler();
            }
        }
    }

    /// <summary>
    /// The label always updates. After Init, a rise such as 1000 to 1200 plays the up particle, a
    /// fall plays the down particle, and an equal value plays neither.
    /// </summary>
    public void SetFightPower(int fightPower)
    {
        fightValLbl.text = fightPower.ToString();
        if (initOver)
        {
            if (lastFightPower < fightPower)
            {
                upParticle.Play();
            }
            else if (lastFightPower > fightPower)
            {
                downParticle.Play();
            }
            lastFightPower = fightPower;
        }
        else
        {
            lastFightPower = fightPower;
        }
    }

    public void OnAllClick()
    {
        SetGrid(0);
    }

    public void OnPowerClick()
    {
        SetGrid(1);
    }

    public void OnQuickClick()
    {
        SetGrid(2);
    }

    public void OnIqClick()
    {
        SetGrid(3);
    }

    void OnDestroy()
    {
        EasyTouch.instance.easyTouchCamera = cam;
        EasyTouch.instance.nGUILayers.value = layerMask;
        EasyTouch.instance.enabledNGuiMode = true;

        // The remaining cleanup shows fight items again and restores the selectLevel effect, if
        // that UI still exists.
        FightThingItemHandler.isShow = true;

        GameObject selectLevelGo = GameUiHandler.instance.GetUiByName("selectLevel");

        if (selectLevelGo != null)
        {
            selectLevelGo.GetComponent<SelectLevel>().ShowEffect(true);
        }

        Destroy(modelCamera);

        // Clears the static Instance and drops the lists so that no stale screen is reachable
        // after destruction.
        Instance = null;
        standItemList = null;
        heroItemList = null;
        upHeroList = null;
        downHeroList = null;

        Resources.UnloadUnusedAssets();
    }
}
