/*
 * Fills one arena hero card. SetInfo keeps the hero and starts a coroutine that sets the portrait
 * and level, adds one star per frame, then colours the card from the hero's DictRp quality entry.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Y4;

public class ArenaHeroItem : MonoBehaviour {
    public InstHero instHero;
    public UILabel levelLabel;
    public UIGrid starGird;
    public UISprite bg;
    public UISprite frame;
    public UISprite qualityGrain;
    public UITexture headTexture;
    public void SetInfo(InstHero vo) {
        instHero = vo;
        StartCoroutine(LoadHandler());
    }

    IEnumerator LoadHandler() {
        headTexture.mainTexture = ResManager.getRes(UrlManager.BattlePhoto + instHero.heroId) as Texture;
        levelLabel.text = "[FFFFFF]" + instHero.level;
        // star is parsed on every loop check and must be numeric; "3" adds three stars over three
        // frames, and the quality sprites are applied only once the loop finishes.
        for (int i = 0; i < int.Parse(instHero.star); i++) {
            NGUITools.AddChild(starGird.gameObject, ResManager.getRes("array/star") as GameObject);
            starGird.Reposition();
            yield return 0;
        }
        DictRp rp = DictManager.getDataById<DictRp>(instHero.rpId);
        bg.spriteName = "mainQualityBg" + rp.rpColor;
        frame.spriteName = "mainQualityFrame" + rp.rpColor;
        qualityGrain.gameObject.SetActive(true);
        // An inner colour of 0 means no grain, so the grain sprite is hidden instead of given a
        // suffix.
        if (rp.rpInnerColor != 0) {
            qualityGrain.spriteName = "mainQualityGrain" + rp.rpInnerColor;
        } else {
            qualityGrain.gameObject.SetActive(false);
        }
    }
}
