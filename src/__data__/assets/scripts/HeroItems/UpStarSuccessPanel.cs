/*
 * Shows a before/after comparison of a star increase. The right side uses the current star and
 * DictHeroStar growth values. The star is then lowered by one to fill the left side and restored
 * afterwards. Reaching star 4 or 5 also shows an extra line of text.
 */
using UnityEngine;
using I10NLibrary;
using Y4;

public class UpStarSuccessPanel : MonoBehaviour
{
    public SuccessHeroItem leftItem;
    public SuccessHeroItem rightItem;
    public UILabel leftLb;
    public UILabel rightLb;
    public UILabel propNameLb;
    public UILabel functionNameLb;
    public GameObject BgBtn;

    public void SetInfo(VoInstHero instHero)
    {
        functionNameLb.text = string.Empty;
        // The star is stored as a string, so it is compared with "4" and "5".
        if (instHero.star == 4 + "")
        {
            functionNameLb.text = CharConfig.Instance.heroInfo16;
        }
        if (instHero.star == 5 + "")
        {
            functionNameLb.text = CharConfig.Instance.heroInfo17;
        }
        propNameLb.text = "[EAE0B5]" + CharConfig.Instance.heroInfo18;
        // This takes the first growth row for the hero and star; if none exists, [0] throws.
        DictHeroStar rightStar = DictManager.findData<DictHeroStar>(new string[] { "heroId", "starId" }, new object[] { instHero.heroId, instHero.star })[0] as DictHeroStar;
        string tmp = string.Empty;
        tmp = tmp + rightStar.powerGrowUp + "\n";
        tmp = tmp + rightStar.agileGrowUp + "\n";
        tmp = tmp + rightStar.wisdomGrowUp + "";
        rightItem.SetInfo(instHero);
        rightLb.text = "[61EA17]" + tmp;

        // The star is lowered only for the left side, for example "5" to "4", and the left card
        // reads it at once.
        instHero.star = (int.Parse(instHero.star) - 1) + "";

        DictHeroStar leftStar = DictManager.findData<DictHeroStar>(new string[] { "heroId", "starId" }, new object[] { instHero.heroId, instHero.star })[0] as DictHeroStar;
        string tmp2 = string.Empty;
        tmp2 = tmp2 + leftStar.powerGrowUp + "\n";
        tmp2 = tmp2 + leftStar.agileGrowUp + "\n";
        tmp2 = tmp2 + leftStar.wisdomGrowUp + "";
        leftItem.SetInfo(instHero);
        leftLb.text = "[FFCC66]" + tmp2;

        // This restores the star on the shared hero object.
        instHero.star = (int.Parse(instHero.star) + 1) + "";

        // The handler is added with +=, so each call to SetInfo adds one more subscription.
        UIEventListener.Get(BgBtn).onClick += CloseHandler;
    }
    void CloseHandler(GameObject obj)
    {
        SoundManager.clickSound();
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
