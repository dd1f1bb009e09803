/*
 * Fills the purchase grid with one KingShieldBuyItem per DictFactionShieldXianJi dictionary entry.
 * A null or empty list leaves the grid unchanged.
 */
using Y4;
using UnityEngine;
using System.Collections.Generic;
using I10NLibrary.Extensions;

public class KingShieldBuyPanel : MonoBehaviour
{
    public UIGrid grid;
    public GameObject buyItem;

    public void setData()
    {
        List<DictFactionShieldXianJi> xianjiList = DictManager.GetObjcetListByClass<DictFactionShieldXianJi>();
        if (xianjiList != null && xianjiList.Count > 0)
        {
            for (int i = 0; i < xianjiList.Count; i++)
            {
                // New children are added next to any that the grid already holds.
                GameObject go = NGUITools.AddChild(grid.gameObject, buyItem);
                go.SetActive(true);
                go.GetComponent<KingShieldBuyItem>().setData(xianjiList[i]);
            }
        }
    }
}
