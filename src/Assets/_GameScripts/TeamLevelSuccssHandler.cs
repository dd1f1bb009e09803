/*
 * Fills a before/after comparison shown after the team level changes, and lists the functions
 * unlocked in between. The left column shows values from the old team record and the right column
 * from the new one, each with a table row looked up by level. Both head icons use the current
 * player's photo. Clicking BgBtn closes the view.
 */
using UnityEngine;
using System.Collections;

public class TeamLevelSuccssHandler : MonoBehaviour
{
    public UILabel leftLb;

    public UILabel rightLb;

    public UILabel propNameLb;

    public UITexture headIcon;

    public UILabel levelLb;

    public UITexture headIcon1;

    public UILabel levelLb1;

    public UILabel openFunLb;

    public UILabel funListLb;

    public UILabel unOpenLb;

    public GameObject BgBtn;

    void Start()
    {
        UIEventListener.Get(BgBtn).onClick = CloseHandler;

    }

    public void SetInfo(Y4.InstPlayerTeam oldteam, Y4.InstPlayerTeam newplayer)
    {
        headIcon.mainTexture = ResManager.getRes(UrlManager.MainPlayerHead + GlobalDataManager.player.headPhotoId) as Texture;
        headIcon1.mainTexture = ResManager.getRes(UrlManager.MainPlayerHead + GlobalDataManager.player.headPhotoId) as Texture;
        propNameLb.text = "[EAE0B5]" + CharConfig.Instance.propName;

        // findData returns every matching row and the first is taken, so a level missing from the
        // table throws here.
        DictTeamLevelUp newdict = DictManager.findData<DictTeamLevelUp>(new string[] { "teamLevel" }, new object[] { newplayer.level })[0] as DictTeamLevelUp;
        string rightprop = string.Empty;
        rightprop += CharConfig.Instance.level + "  " + newplayer.level + "\n";
        rightprop += newplayer.physical + "\n";
        // The third row is derived from the level: e.g. level 5 gives 5 - 1 + 100 = 104.
        rightprop += (int.Parse(newplayer.level) - 1 + 100 )  + "\n";
        rightprop += CharConfig.Instance.level + "  " + newdict.heroLevelLimit ;
        rightLb.text = "[61EA17]" + rightprop;
        levelLb1.text = newplayer.level;

        DictTeamLevelUp olddict = DictManager.findData<DictTeamLevelUp>(new string[] { "teamLevel" }, new object[] { oldteam.level })[0] as DictTeamLevelUp;
        string leftprop = string.Empty;
        leftprop += CharConfig.Instance.level + "  " + oldteam.level + "\n";
        leftprop += oldteam.physical + "\n";
        leftprop += (int.Parse(oldteam.level) - 1 + 100) + "\n";
        leftprop += CharConfig.Instance.level + "  " + olddict.heroLevelLimit ;
        leftLb.text = "[FFCC66]" + leftprop;
        levelLb.text = oldteam.level;

        openFunLb.text = "[EAE0B5]" + CharConfig.Instance.newFunction;
        string openStr = string.Empty;
        // Walks from the new level down to one above the old. E.g. old 3 and new 5 checks 5 then
        // 4, so level 5's shown functions are listed first. If no levels were gained, the loop
        // does not run.
        for (int i = int.Parse(newplayer.level); i > int.Parse(oldteam.level); i--)
        {
            ArrayList list = DictManager.findData<DictFunction>(new string[] { "openLevel", "isShow" }, new object[] { i, "1" });

            for (int j = 0; j < list.Count; j++)
            {
                DictFunction func = list[j] as DictFunction;
                openStr += func.name + "\n";
            }
        }

        // With nothing unlocked, the header and list are cleared and the noOne text is shown
        // instead.
        if (openStr == string.Empty)
        {
            this.openFunLb.text = string.Empty;
            this.funListLb.text = string.Empty;
            this.unOpenLb.text = "[FFCC66]"+ CharConfig.Instance.noOne;
        }
        else
        {
            this.funListLb.text =  "[FFCC66]" + openStr;
        }
    }

    private void CloseHandler(GameObject obj)
    {
        SoundManager.clickSound();
        // Removes the clicked button's parent object through GameUiHandler.
        GameUiHandler.instance.RemoveToGameUi(obj.transform.parent.gameObject,0.0f);
    }
}
