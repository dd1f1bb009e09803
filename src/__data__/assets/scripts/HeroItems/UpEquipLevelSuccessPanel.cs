/*
 * SuccessHeroItem fills one hero card with a portrait, a level, one star per star point and
 * quality sprites taken from the hero's DictRp row. UpEquipLevelSuccessPanel shows a before/after
 * comparison of a rank (rpId) increase. It fills the right card and stats from the current rpId,
 * lowers rpId by one to fill the left side, then puts rpId back. Closing the panel plays a click
 * sound, and OnDestroy asks HerosPanelHandler to show its effect again.
 */
using UnityEngine;
using System.Collections;
using I10NLibrary;
using System.Collections.Generic;
using Y4;

public class SuccessHeroItem : MonoBehaviour
{

    public VoInstHero instHero;
    public UILabel levelLabel;
    public UIGrid starGird;
    public UISprite bg;
    public UISprite frame;
    public UISprite qualityGrain;
    GameObject star;
    public UITexture headTexture;
    public void SetInfo(VoInstHero vo)
    {
        // Unity runs a coroutine's body up to its first yield inside StartCoroutine. LoadHandler
        // yields only at its end, so the card reads instHero before SetInfo returns. The panel
        // relies on this when it changes rpId between the two cards.
        instHero = vo;
        StartCoroutine(LoadHandler());
    }
    IEnumerator LoadHandler()
    {

        headTexture.mainTexture = ResManager.getRes(UrlManager.BattlePhoto + instHero.heroId) as Texture;

        levelLabel.text = "[FFFFFF]" + instHero.level;

        // Old stars are removed first so a reused card does not keep stars from an earlier hero.
        GameUiHandler.instance.RemoveGridAllChild(starGird);

        // The star string is parsed as a count, so "3" adds three copies of the star prefab.
        for (int i = 0; i < int.Parse(instHero.star); i++)
        {
            star = ResManager.getRes("array/star") as GameObject;
            NGUITools.AddChild(starGird.gameObject, star);
        }
        starGird.Reposition();
        DictRp rp = DictManager.getDataById<DictRp>(instHero.rpId);

        bg.spriteName = "mainQualityBg" + rp.rpColor;
        frame.spriteName = "mainQualityFrame" + rp.rpColor;
        // The grain is re-enabled first because an earlier hero with inner colour 0 may have
        // hidden it.
        qualityGrain.gameObject.SetActive(true);
        if (rp.rpInnerColor != 0)
        {
            qualityGrain.spriteName = "mainQualityGrain" + rp.rpInnerColor;
        }
        else
        {
            qualityGrain.gameObject.SetActive(false);
        }
        yield return 0;
    }


}
public class UpEquipLevelSuccessPanel : MonoBehaviour
{
    public SuccessHeroItem leftItem;
    public SuccessHeroItem rightItem;
    public UILabel leftLb;
    public UILabel rightLb;
    public UILabel propNameLb;
    public UILabel skillNameLb;
    public UITexture skillIcon;
    public GameObject skillBg;
    public GameObject BgBtn;
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(BgBtn).onClick = CloseHandler;
    }
    public void SetInfo(VoInstHero instHero)
    {
        skillIcon.gameObject.SetActive(false);
        skillBg.SetActive(false);
        skillNameLb.text = string.Empty;
        DictRp  cRpNow =DictManager.getDataById<DictRp>( instHero.rpId); 
        System.Collections.ArrayList list = DictManager.findData<DictHeroSkill>(new string[] { "heroId" },new object[] { instHero.heroId });
        foreach (DictHeroSkill dHeroSkill in list)
        {
            var cSkill=DictManager.getDataById<DictSkill>(dHeroSkill.skillId+"");
            // Skill types 5 and 6 never show an unlock line.
            if (cSkill.skillTypeId!=5&&cSkill.skillTypeId!=6)
            {
                // A skill shows only when its type equals the new rank colour (2, 3 or 4) and the
                // inner colour is 0. For example, rpColor 3, inner 0 and skill type 3 match. If
                // several skills match, the last one in the list sets the icon and text.
                if ((cSkill.skillTypeId == 2&&cRpNow.rpColor==2&&cRpNow.rpInnerColor==0)||(cSkill.skillTypeId==3&&cRpNow.rpColor==3&&cRpNow.rpInnerColor==0)||(cSkill.skillTypeId==4&&cRpNow.rpColor==4&&cRpNow.rpInnerColor==0))
                {

                    skillIcon.gameObject.SetActive(true);
                    skillIcon.mainTexture = ResManager.getRes("img/heros/skill/" + cSkill.image) as Texture;
                    skillNameLb.text = "[EAE0B5]" + CharConfig.Instance.open + "[FFCC66]" + cSkill.skillName + "[-]" + CharConfig.Instance.skill + "[-]";
                    skillBg.SetActive(true);
                    

                }

            }
           
        }

        propNameLb.text = "[EAE0B5]" + CharConfig.Instance.propName1;
        // This takes the first row for the hero and the current rank. If no row exists, the [0]
        // index throws.
        DictHeroRpProp rightRpProp = DictManager.findData<DictHeroRpProp>(new string[] { "heroId", "rpId" },new object[] { instHero.heroId, instHero.rpId })[0] as DictHeroRpProp;
        string tmp = string.Empty;
        tmp = tmp + rightRpProp.powerRatio + "\n";
        tmp = tmp + rightRpProp.agileRatio + "\n";
        tmp = tmp + rightRpProp.wisdomRatio + "\n";
        tmp = tmp + rightRpProp.speed + "\n";
       
        tmp = tmp + HeroFightValueHandler.getFightValue(instHero);
        rightItem.SetInfo(instHero);
        rightLb.text = "[61EA17]" + tmp;

        // The rank is lowered only for a moment, for example "12" to "11", so the fight value and
        // left card show the previous rank.
        instHero.rpId = (int.Parse(instHero.rpId) - 1) + "";

        DictHeroRpProp leftRpProp = DictManager.findData<DictHeroRpProp>(new string[] { "heroId", "rpId" }, new object[] { instHero.heroId, instHero.rpId })[0] as DictHeroRpProp;
        string tmp2 = string.Empty;
        tmp2 = tmp2 + leftRpProp.powerRatio + "\n";
        tmp2 = tmp2 + leftRpProp.agileRatio + "\n";
        tmp2 = tmp2 + leftRpProp.wisdomRatio + "\n";
        tmp2 = tmp2 + leftRpProp.speed + "\n";
       
        tmp2 = tmp2 + HeroFightValueHandler.getFightValue(instHero);
        leftItem.SetInfo(instHero);
        leftLb.text = "[FFCC66]" + tmp2;

        // This puts the rank back. Without it, the shared hero object would keep the lower rpId.
        instHero.rpId = (int.Parse(instHero.rpId) + 1) + "";

    }
    void CloseHandler(GameObject obj)
    {
        SoundManager.clickSound();
        // This removes the parent of the clicked background object.
        GameUiHandler.instance.RemoveToGameUi(obj.transform.parent.gameObject);
    }

    void OnDestroy()
    {
        if (HerosPanelHandler.instance != null)
        {
            HerosPanelHandler.instance.ShowEffect(true);
        }
    }
}
