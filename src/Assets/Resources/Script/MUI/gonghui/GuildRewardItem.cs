/*
 * Lays out a reward block. Each SetInfo overload sets the heading by reward type, places reward
 * cells five per row, 140 units apart horizontally and 130 units per row, then records the block
 * height and grows the BoxCollider to match. The data overload fills each RewardItem from its
 * reward row. The count overload only creates that many cells and uses a 10-unit taller base
 * height.
 */
using UnityEngine;

public class GuildRewardItem : MonoBehaviour {
    public UILabel descLbl;
    public GameObject itemPrefab;
    public int height;
    public int cellW = 140;

    internal bool SetInfo(System.Collections.Generic.List<DictFactionBossReward> data, int type)
    {
        if (type == 1)
        {
            descLbl.text = "个人伤害[ffcc66]掉落奖励[-]";
        }
        else
        {
            descLbl.text = "挑战击杀[ffcc66]帮派奖励[-]";
        }

        int count = data.Count;
        // Rows are rounded up, so 7 rewards give 2 rows.
        int row = Mathf.CeilToInt(count / 5.0f);
        for (int i = 0; i < count; i++)
        {
            var item = Common.Instantiate<RewardItem>(this.gameObject, itemPrefab);
            // Column is i % 5 and row is i / 5. For example, i = 7 lands at (280, -130) with the
            // default cellW.
            item.transform.localPosition = new Vector3(cellW * (i % 5), -130 * (i / 5), 0);
            item.SetInfo(data[i]);
        }
        // Each row beyond the first adds 130 units. With 2 rows the height is 154 + 130 = 284. The
        // collider grows by the same amount, and its centre moves down by half so the growth
        // extends downward.
        int stretch = (row-1) * 130;
        height = 154 + stretch;
        BoxCollider collider = this.GetComponent<BoxCollider>();
        collider.size += new Vector3(0,stretch);
        collider.center -= new Vector3(0, stretch / 2);
        return true;
    }

    internal void SetInfo(int count, int type)
    {
        if (type == 1)
        {
            descLbl.text = "个人伤害[ffcc66]掉落奖励[-]";
        }
        else
        {
            descLbl.text = "挑战击杀[ffcc66]帮派奖励[-]";
        }

        int row = Mathf.CeilToInt(count / 5.0f);
        for (int i = 0; i < count; i++)
        {
            var item = Common.Instantiate<RewardItem>(this.gameObject, itemPrefab);
            item.transform.localPosition = new Vector3(cellW * (i % 5), -130 * (i / 5), 0);
        }
        int stretch = (row - 1) * 130;
        height = 164 + stretch;
        BoxCollider collider = this.GetComponent<BoxCollider>();
        collider.size += new Vector3(0, stretch);
        collider.center -= new Vector3(0, stretch / 2);
    }
}
