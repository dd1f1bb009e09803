/*
 * One hero row on the win panel. A null hero hides the hero visuals and shows a placeholder
 * pattern. Otherwise it sets quality sprites and the portrait, adds a level-up effect when the
 * response level is above the locally stored level, adds star icons, and sets exp from condition
 * prop "6". Finally it stores the hero locally through DataLogic.addHeros.
 */
using UnityEngine;
using Y4;
using I10NLibrary.Extensions;

public class ResultItemHandler : ExtendedMonoBehaviour
{
    public GameObject pattenBg;
    public UILabel expLabel;
    public UILabel expValueLabel;
    public UILabel killLabel;
    public UILabel killValueLabel;
    public UISlider scorllBar;
    public UILabel scorllBarLabel;
    public UISprite itemBg;
    public UISprite frameGrain;
    public UISprite frameBg;
    public UITexture itemTexture;
    public GameObject upLevel;
    public UIGrid starGird;
    private GameObject star;
    public UILabel levelLabel;

    /// <summary>
    /// Caption labels, set on every call whether or not a hero is given.
    /// </summary>
    public UILabel killlabel;
    public UILabel getExp;

    public void setInfo(InstHero hero, ReponseBody data)
    {
        killlabel.text = "[EAE0B5]" + _("击杀数");
        getExp.text = "[EAE0B5]" + _("获得经验值");

        upLevel.SetActive(false);
        if (hero == null)
        {
            expLabel.gameObject.SetActive(false);
            expValueLabel.gameObject.SetActive(false);
            killLabel.gameObject.SetActive(false);
            killValueLabel.gameObject.SetActive(false);
            scorllBar.gameObject.SetActive(false);
            itemBg.gameObject.SetActive(false);
            frameBg.gameObject.SetActive(false);
            itemTexture.gameObject.SetActive(false);
            frameGrain.gameObject.SetActive(false);
            pattenBg.SetActive(true);
        }
        else
        {
            // The locally held hero from before this result. Comparing its level with hero.level
            // finds level-ups, so it must be read before addHeros at the end.
            VoInstHero vo = DataLogic.getHeroById(hero.heroId);
            DictRp dictrp = DictManager.getDataById<DictRp>(hero.rpId);
            itemBg.spriteName = "mainQualityBg" + dictrp.rpColor;
            frameBg.spriteName = "mainQualityFrame" + dictrp.rpColor;
            frameGrain.spriteName = "mainQualityGrain" + dictrp.rpInnerColor;
            itemTexture.mainTexture = ResManager.getRes(UrlManager.BattlePhoto + hero.heroId) as Texture;
            
            killLabel.gameObject.SetActive(false);
            killValueLabel.enabled = false;
            // Local level 10 with response level 11 adds the effect at x -85.
            if (int.Parse(vo.level) < int.Parse(hero.level))
            {
                GameObject g = NGUITools.AddChild(gameObject, ResManager.getRes("eff/Efc_UI_touxiang_shengji") as GameObject);
                g.transform.localPosition = new Vector3(-85, 0, 0);
            }
            levelLabel.text = "[FFFFFF]" + hero.level;
            // Adds one star icon for each star of the locally held hero.
            for (int i = 0; i < int.Parse(vo.star); i++)
            {
                star = ResManager.getRes("array/star") as GameObject;
                NGUITools.AddChild(starGird.gameObject, star);
            }
            starGird.Reposition();
            expValueLabel.text = "0";
            // The bar shows full unless an exp condition below sets it.
            scorllBar.value = 1;
            foreach (var item in data.condition)
            {
                int type = int.Parse(item.conditionTypeId);
                string obj = item.conditionObj;
                string value = item.conditionValue;
                if (type == 1)
                {
                    DictPlayerBaseProp dictPlayerBaseProp = DictManager.getDataById<DictPlayerBaseProp>(obj);
                    // Prop id "6" is the hero exp reward; only it changes the exp label and bar.
                    if (dictPlayerBaseProp.id == 6+string.Empty)
                    {
                        expValueLabel.text = "[FFDE00]" + ((int)float.Parse(value));
                        DictHeroLevelUp dictHeroLevelUp = DictManager.getDataById<DictHeroLevelUp>(hero.level);
                        float oldexp = 0;
                        if (int.Parse(hero.level) > 1)
                        {
                            oldexp = DictManager.getDataById<DictHeroLevelUp>((int.Parse(hero.level) - 1) + string.Empty).exp;
                        }
                        if (dictHeroLevelUp != null)
                        {
                            // Bar value is hero exp over the exp of its level's entry, so 40 of
                            // 200 gives 0.2.
                            scorllBar.value = float.Parse(hero.exp) / dictHeroLevelUp.exp;
                        }
                    }
                }
            }
            // Stored after the level comparison, so the local data holds the new level for later
            // rows and screens.
            DataLogic.addHeros(new System.Collections.Generic.List<InstHero>() { hero }, false);
        }
    }
}
