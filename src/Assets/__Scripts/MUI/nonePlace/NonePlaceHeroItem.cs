/*
 * Fills one hero cell: frame and background sprites chosen by rarity colour, the portrait, the
 * level text, and a star row that is trimmed and re-centred to the hero's star count.
 */
using UnityEngine;
using System.Collections.Generic;
using Y4;

public class NonePlaceHeroItem : MonoBehaviour
{
    public UISprite bk;
    public UISprite bg;
    public UITexture headImg;
    public UILabel levelLbl;
    public GameObject startGo;
    public List<GameObject> starGos;

    private List<Vector3> vecList;

    void Awake() {
        // Star-row positions indexed by star count minus one. The row shifts left as stars
        // increase: 1 star sits at x 52 and 6 stars at x 0.
        vecList = new List<Vector3>{new Vector3(52,-53,0),
                                   new Vector3(41,-53,0),
                                   new Vector3(33,-53,0),
                                   new Vector3(20,-53,0),
                                   new Vector3(10,-53,0),
                                   new Vector3(0,-53,0)
        };
    }

    public void SetInfo(InstHero instHero) {

        DictHero dictHero   = DictManager.getDataById<DictHero>(instHero.heroId);
        DictRp dictRp = DictManager.getDataById<DictRp>(instHero.rpId);

        bk.spriteName       = "mainQualityFrame" + dictRp.rpColor;
        bg.spriteName       = "mainQualityBg" + dictRp.rpColor;
        headImg.mainTexture = ResManager.getRes(UrlManager.BattlePhoto + dictHero.image) as Texture;
        levelLbl.text       = instHero.level;

        int star            = int.Parse(instHero.star);

        // Stars from index star upward are hidden; for example, 3 stars hides 3, 4 and 5. star
        // must be 1-6, because 0 would index vecList at -1.
        for (int i = star; i < 6; i++) {
            starGos[i].SetActive(false);
        }

        startGo.transform.localPosition = vecList[star - 1];
    }
}
