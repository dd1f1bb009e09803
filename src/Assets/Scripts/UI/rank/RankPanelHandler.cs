/*
 * Runs the ranking panel's tabs: each tab button requests its ranking and hands the reply to one
 * of two views. Start wires every button to TabBtnClick and labels the tabs from a comma-separated
 * CharConfig string.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankPanelHandler : MonoBehaviour
{
    public List<GameObject> btnList;
    public Rank4TypeView typeView4;
    public Rank5TypeView typeView5;

    /// <summary>
    /// One name per tab, in button order; Start indexes it by the length of the label arrays.
    /// </summary>
    string[] btnName = CharConfig.Instance.btnName_rankBtn.Split(',');
    public UILabel[] btnNameList;
    public UILabel[] btnNameList1;
    RankType curRankType;
    void Start()
    {
        for (int i = 0; i < btnList.Count; i++)
        {
            UIEventListener.Get(btnList[i]).onClick = TabBtnClick;
        }

        for (int i = 0; i < btnNameList.Length; i++)
        {
            btnNameList[i].text = "[EAE0B5]" + btnName[i];
            btnNameList1[i].text = btnName[i];
        }
    }

    public void TabBtnClick(GameObject obj)
    {
        // The tab's position in btnList selects the protocol and the RankType.
        int index = btnList.IndexOf(obj);
        string protocol = string.Empty;
        switch (index)
        {
            case 0:
                protocol = "217";
                curRankType = RankType.RankFight;
                break;
            case 1:
                protocol = "218";
                curRankType = RankType.RankCheckStar;
                break;
            case 2:
                protocol = "219";
                curRankType = RankType.RankClub;
                break;
            case 3:
                protocol = "226";
                curRankType = RankType.RankHero;
                break;
            case 4:
                protocol = "220";
                curRankType = RankType.RankTT;
                break;
            case 5:
                protocol = "221";
                curRankType = RankType.RankEmpty;
                break;
        }
        // The callback reads curRankType when the reply arrives, and it ignores replies whose flag
        // isn't 1.
        Common.netRequest(protocol, (data) =>
        {
            if (data.flag == 1)
            {
                SetInfo(curRankType, data);
            }
        }, true, new string[0]);
    }

    public void SetInfo(RankType index, Y4.ReponseBody body)
    {
        
        // Fight, hero and RankTT rankings use the four-column view, and every other type uses the
        // five-column one. The unused view is moved 9000 units up rather than deactivated.
        if (index == RankType.RankFight || index == RankType.RankHero || index == RankType.RankTT)
        {
            typeView4.transform.localPosition = new Vector3(0, 0, 0);
            typeView5.transform.localPosition = new Vector3(0, 9000, 0);
            typeView4.SetInfo(body, index);
        }
        else
        {
            typeView4.transform.localPosition = new Vector3(0, 9000, 0);
            typeView5.transform.localPosition = new Vector3(0, 0, 0);

            typeView5.SetInfo(body, index);
        }
    }
}
