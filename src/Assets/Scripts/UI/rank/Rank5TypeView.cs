/*
 * Shows a five-column ranking. It first picks a header set for the rank type, then turns each
 * entry of the reply's singleParam into a Rank5TypeItem row. The header labels come from infoList,
 * which holds one row of five captions for each supported type.
 */
using UnityEngine;

public class Rank5TypeView : MonoBehaviour
{
    public Rank5TypeItem item;
    public UIGrid grid;
    public UILabel infoLb1;
    public UILabel infoLb2;
    public UILabel infoLb3;
    public UILabel infoLb4;
    public UILabel infoLb5;
    /// <summary>
    /// SetInfo chooses row 0, 1 or 2 for RankCheckStar, RankClub and RankEmpty.
    /// </summary>
    string[][] infoList = new string[][] { 
        new string[]{
            CharConfig.Instance.rankRank,CharConfig.Instance.rankTeamName,CharConfig.Instance.rankLevel,CharConfig.Instance.rankCheckNum,CharConfig.Instance.rankSumStar
        },
        new string[]{
            CharConfig.Instance.rankRank, CharConfig.Instance.rankClubName, CharConfig.Instance.rankClubLevel, CharConfig.Instance.rankClubMaster, CharConfig.Instance.rankClubFight
        },
        new string[]{
            CharConfig.Instance.rankRank, CharConfig.Instance.rankTeamName, CharConfig.Instance.rankLevel, CharConfig.Instance.fightValue, CharConfig.Instance.rankCheckNum
        }};

    public void SetInfo(Y4.ReponseBody body, RankType type)
    {
        // Any other type keeps index 0 and shows the check-star headers.
        int index = 0;
        if (type == RankType.RankCheckStar)
        {
            index = 0;
        }
        else if (type == RankType.RankClub)
        {
            index = 1;
        }
        else if (type == RankType.RankEmpty)
        {
            index = 2;
        }
        infoLb1.text = ColorManager.getStrColor("DA9659", infoList[index][0]);
        infoLb2.text = ColorManager.getStrColor("DA9659", infoList[index][1]);
        infoLb3.text = ColorManager.getStrColor("DA9659", infoList[index][2]);
        infoLb4.text = ColorManager.getStrColor("DA9659", infoList[index][3]);
        infoLb5.text = ColorManager.getStrColor("DA9659", infoList[index][4]);

        GameUiHandler.instance.RemoveGridAllChild(grid);
        for (int i = 0; i < body.singleParam.Count; i++)
        {
            // Each entry's indexOrder holds five fields separated by '&', in the order
            // Rank5TypeItem reads them.
            string[] strlist = body.singleParam[i].indexOrder.Split('&');
            // The first entry reuses the template item itself; each later entry is a copy of it
            // added under the grid, then overwritten with its own fields.
            if (i == 0)
            {
                item.SetInfo(strlist);
            }
            else
            {
                GameObject go = NGUITools.AddChild(grid.gameObject, item.gameObject);
                go.GetComponent<Rank5TypeItem>().SetInfo(strlist);
            }
        }
        // Lays out the new children after all of them are added.
        grid.Reposition();
    }
}
