/*
 * Fills one hero list entry in one of three modes that setInfo picks: an owned hero when an
 * instance exists, collected pieces when a thing exists, and otherwise an unowned hero.
 * LoadHandler first turns the shared sprites back on and hides the red point. It then shows level,
 * stars, grain and red point for an owned hero. For pieces it compares the count with the
 * synthesis requirement to set canGet and the progress bar. For an unowned hero it shows zero
 * progress.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using I10NLibrary.Extensions;

public class HerosListItemHandler : MonoBehaviour
{
    public UISprite levelBg;
    public UILabel levelLabel;
    public UISprite starGird;

    public UISprite bg;
    public UISprite frame;
    public UISprite heroTypeBg;
    public UISprite heroType;
	public UISprite qualityGrain;
	private GameObject star;

    public UISprite selectBg;
    public UISlider slider;
    public UILabel progressValue;

    /// <summary>
    /// 0 = owned hero, 1 = pieces held, 2 = neither; set only in setInfo.
    /// </summary>
    private int showType;

    public HeroInfoThread.HeroInfo heroInfo;

    public bool canGet;
	public UISprite photo;

	public GameObject redPoint;

    public void setInfo(HeroInfoThread.HeroInfo heroInfo)
    {
        this.heroInfo = heroInfo;
        if (heroInfo.instHero != null)
        {
            showType = 0;
        }
        else if (heroInfo.thing != null)
        {
            showType = 1;
        }
        else
        {
            showType = 2;
        }

        LoadHandler();
    }


    private void LoadHandler()
    {
        // Stays 1 for the piece and unowned modes; only an owned hero replaces it with its rp
        // colour.
        int rpColor = 1;
		this.heroTypeBg.enabled = true;
        this.bg.enabled = true;
        this.frame.enabled = true;
        // Hidden first so it is shown only when the owned-hero check below finds red-point
        // entries.
        this.redPoint.SetActive(false);
		photo.spriteName = heroInfo.dictHero.id;

		heroType.enabled = true;
        heroType.spriteName = "headType" + heroInfo.dictHero.heroTypeId;
        if (showType == 0)
        {
			this.selectBg.enabled = false;
            levelBg.enabled = true;
            levelLabel.enabled = true;
            levelLabel.text = "[FFFFFF]" + heroInfo.instHero.level;

            starGird.enabled = true;
            // 29 per star, so 3 stars give a width of 87.
            starGird.width = 29 * int.Parse(heroInfo.instHero.star);
            DictRp rp = DictManager.getDataById<DictRp>(heroInfo.instHero.rpId);
            rpColor = rp.rpColor;

			this.qualityGrain.gameObject.SetActive(true);
			if (rp.rpInnerColor != 0) {
                this.qualityGrain.enabled = true;
				this.qualityGrain.spriteName = "mainQualityGrain" + rp.rpInnerColor;
			}

            this.slider.gameObject.SetActive(false);
            this.progressValue.gameObject.SetActive(false);

            //最后检查红点。
            List<int> redInfo = RedLogic.CheckHeroRedInfo(heroInfo.instHero.heroId);
            if (redInfo.Count > 0)
            {
                this.redPoint.SetActive(true);
            }
        }
        else if (showType == 1)
        {
            ArrayList al = DictManager.findData<DictHeroSynthesisConsume>(new string[]{"conditionObj"},new object[]{heroInfo.thing.thingId});
            // Uses the first synthesis record whose condition object is this piece's thing id.
            DictHeroSynthesisConsume cons =  al[0] as DictHeroSynthesisConsume;

            // num is a string; once it reaches the required count the bar is full and canGet is
            // true.
            if (int.Parse(heroInfo.thing.num) >= cons.conditionValue)
            {
                canGet = true;
                slider.value = 1;
                progressValue.text = CharConfig.Instance.canCall;
            }
            else
            {
                canGet = false;
                // The float cast avoids integer division, e.g. 15 of 30 gives 0.5 and the text
                // "15/30".
                slider.value = (float)int.Parse(heroInfo.thing.num) / cons.conditionValue;
                progressValue.text = heroInfo.thing.num + "/" + cons.conditionValue;
            }
        }
        else if (showType == 2)
        {
			// With no pieces held, the requirement comes from the first synthesis record for this
			// hero id.
			List<DictHeroSynthesisConsume> synths = DictManager.FindData<DictHeroSynthesisConsume>(new string[]{"heroId"}, new object[]{heroInfo.dictHero.id});
			slider.value = 0;
			progressValue.text = "0/" + synths[0].conditionValue;
        }

		// Runs for every mode, so the quality sprites always reflect rpColor as resolved above.
		this.heroTypeBg.spriteName = "typeQuality" + rpColor;
		this.bg.spriteName = "mainQualityBg" + rpColor;
		this.frame.spriteName = "mainQualityFrame" + rpColor;
    }
}
