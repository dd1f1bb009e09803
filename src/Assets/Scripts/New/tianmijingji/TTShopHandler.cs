/*
 * Shows a shop list from a server response in a grid, ordered by numeric indexOrder, along with a
 * title and the player's ladder points. SetInfo stores and sorts the list, then starts LoadItem,
 * which clears the grid and adds one item per frame. UpdateView refreshes only the points label.
 */
using UnityEngine;
using System.Collections;
using Y4;
using System.Collections.Generic;
using System;

public class TTShopHandler : MonoBehaviour {
    public UILabel titleLb;
    public UILabel numLb;
	// Use this for initialization
    public TTShopItem shopItem;
    public UIGrid table;
    private List<InstPlayerShop> shopList;
	void Start () {
	}
	
    public void SetInfo(ReponseBody data)
    {
        shopList = data.instPlayerShop;
        // Sorts data.instPlayerShop in place. Because indexOrder is parsed as an integer, "10"
        // sorts after "9".
        shopList.Sort(SortHandler);
        titleLb.text = "[869fa6]" + CharConfig.Instance.ttExchangeThing;
        numLb.text = "[FFDE00]" + GlobalDataManager.playerProp.ladderPoint + "";
        StartCoroutine(LoadItem());
    }

    IEnumerator LoadItem()
    {
        GameUiHandler.instance.RemoveGridAllChild(table);
        for (int i = 0; i < shopList.Count; i++)
        {
            GameObject obj =NGUITools.AddChild( table.gameObject,shopItem.gameObject);
            TTShopItem item = obj.GetComponent<TTShopItem>();
            item.SetInfo(shopList[i]);
            // Repositioning after each add lays out rows as they appear, one per yielded frame.
            table.Reposition();
            yield return 0;
        }
    }

    public void UpdateView()
    {
        numLb.text = "[FFDE00]" + GlobalDataManager.playerProp.ladderPoint + "";
    }

    private Int32 SortHandler(InstPlayerShop instA, InstPlayerShop instB)
    {
        if (int.Parse(instA.indexOrder) < int.Parse(instB.indexOrder))
        { return -1; }
        else if (int.Parse(instA.indexOrder) == int.Parse(instB.indexOrder))
        { return 0; }
        else
        { return 1; }
    }
}
