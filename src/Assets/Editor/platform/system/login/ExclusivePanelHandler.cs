/*
 * Shows a hero's exclusive item: its name and level, success rate, required material count, and a
 * list of props for each level up to the next one, and sends the upgrade request. SetInfo waits a
 * frame, resets the prop list's scroll when the hero changes, then calls Load. Load rebuilds every
 * label from the hero's DictZhuanShu rows and stores the consume row and held item that
 * UpLevelHandler later checks. upExclusive compares the level saved before the request with the
 * returned one to tell success from failure, then calls Load again.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Y4;

#pragma warning disable 109
public class ExclusivePanelHandler : I10NLibrary.Extensions.ExtendedMonoBehaviour
{
    public UILabel zsName;
    public UILabel zsProp;
    public UILabel zsRete;
    public UILabel zsReteLb;
    public UILabel costValue;
    public UILabel costLb;
    public UILabel maxLb;
    public UITexture costTexture;
    public UITexture iconTexture;
    public GameObject upBtn;
    private VoInstHero instHero;
    /// <summary>
    /// Both fields are set only in Load, for the current level's row, and are read by
    /// UpLevelHandler.
    /// </summary>
    private DictZhuanShuConsume dictconsume;
    private InstPlayerThing thing;
    /// <summary>
    /// Holds the level from just before the upgrade request, for comparison in upExclusive.
    /// </summary>
    private string zhuanShuLevel = string.Empty;

    void Start()
    {
        UIEventListener.Get(upBtn).onClick = UpLevelHandler;
        upBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_upLevel;
        zsReteLb.text = "[EAE0B5]" + CharConfig.Instance.lbName_rate;
        costLb.text = "[EAE0B5]" + CharConfig.Instance.lbName_cost;

    }

    public IEnumerator SetInfo(VoInstHero vo)
    {
        yield return 0;
        // The scroll is reset only on the first call or when the hero changes, so refreshing the
        // same hero keeps the list position.
        if (instHero == null || instHero.heroId != vo.heroId)
        {
            SpringPanel.Begin(zsProp.transform.parent.gameObject, new Vector3(284f, 217f), 1);
        }

        instHero = vo;
        Load();
    }

    void Load()
    {
        // A level of 0 or below is shown as level 1, and zhuanShuLevel must be numeric.
        int level = int.Parse(instHero.zhuanShuLevel);
        if (level <= 0)
            level = 1;
        // The upgrade controls are shown again first, because the max-level branch below hides
        // them.
        upBtn.gameObject.SetActive(true);
        zsReteLb.gameObject.SetActive(true);
        costLb.gameObject.SetActive(true);
        costTexture.gameObject.SetActive(true);
        maxLb.text = string.Empty;
        string prop = string.Empty;
        ArrayList list = DictManager.findData<DictZhuanShu>(new string[] { "heroId" }, new object[] { instHero.heroId });
        for (int i = 0; i < list.Count; i++)
        {
            DictZhuanShu dict = list[i] as DictZhuanShu;
            // Rows up to one level above the current level contribute props. With level 3, levels
            // 1 to 3 are colored by quality, level 4 is grey, and higher levels are skipped.
            if (dict.level <= level + 1)
                prop += AddProp(dict.level, level);
            if (dict.level == level)
            {
                zsName.text = "[" + ColorManager.getQualityColor(ColorManager.getRpColorByRpId(dict.rpId + "")) + "]" + dict.name + "[-][FFFFFF]" + CharConfig.Instance.level + "  " + dict.level + "[-]";
                zsRete.text = "[FFFFFF]" + dict.prob + "%";
                // Takes the first consume row for this level; if the lookup returns no rows,
                // indexing [0] throws.
                dictconsume = DictManager.findData<DictZhuanShuConsume>(new string[] { "zhuanShuLevel" }, new object[] { dict.level })[0] as DictZhuanShuConsume;
                thing = DataLogic.getThingById(dictconsume.conditionObj + "");
                // With none of the material held, the count shows as a red 0. Otherwise it is
                // green when the held amount meets the requirement and red when it falls short.
                if (thing == null)
                {
                    costValue.text = "[FF0000]0[-]/" + dictconsume.conditionValue;
                }
                else
                {
                    if (float.Parse(thing.num) >= dictconsume.conditionValue)
                        costValue.text = "[61EA17]" + thing.num + "[-]/" + dictconsume.conditionValue;
                    else
                        costValue.text = "[FF0000]" + thing.num + "[-]/" + dictconsume.conditionValue;
                }
                costTexture.mainTexture = ResManager.getRes(UrlManager.ThingsUrl + dictconsume.conditionObj) as Texture;
                iconTexture.mainTexture = ResManager.getRes("img/heros/zhuanshu/" + dict.imageId) as Texture;
            }
            // Max level is detected as the current level's row being the last row returned, so
            // this depends on the lookup's order.
            if (dict.level == level && i == list.Count - 1)
            {
                zsRete.text = string.Empty;
                costValue.text = string.Empty;
                upBtn.gameObject.SetActive(false);
                zsReteLb.gameObject.SetActive(false);
                costLb.gameObject.SetActive(false);
                costTexture.gameObject.SetActive(false);
                maxLb.text = string.Format("[{0}]" + CharConfig.Instance.maxLevel + "[-]", "FF0000");
            }
        }
        zsProp.text = prop;
    }

    string AddProp(int level, int curLevel)
    {
        string text = string.Empty;
        // Prop rows are matched on zhuanShuId equal to the level as text, and only the first match
        // is used.
        ArrayList list = DictManager.findData<DictZhuanShuProp>(new string[] { "zhuanShuId" },
                                                                           new object[] { level + "" });
        if (list.Count > 0)
        {
            DictZhuanShuProp dictPro = list[0] as DictZhuanShuProp;
            DictFightProp dict = DictManager.getDataById<DictFightProp>(dictPro.propId + "");
            if (level < curLevel + 1)
                text += "[EAE0B5]" + CharConfig.Instance.level + "  " + level + ": [-][" + ColorManager.getQualityColor(ColorManager.getRpColorByRpId(dictPro.rpId + "")) + "]"
                    + dict.name + "  +" + dictPro.fightValue + "[-]\n";
            else if (level == curLevel + 1)
                text += "[666666]" + CharConfig.Instance.level + "  " + level + ": " + dict.name + "  +" + dictPro.fightValue + "[-]\n";
        }
        return text;
    }

    void UpLevelHandler(GameObject obj)
    {
        // The held count, parsed as an int, must reach conditionValue; otherwise a message opens
        // the upStar panel for that material.
        if (thing != null && int.Parse(thing.num) >= dictconsume.conditionValue)
        {
            zhuanShuLevel = instHero.zhuanShuLevel;
            SoundManager.clickSound();
            Common.netRequest("34", upExclusive, true, new string[] { instHero.heroId });
        }
        else
        {
            DictThing dict = DictManager.getDataById<DictThing>(dictconsume.conditionObj + "");
            MessageBox.Show(() =>
            {
                GameObject upStarPanel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/hero/upstar/upStar") as GameObject, 0, true);
                upStarPanel.GetComponent<UpstarPanelHandler>().SetInfo(dictconsume.conditionObj + "", 1);
            }, string.Format(_("[EAE0B5]{0}数量不足是否前往获取[-]"), dict.name), CharConfig.Instance.enter);
        }
    }

    void upExclusive(ReponseBody data)
    {
        if (data.flag == 1)
        {
            // An unchanged level after a successful reply means the upgrade roll failed, so only a
            // warning shows. A change plays an effect that is destroyed after one second.
            if (zhuanShuLevel == instHero.zhuanShuLevel)
            {
                SystemManager.ShowWarnInfo("[EAE0B5]" + CharConfig.Instance.upFaile + "[-]");
            }
            else
            {
                GameObject effGo = NGUITools.AddChild(iconTexture.gameObject, ResManager.getRes("MUI/hero/effect/Efc_UI_zhuanshu_shengji") as GameObject);
                Destroy(effGo, 1);
                effGo.transform.localPosition = new Vector3(2.600235f, -3.799982f, 0);
            }
            // The new level is taken from the first hero in the reply and written back through
            // DataLogic.
            instHero.zhuanShuLevel = data.instHero[0].zhuanShuLevel;
            DataLogic.addHeros(new ArrayList() { instHero }, false);
            // From level 5 upward, the list scrolls to y = 270 + (level - 5) * 32, so level 7
            // gives 334.
            if (int.Parse(instHero.zhuanShuLevel) >= 5)
            {
                SpringPanel.Begin(zsProp.transform.parent.gameObject, new Vector3(284f, 270 + (int.Parse(instHero.zhuanShuLevel) - 5) * 32), 1);
            }
            Load();
            if (HerosPanelHandler.instance != null)
                HerosPanelHandler.instance.UpDatePanel(DataLogic.getHeroById(instHero.heroId));
        }

    }
}
