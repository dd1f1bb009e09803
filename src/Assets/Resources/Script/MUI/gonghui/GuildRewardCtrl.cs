/*
 * Shows the item rewards for a guild boss at its current level. SetInfo must run before Start,
 * because Start reads both the boss definition and the instance. Start picks the reward rows for
 * this boss whose level band contains the boss level. A coroutine then builds two GuildRewardItem
 * blocks, one for type 1 and one for type 2 rewards, and places the second block below the first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Y4;

public class GuildRewardCtrl : MonoBehaviour {
    public UILabel titleLbl;
    public UIGrid grid;
    public GameObject itemPrefab;
    int height;

    private DictFactionBoss curBoss;
    private InstFactionBoss instBoss;

	public void SetInfo(DictFactionBoss curBoss,InstFactionBoss instBoss)
    {
        this.curBoss = curBoss;
        this.instBoss = instBoss;
        titleLbl.text = string.Format("{0}物品奖励", curBoss.name);
    }

    void Start()
    {
        int bossLevel = int.Parse(instBoss.nowLevel);
        List<DictFactionBossReward> list = DictManager.GetObjcetListByClass<DictFactionBossReward>();
        List<int> levelRange = new List<int>();
        foreach (var item in list)
        {
            // Collects the distinct positive reward levels in dictionary order; the range search
            // below relies on that order being ascending.
            if (item.bossLevel > 0 && !levelRange.Contains(item.bossLevel))
            {
                levelRange.Add(item.bossLevel);
            }
        }
        // The band is (min, max]. For example, with levels 10, 20, 30 and boss level 15, min is 10
        // and max is 20, so rows with levels 11 to 20 are kept. Find and FindLast return 0 when
        // nothing matches.
        int min = levelRange.FindLast(a =>a < bossLevel);
        int max = levelRange.Find(a => a >= bossLevel);
        list = list.FindAll(a => a.bossId == int.Parse(curBoss.id) && a.bossLevel>min&&!(a.bossLevel>max));
        StartCoroutine(CreateItem(list));
    }

    IEnumerator CreateItem(List<DictFactionBossReward> dataSrc)
    {
        var data = dataSrc.FindAll(a => a.type == 1);
        var item = Common.Instantiate<GuildRewardItem>(grid.gameObject, itemPrefab);
        item.SetInfo(data,1);

        data = dataSrc.FindAll(a => a.type == 2);
        var item1 = Common.Instantiate<GuildRewardItem>(grid.gameObject, itemPrefab);
        item1.SetInfo(data,2);
        // After the end of the frame, the second block is moved down by the first block's height
        // plus a 10-unit gap.
        yield return new WaitForEndOfFrame();
        height = item.height + 10;
        item1.transform.localPosition = new Vector3(0, -height);
        yield break;
    }
}
