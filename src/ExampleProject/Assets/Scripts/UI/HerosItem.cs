/*
 * Shows one hero in a list. SetInfo stores the hero instance, then LoadHandler resets the item to
 * unselected and sets the head sprite, level, star strip width and the quality sprites taken from
 * the hero's rp record. Selected switches between the two background objects.
 */
using UnityEngine;
using I10NLibrary.Extensions;

public class HerosItem : MonoBehaviour
{
    public UILabel levelLabel;
	public UISprite starGird;

	public UISprite bg;
	public UISprite frame;
	public UISprite qualityGrain;
	private GameObject star;

    public GameObject selectBg;
    public GameObject unSelectBg;
	public UISprite headTexture;
    public UISprite heroTypeBg;
    public UISprite heroType;

	public VoInstHero instHero;

    public void SetInfo(VoInstHero vo)
    {
        instHero = vo;

        LoadHandler();
    }

    private void LoadHandler()
    {
        selectBg.SetActive(false);
        unSelectBg.SetActive(true);

        headTexture.spriteName = instHero.heroId;

        levelLabel.text = "[FFFFFF]" + instHero.level;


        heroType.spriteName = "headType" + instHero.dictHero.heroTypeId;

        // Each star adds 29 to the strip width, so 4 stars give 116.
        starGird.width = 29 * int.Parse(instHero.star);
        DictRp rp = DictManager.getDataById<DictRp>(instHero.rpId);

        this.heroTypeBg.spriteName = "typeQuality" + rp.rpColor;
        this.bg.spriteName = "mainQualityBg" + rp.rpColor;
        this.frame.spriteName = "mainQualityFrame" + rp.rpColor;
		this.qualityGrain.gameObject.SetActive(true);
			
		// An inner colour of 0 means no grain, so the grain object is hidden instead of given a
		// sprite.
		if (rp.rpInnerColor != 0) {
			this.qualityGrain.spriteName = "mainQualityGrain" + rp.rpInnerColor;
		} else {
			this.qualityGrain.gameObject.SetActive(false);
		}

        CheckSelfRedPoint();
    }

    
    public void CheckSelfRedPoint()
    {

    }

    public void Selected(bool sel)
    {
        selectBg.SetActive(sel);
        unSelectBg.SetActive(!sel);
    }


}
