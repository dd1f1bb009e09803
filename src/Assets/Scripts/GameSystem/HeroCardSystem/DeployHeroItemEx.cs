/*
 * Extends the deploy list item with health and skill bars and a dead state, fed by PVP data of
 * type InstBloodPVPAttr. SetHeroInfo stores that data and fills the bars. UpHero then blocks dead
 * heroes and passes the stored 1-based slot to DeployCtrl.DownOrUpHandler, so SetHeroInfo must run
 * before a click for that slot to be used. SetInfo(InstBloodPVPAttr) only fills the icon visuals.
 */
using UnityEngine;
using Y4;

public class DeployHeroItemEx : DeployHeroItem
{
    /// <summary>
    /// 伙伴血量条
    /// </summary>
    public UISlider slider1;

    /// <summary>
    /// 伙伴技能条
    /// </summary>
    public UISlider slider2;

    /// <summary>
    /// 战死GameObject
    /// </summary>
    public GameObject dieGo;

    /// <summary>
    /// 置灰GameObject
    /// </summary>
    public GameObject disabledGo;

    /// <summary>
    /// 是否阵亡
    /// </summary>
    private bool isDie;


    #region PVP排名数据
    /// <summary>
    /// PVP排名数据
    /// </summary>
    private InstBloodPVPAttr pvpInfo;

    /// <summary>
    /// 设置血量; 
    /// </summary>
    /// <param name="pvp">NULL: slider1 = 1</param>

    public void SetHeroInfo(InstBloodPVPAttr pvp)
    {
        // With no PVP data the hero shows a full health bar and an empty skill bar, and pvpInfo
        // stays unset, so UpHero passes slot 0.
        if (pvp == null)
        {
            slider1.value = 1;
            slider2.value = 0;
            return;
        }

        pvpInfo = pvp;
        if (pvpInfo.isDie.Equals("1"))
        {
            isDie = true;
            disabledGo.SetActive(true);
            dieGo.SetActive(true);
            selectedGo.SetActive(false);
        }

        // A blood value of "0.0" shows as full, not empty; otherwise the bar is blood over
        // bloodFull, so "450" of "900" gives 0.5.
        if (pvpInfo.isDie.Equals("1"))
        {
            slider1.value = 0;
        } else if (pvpInfo.blood.Equals("0.0"))
        {
            slider1.value = 1;
        } else
        {
            slider1.value = float.Parse(pvpInfo.blood) / float.Parse(pvpInfo.bloodFull);
        }

        // magic is scaled by 1000, so "250" fills a quarter of the bar.
        slider2.value = float.Parse(pvpInfo.magic) / 1000;
    }

    public override void OnClick()
    {
        SoundManager.clickSound();
        UpHero(false, true);
    }
    #endregion

    /// <summary>
    /// Mod 与 下阵 最终调用者 DeployCtrl 类 中 DownOrUpHandler 方法
    /// 上阵 下阵 切换
    /// </summary>
    /// <param name="autoUp">false: 切换 isUp 状态</param>
    /// <param name="createModel"></param>
    public override void UpHero(bool autoUp = true, bool createModel = false)
    {
        if (isDie)
        {
            return;
        }
        // Unlike the base method, only the six-model cap is checked here, with no per-function
        // limit.
        if (!isUp && DeployCtrl.Instance.modelList.Count == 6)
        {
            return;
        }
        if (!autoUp)
        {
            isUp = !isUp;
        }

        selectedGo.SetActive(isUp);
        disabledGo.SetActive(isUp);

        if (createModel)
        {
            int posIndex = pvpInfo == null ? 0 : int.Parse(pvpInfo.position);
            DeployCtrl.Instance.DownOrUpHandler(InstHero, isUp, autoUp, null, posIndex);
        }
    }

    /// <summary>
    /// SetInfo 伙伴图标
    /// </summary>
    /// <param name="instHero"></param>
    public void SetInfo(InstBloodPVPAttr instHero)
    {
        DictHero heroDict = DictManager.getDataById<DictHero>(instHero.heroId);
        DictRp rpData = DictManager.getDataById<DictRp>(instHero.rpId);
        bk.spriteName = "mainQualityFrame" + rpData.rpColor;
        bg.spriteName = "mainQualityBg" + rpData.rpColor;
        img.mainTexture = ResManager.getRes(UrlManager.BattlePhoto + heroDict.image) as Texture;
        levelLbl.text = instHero.heroLevel;
        // Multiplies the current width, so a star value of "3" turns a width of 20 into 60.
        star.width *= int.Parse(instHero.star);
        if (typeSpritebg != null)
        {
            typeSpritebg.spriteName = string.Format("typeQuality{0}", rpData.rpColor);
        }
        if (typeSprite != null)
        {
            typeSprite.spriteName = string.Format("headType{0}", heroDict.heroTypeId);
        }
    }

    public override void DownHero()
    {
        base.DownHero();
        disabledGo.SetActive(false);
    }
}
