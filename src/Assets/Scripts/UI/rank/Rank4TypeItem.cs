/*
 * Shows one leaderboard row from a split record: field 0 is the rank, 1 the name, 2 the third
 * column or hero id, and 3 the last column; hero rankings also use 4 and 5.
 */
using UnityEngine;

using Y4;

public class Rank4TypeItem : MonoBehaviour {

    public GameObject self;
    public UISprite ranksp;
    public UILabel rankLb;
    public UILabel info2Lb;
    public UILabel info3Lb;
    public UILabel info4Lb;
    public PubGetHeroHandler item;

    public void SetInfo(RankType type, string[] strlist)
    {
        // Ranks 1 to 3 use sprites rank1 to rank3 and blank the label; any other rank shows
        // coloured text instead.
        if (strlist[0]=="1" || strlist[0]=="2" || strlist[0]=="3" )
        {
            ranksp.spriteName = "rank" + strlist[0];
            rankLb.text = "";
        }
        else
        {
            ranksp.spriteName = "";
            rankLb.text = ColorManager.getStrColor("EAE0B5", strlist[0]);
        }
        
        // self is shown only when the row's name equals the local player's name.
        self.SetActive(strlist[1]==GlobalDataManager.player.name);
        info2Lb.text = ColorManager.getStrColor("FFFFFF", strlist[1]);
        info4Lb.text = ColorManager.getStrColor("61EA17", strlist[3]);
        if (type == RankType.RankHero)
        {
            item.gameObject.SetActive(true);
            info3Lb.text = "";
            // Hero rows build a temporary InstHero from fields 2, 4 and 5 for the preview.
            InstHero hero = new InstHero();
            hero.heroId = strlist[2];
            hero.star = strlist[5];
            hero.rpId = strlist[4];
            item.SetSpecialInfo(hero);
        }
        else
        {
            item.gameObject.SetActive(false);
            info3Lb.text = ColorManager.getStrColor("FFFFFF", strlist[2]);
        }
    }
}
