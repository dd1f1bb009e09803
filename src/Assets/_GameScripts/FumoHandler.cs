/*
 * Drives an equipment enchant panel: it shows the selected hero equipment's stats, builds a list
 * of bag items that can be spent on it, and sends the enchant request. SetInfo is the entry point;
 * it caches the hero, equipment and magic records, fills the stat labels, rebuilds the item list
 * and refreshes the progress slider and costs. Each ThingItem in thingList holds a costNum that
 * ChangeSlider, CheckCanFumo and FumoHelper all read. On a successful server reply FMResult
 * updates global data and calls SetInfo again, so the panel redraws from the new state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using I10NLibrary.Extensions;

public class FumoHandler : ExtendedMonoBehaviour
{
    public EquipItem2 equip2;
    public UILabel equipName;
    public UILabel equipNum;
    public UILabel equipProp;
    public UILabel equipIntroduce;
    public UISlider slider;
    public UILabel sliderValue;
    public UITable thingTable;
    public GameObject fmBtn;
    public UILabel fMCostLabel;
    public GameObject onekeyFmBtn;

    public UILabel onekeyCostLabel;

    public DictHeroEquip dictHeroEquip;

    public VoInstHero instHero;
    /// <summary>
    /// Null when the equipment has no magic record yet; SetEquipInfo and FMResult branch on this.
    /// </summary>
    Y4.InstEquipMagic instMag;
    Y4.InstHeroEquip instEquip;
    /// <summary>
    /// Not used for display; only handed on to the compose panel when the equip button is pressed.
    /// </summary>
    int equipState;


    public GameObject equipBtn;

    public GameObject thingObj;

    private float oneKeyCost;
    public UILabel infoLabel;
    public UILabel infoLabel1;

    private int fumoType = 1;
    private ArrayList thingList = new ArrayList();
    private bool isFirst = true;


    /// <summary>
    /// All three buttons share BtnHandler, which tells them apart by the clicked object.
    /// </summary>
    void Awake()
    {
        UIEventListener.Get(fmBtn).onClick = BtnHandler;
        UIEventListener.Get(onekeyFmBtn).onClick = BtnHandler;
        UIEventListener.Get(equipBtn).onClick = BtnHandler;

        fmBtn.transform.Find("Label").GetComponent<UILabel>().text = CharConfig.Instance.btnName_fumo;

        onekeyFmBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_onekeyFumo;

        equipBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_equip;
        infoLabel.text = "[869fa6]" + CharConfig.Instance.lbName_fumoInfo;

        infoLabel1.text = CharConfig.Instance.btnName_fumo1;
    }

    /// <summary>
    /// Must run before any other public method, since they all read instHero and dictHeroEquip.
    /// </summary>
    public void SetInfo(VoInstHero vo, DictHeroEquip dict, int state)
    {
        instHero = vo;
        dictHeroEquip = dict;
        equipState = state;
        // instEquip is needed before instMag, because the magic lookup takes the equipment record.
        instEquip = instHero.GetHeroEquip(dict);
        instMag = instHero.getHeroEquipMagic(instEquip);
        SetEquipInfo();
        // StartCoroutine runs LoadBagThing synchronously up to its first yield. On the first call
        // ChangeSlider therefore sums the initially empty list. On later calls the coroutine runs
        // first, so ChangeSlider sees the cleared list plus at most the first rebuilt item.
        if (this.isFirst)
        {
            this.isFirst = false;
            this.ChangeSlider();
            base.StartCoroutine(this.LoadBagThing());
        }
        else
        {
            base.StartCoroutine(this.LoadBagThing());
            this.ChangeSlider();
        }
    }

    void SetEquipInfo()
    {
        DictEquip dictEquip = DictManager.getDataById<DictEquip>(dictHeroEquip.equipId + "");
        Y4.InstPlayerThing voThg = DataLogic.getThingById(dictEquip.thingId + "");

        equip2.SetInfo(dictHeroEquip,instHero);

        // The name is wrapped in an NGUI color tag taken from the equipment's quality color.
        equipName.text = "["  +  ColorManager.getQualityColor(ColorManager.getRpColorByRpId(dictEquip.rpId + "")+"") + "]" + dictEquip.name;

        // Shows 0 when the player owns none of the thing behind this equipment.
        equipNum.text = "[FFDE00][EAE0B5]"+CharConfig.Instance.num+" [-]" + ((voThg == null) ? (0 + "") : (voThg.num + ""));

        equipIntroduce.text = "[869fa6]" + dictEquip.description;

        ArrayList list = DictManager.findData<DictEquipProp>(new string[] { "equipId" }, new object[] { dictHeroEquip.equipId });
        string values = string.Empty;

        for (int i = 0; i < list.Count; i++)
        {
            DictEquipProp dictEquipProp = list[i] as DictEquipProp;
            DictFightProp dictFightProp = DictManager.getDataById<DictFightProp>(dictEquipProp.propId + "");
			// With magic, each line shows the base value plus a bonus. The bonus is the base times
			// the level-up multiplier for this rarity and magic level, truncated. For example,
			// base 200 and multiplier 0.15 give "+30". Only the first matching level-up row is
			// used.
			if(instMag != null){
				DictEquipLevelUp nextLevelUp2 = DictManager.findData<DictEquipLevelUp>(new string[] { "rpId", "level" }, new object[] { dictEquip.rpId, instMag.level })[0] as DictEquipLevelUp;
				values+= ("[EAE0B5]" + dictFightProp.name + ": [-][FFDE00]" + dictEquipProp.fightValue + "[-][61EA17] +" + ((int)(dictEquipProp.fightValue * nextLevelUp2.fightValue)) + "[-]\n");
			}
			else{
				values +=("[EAE0B5]" + dictFightProp.name + ": [-][FFDE00]" + ((int)dictEquipProp.fightValue) + "[-]" + "\n");
			}
         }

        equipProp.text =  values;

    }

    /// <summary>
    /// Clears the old item widgets and rebuilds one ThingItem per eligible bag entry, yielding a
    /// frame after each one. Eligible entries are things of type 1, or ids 168 through 172
    /// inclusive.
    /// </summary>
    IEnumerator LoadBagThing()
    {
        thingList.RemoveRange(0, thingList.Count);
        GameUiHandler.instance.RemoveTableAllChild(thingTable);
        List<VoThings> bagList = DataLogic.thingList;
        for (int i = 0; i < bagList.Count; i++)
        {
            if (bagList[i].dictThing != null)
            {
                if (bagList[i].dictThing.thingTypeId == 1 || (int.Parse(bagList[i].dictThing.id) >= 168 && int.Parse(bagList[i].dictThing.id) <= 172))
                {
                    GameObject bagObj = NGUITools.AddChild(thingTable.gameObject, this.thingObj);
                    ThingItem thingItem = bagObj.GetComponent<ThingItem>();
                    thingItem.SetInfo(bagList[i], this);
                    thingList.Add(thingItem);
                    // Repositioning after every add keeps the table laid out while items arrive
                    // over several frames.
                    this.thingTable.Reposition();
                    yield return 0;
                }
            }
        }
    }

    /// <summary>
    /// Sums the experience the selected items would give: each item's costNum times its exp. For
    /// example, 3 × 10 plus 2 × 50 gives 130. HerosLogic turns that sum into the slider progress
    /// and the coin and diamond costs. The cost label turns red when the player's coins are below
    /// the coin cost.
    /// </summary>
    public void ChangeSlider()
    {
        float expNum = 0.0f;

        foreach (ThingItem fps in thingList)
        {
            expNum += fps.costNum * fps.dictThing.exp;
        }

        DictEquipLevelUp levelUp = HerosLogic.GetEquipLevelUp(this.dictHeroEquip, instHero.heroId);
        DictEquipLevelUp nextLevelUp = HerosLogic.GetNextEquipLevelUp(this.dictHeroEquip, instHero.heroId);
        
        FumoInfo fumoInfo = HerosLogic.GetFomoInfo(this.dictHeroEquip, instHero.heroId, expNum);

        // Kept so BtnHandler can show the diamond cost in the one-key confirmation.
        oneKeyCost = fumoInfo.oneKeyCost;
        onekeyCostLabel.text = "[EAE0B5]" + fumoInfo.oneKeyCost + CharConfig.Instance.zuanshi;

        // At the top level the slider is pinned full. The buttons are hidden only when nothing is
        // selected; otherwise their visibility is left as it was.
        if (fumoInfo.isTop)
        {
            this.slider.value = 1f;
            this.sliderValue.text = "[EAE0B5]Max";

            if (int.Parse(GlobalDataManager.player.coin) >= fumoInfo.coinNum)
            {
                this.fMCostLabel.text = "[EAE0B5]" + DataLogic.ConvertNum(fumoInfo.coinNum) + CharConfig.Instance.coin;
            }
            else
            {
                this.fMCostLabel.text = "[FF0000]" + DataLogic.ConvertNum(fumoInfo.coinNum) + "[-]" + CharConfig.Instance.coin;
            }
            if (expNum == 0)
            {
                this.fmBtn.SetActive(false);
                this.fMCostLabel.gameObject.SetActive(false);
                this.onekeyFmBtn.SetActive(false);
                this.onekeyCostLabel.gameObject.SetActive(false);
            }
        }
        else
        {
            if (float.Parse(GlobalDataManager.player.coin) >= fumoInfo.coinNum)
            {
                this.fMCostLabel.text = "[EAE0B5]" + DataLogic.ConvertNum(fumoInfo.coinNum) + CharConfig.Instance.coin;
            }
            else
            {
                this.fMCostLabel.text = "[FF0000]" + DataLogic.ConvertNum(fumoInfo.coinNum) + "[-]" + CharConfig.Instance.coin;
            }

            // The else branch always re-shows both buttons and their cost labels, undoing the
            // hiding done at the top level.
            this.slider.value = fumoInfo.leftNum / fumoInfo.maxNum;
            this.sliderValue.text = "[EAE0B5]" + fumoInfo.leftNum + "/" + fumoInfo.maxNum;
            this.fmBtn.SetActive(true);
            this.fMCostLabel.gameObject.SetActive(true);
            this.onekeyFmBtn.SetActive(true);
            this.onekeyCostLabel.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Returns false when the equipment has no level-up table, has no next level, or the selected
    /// experience already reaches the remaining value. For example, 130 selected against 500
    /// remaining returns true.
    /// </summary>
    public bool CheckCanFumo()
    {
        ArrayList list = HerosLogic.GetEquipLevelUpList(this.dictHeroEquip);

        if (list == null)
        {
            return false;
        }

        DictEquipLevelUp nextLevelUp = HerosLogic.GetNextEquipLevelUp(this.dictHeroEquip, instHero.heroId);

        if (nextLevelUp == null)
        {
            return false;
        }
        float fomoValue = HerosLogic.GetHeroFomoLeftValue(this.dictHeroEquip, instHero.heroId);
        float expNum = 0.0f;

        foreach (ThingItem fps in thingList)
        {
            expNum += fps.costNum * fps.dictThing.exp;
        }

        if (expNum >= fomoValue)
        {
            return false;
        }

        return true;
    }

    void BtnHandler(GameObject obj)
    {
        SoundManager.clickSound();
        if (obj == fmBtn)
        {
            this.FumoHelper(1);
        }
        else if (obj == onekeyFmBtn)
        {
            // OnekeyFumo runs only if the player confirms the message box.
            MessageBox.Show(new Action(OnekeyFumo), string.Format(_("[EAE0B5]确定花费[61EA17]{0}[-]个钻石一键附魔？[-]"), oneKeyCost),CharConfig.Instance.fumo);
        }
        else if (obj == equipBtn)
        {
            GameObject compose = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/hero/composePanel") as GameObject, 0, true);
            compose.GetComponent<ComposePanelHandler>().SetInfo(instHero, dictHeroEquip, equipState);
            // This panel is replaced by the compose panel; OnDestroy sees that panel and skips the
            // hero effect.
            Destroy(this.gameObject);
        }
    }

    void OnekeyFumo()
    {
        FumoHelper(2);
    }

    /// <summary>
    /// Builds two parallel comma-separated lists of item pids and counts, skipping items with no
    /// data or a zero count. For example, pids a and b with counts 3 and 2 give "a,b" and "3,2".
    /// Type 1 is the normal enchant and type 2 the one-key enchant; both go in request "20".
    /// </summary>
    void FumoHelper(int type)
    {
        fumoType = type;
        string pid = string.Empty;
        string num = string.Empty;

        for (int i = 0; i < thingList.Count; i++)
        {
            ThingItem fp = thingList[i] as ThingItem;
            if (fp.dictThing == null || fp.costNum <= 0)
            {
                continue;
            }

            // Checking num rather than pid decides whether a separator is needed, because both
            // strings grow together.
            if (num.Length != 0)
            {
                pid += ("," + fp.voThings.pid);
                num += ("," + fp.costNum);
            }
            else
            {
                pid += fp.voThings.pid;
                num += (fp.costNum + "");
            }
        }


        Common.netRequest("20", FMResult, true, new string[] {this.instEquip.pid,pid,num,type+""});

    }

    /// <summary>
    /// Only flag 1 is handled; any other reply changes nothing.
    /// </summary>
    void FMResult(Y4.ReponseBody data)
    {
        if (data.flag == 1)
        {
            GameObject fumoEffect = NGUITools.AddChild(this.slider.gameObject, ResManager.getRes("heros/effect/Efc_UI_fumo_tiao") as GameObject);
           
            fumoEffect.AddComponent<EffectPlayOnDestroy>();
            GlobalDataManager.player = data.instPlayerTeam[0];
            // The level check must come before SetInfo, because SetInfo reloads instMag and the
            // old level would be lost. With no earlier magic record, any level above 0 counts as
            // an increase.
            if (instMag != null)
            {
                if (int.Parse(data.instEquipMagic[0].level) > int.Parse(instMag.level))
                {
                    base.StartCoroutine(equip2.PlayFumoEffect());
                }
            }
            else
            {
                if (int.Parse(data.instEquipMagic[0].level) > 0)
                {
                    base.StartCoroutine(equip2.PlayFumoEffect());
                }
            }

            DataLogic.addHeroEquipMagic(data.instEquipMagic,false);
            DataLogic.addTings(new ArrayList());
            // Re-running SetInfo redraws stats, items and slider from the data just stored above.
            SetInfo(instHero, dictHeroEquip, equipState);
            HerosPanelHandler.instance.UpDatePanel(instHero);
        }
    }

    /// <summary>
    /// Restores the hero panel effect only when no compose panel is open and the hero panel still
    /// exists.
    /// </summary>
    void OnDestroy()
    {
        GameObject fumoPanel = GameObject.Find("composePanel");
        if (HerosPanelHandler.instance != null && fumoPanel == null)
        {
            HerosPanelHandler.instance.ShowEffect(true);
        }
    }
}
