/*
 * Fills a hero card for the level-up screen with a portrait, stars and quality sprites from
 * DictRp, plus a hero-type icon on a background coloured by rank.
 */
using UnityEngine;
using System.Collections;
using Y4;

public class UpLevelHeroItem : MonoBehaviour
{
    public VoInstHero instHero;
    public UIGrid starGird;
    public UISprite bg;
    public UISprite frame;
    public UISprite qualityGrain;
    public UITexture headTexture;
    public UISprite heroTypeBg;
    public UISprite heroType;
    public void SetInfo(VoInstHero vo)
    {
        instHero = vo;
        StartCoroutine(LoadHandler());
    }
    IEnumerator LoadHandler()
    {
        
        headTexture.mainTexture = ResManager.getRes(UrlManager.BattlePhoto + instHero.heroId) as Texture;
        
        var tlist = starGird.GetChildList();
        for (int j = 0; j < tlist.Count; j++)
        {
            // Destroy is deferred to the end of the frame, so each old star is detached first.
            // Without that, Reposition below would still lay out the dying stars.
            tlist[j].parent = null;
            Destroy(tlist[j].gameObject);
        }
        for (int i = 0; i < int.Parse(instHero.star); i++)
        {
            NGUITools.AddChild(starGird.gameObject, ResManager.getRes("array/star") as GameObject);
        }
        starGird.Reposition();
        DictRp rp = DictManager.getDataById<DictRp>(instHero.rpId);

        heroType.spriteName = "headType" + instHero.dictHero.heroTypeId;
        heroTypeBg.spriteName = "typeQuality" + rp.rpColor;
        bg.spriteName="mainQualityBg" + rp.rpColor;
        frame.spriteName="mainQualityFrame" + rp.rpColor;
        // The grain is turned back on before the inner-colour check, because an earlier hero may
        // have hidden it.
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
