/*
 * Fills a leaderboard for one RankType. It picks the header texts, then splits each singleParam
 * entry's indexOrder on '&' into the fields of a Rank4TypeItem row. The first record reuses the
 * template item; later records are clones added under the grid, which is then repositioned.
 */
using UnityEngine;
using Y4;

public class Rank4TypeView : MonoBehaviour {

    public Rank4TypeItem item;
    public UIGrid grid;
    public UILabel infoLb1;
    public UILabel infoLb2;
    public UILabel infoLb3;
    public UILabel infoLb4;

    /// <summary>
    /// Header texts per type, chosen by the index SetInfo works out.
    /// </summary>
    string[][] infoList = new string[][]{
        new string[] {CharConfig.Instance.rankRank, CharConfig.Instance.rankTeamName, CharConfig.Instance.rankLevel, CharConfig.Instance.fightValue},
        new string[] {CharConfig.Instance.rankRank, CharConfig.Instance.rankOwner, CharConfig.Instance.name, CharConfig.Instance.heroFight},
        new string[] {CharConfig.Instance.rankRank, CharConfig.Instance.rankTeamName, CharConfig.Instance.rankLevel, CharConfig.Instance.rankLastWin},
        new string[] {CharConfig.Instance.rankRank, "", "", ""},
    };

    public void SetInfo(ReponseBody body, RankType type)
    {
        // Types other than the three handled below fall back to header row 0.
        int index = 0;
        if (type==RankType.RankFight)
        {
            index = 0;
        }
        else if (type==RankType.RankHero)
        {
            index = 1;
        }
        else if (type == RankType.RankTT)
        {
            index = 2;
        }
        infoLb1.text = ColorManager.getStrColor("DA9659", infoList[index][0]);
        infoLb2.text = ColorManager.getStrColor("DA9659", infoList[index][1]);
        infoLb3.text = ColorManager.getStrColor("DA9659", infoList[index][2]);
        infoLb4.text = ColorManager.getStrColor("DA9659", infoList[index][3]);

        GameUiHandler.instance.RemoveGridAllChild(grid);
        
        for (int i=0; i<body.singleParam.Count; i++)
        {
            string[] temp = body.singleParam[i].indexOrder.Split('&');
            // Record 0 is written into the template that later clones copy, so each clone starts
            // from record 0's state until its own SetInfo runs.
            if (i == 0)
            {
                item.SetInfo(type, temp);
            }
            else
            {
                GameObject go = NGUITools.AddChild(grid.gameObject, item.gameObject);
                go.GetComponent<Rank4TypeItem>().SetInfo(type, temp);
            }
        }
        grid.Reposition();
    }
}
