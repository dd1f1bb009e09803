/*
 * Fills one clickable monster-level card. SetInfo stores the monster id and click callback, shows
 * the name with a star-based prefix and a texture chosen by monster type, and lays out one to
 * three star icons. It then fills two reward slots: slot 1 gets the visible reward, and slot 0
 * gets one hidden reward picked by a weighted random draw. Awake records the three star positions
 * so that each SetInfo call can restore the layout before changing it.
 */
using UnityEngine;
using System.Collections;
using Y4;
using System;
using System.Collections.Generic;

public class TiamathItem : ClickObject
{
    public UILabel nameLbl;
    public UITexture img;
    public List<GameObject> xings;
    public List<RewardItem> goodsList;

    private int diffcultLevel;
    private List<Vector3> originPosList;

    /// <summary>
    /// Positions used for stars 0 and 1 in the two-star layout.
    /// </summary>
    List<Vector3> vecs = new List<Vector3>()
    {
        new Vector3(33,29,0),
        new Vector3(-35,29,0)
    };

    void Awake()
    {
        originPosList = new List<Vector3>();
        // xings must hold at least three objects before Awake runs.
        originPosList.Add(xings[0].transform.localPosition);
        originPosList.Add(xings[1].transform.localPosition);
        originPosList.Add(xings[2].transform.localPosition);
    }

    public void SetInfo(DictMonster monster, Action<int> onEnterLevel)
    {
        ItemId = int.Parse(monster.id);
        OnItemClick = onEnterLevel;

        string name = string.Empty;

        DictMonsterStarPre star = null;

        // The prefix comes from the first star-prefix record with the same star value. If there is
        // none, the name stays empty.
        ArrayList starPre = DictManager.findData<DictMonsterStarPre>(new string[] { "star" }, new object[] { monster.star });
        if (starPre.Count > 0)
        {
            star = starPre[0] as DictMonsterStarPre;
        }

        if (star != null)
            name = star.name + monster.name;

        this.diffcultLevel = monster.star;
        nameLbl.text = name;
        img.mainTexture = ResManager.getRes("img/tiamath/" + monster.monsterTypeId) as Texture;
        int i = 0;
        // Every star is made visible and moved back to its recorded position first, so a reused
        // card does not keep the previous layout.
        foreach (GameObject xing in xings)
        {
            xing.SetActive(true);
            xing.transform.localPosition = originPosList[i];
            i++;
        }

        // Star 1 hides stars 1 and 2. Star 2 hides star 2 and moves the other two to vecs. Any
        // other value shows all three.
        if (diffcultLevel == 1)
        {
            xings[1].SetActive(false);
            xings[2].SetActive(false);
        }
        else if (diffcultLevel == 2)
        {
            xings[2].SetActive(false);
            xings[0].transform.localPosition = vecs[0];
            xings[1].transform.localPosition = vecs[1];
        }
        
        int prob = 0;
        List<DictMonsterReward> list = new List<DictMonsterReward>();


        ArrayList rewards = DictManager.findData<DictMonsterReward>(new string[] { "star" }, new object[] { monster.star });
        foreach (DictMonsterReward reward in rewards)
        {
            // Visible rewards go straight to slot 1; if there are several, the last one wins.
            if (reward.isVisible == 1)
            {
                SetRewardGoodsInfo(goodsList[1], reward);
                continue;
            }
            else
            {
                list.Add(reward);

                if (reward.prob > prob)
                    prob = reward.prob;
            }
        }

        DictMonsterReward targetReward = null;
        // The integer Random.Range excludes its upper bound, so the draw falls in 0..max prob
        // inclusive.
        int globalProb = UnityEngine.Random.Range(0, prob + 1);

        list.Sort((a, b) =>
        {
            return a.prob.CompareTo(b.prob);
        });

        // The prob values, sorted ascending, act as thresholds: the first reward whose prob is at
        // least the draw is chosen. For example, with probs 10, 40 and 100 and a draw of 25, k=0
        // fails the first test, and 10 < 25 ≤ 40 picks list[1]. Because the draw never exceeds the
        // largest prob, a match is found before list[k+1] runs past the end. An empty list leaves
        // targetReward null.
        for (int k = 0; k < list.Count; k++)
        {
            if (k == 0 && globalProb <= list[0].prob)
            {
                targetReward = list[0];
                break;
            }
            else if (list[k].prob < globalProb && globalProb <= list[k + 1].prob)
            {
                targetReward = list[k + 1];
                break;
            }

        }


        SetRewardGoodsInfo(goodsList[0], targetReward);
    }

    void SetRewardGoodsInfo(RewardItem goods, DictMonsterReward reward)
    {
        // A null reward, such as when no hidden rewards exist, leaves the slot as it was.
        if (reward == null) return;

        goods.SetInfo(reward.conditionTypeId + string.Empty, reward.conditionObj + string.Empty, reward.conditionValue + string.Empty, showTips: true);
    }
}
