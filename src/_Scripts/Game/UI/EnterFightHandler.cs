/*
 * Builds a table of entry tiles, one for each function id in a fixed list, and then marks tiles
 * with red-point counts from server request "128". SetInfo creates the tiles and fills itemDic
 * keyed by function id. The response handler finds tiles through that key, so SetInfo must run
 * before the response arrives. A static flag lets another screen ask for a one-time scroll when
 * the tiles are next built.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Y4;

public class EnterFightHandler : MonoBehaviour
{
    public UITable table;
    public UIScrollView scrollView;
    /// <summary>
    /// The array order sets the order in which tiles are created and named. Each value is also the
    /// dictionary key and the id matched against the server's flags.
    /// </summary>
    private int[] enterList = new int[] {23, 43, 21, 45, 28, 27, 25};
    private Dictionary<int ,EnterFightItem> itemDic;
    /// <summary>
    /// Static, so it is shared across instances. SetInfo reads it once, springs the panel, and
    /// resets it to false.
    /// </summary>
    public static bool isMove = false;
    
    // Use this for initialization
    void Start()
    {
        Refresh();
    }

    public void Refresh()
    {
        Common.netRequest("128", GetBattleRedPointInfo_Handler, true, new string[] { });
    }

    private void GetBattleRedPointInfo_Handler(ReponseBody data)
    {
        if (data.flag == 0)
            return;
        // Flags are matched by comparing the id as text. An id with no matching flag gets no red
        // point.
        foreach (int funcId in enterList)
        {
            InstPlayerFlag instFlag = data.instPlayerFlag.Find(a => a.funstionId.Equals(funcId.ToString()));
            if (instFlag == null)
                continue;
            // The state string must be numeric, or int.Parse throws.
            int num = int.Parse(instFlag.state);
            itemDic[funcId].AddRedPoint(num);
        }
    }

    public void SetInfo()
    {
        itemDic = new Dictionary<int, EnterFightItem>();
        // The column count is half the tile count, rounded up. Seven ids give ceil(3.5) = 4
        // columns, so the tiles fill two rows.
        table.columns = (int) Mathf.Ceil((enterList.Length / 2f));
        for (int i = 0; i < enterList.Length; i++)
        {
            GameObject obj = ResManager.getRes("MUI/enterFight/enterFightItem", table.gameObject);
            EnterFightItem item = obj.GetComponent<EnterFightItem>();
            item.SetInfo(enterList[i]);
            // The index prefix keeps the object names in list order, for example "0enterFightItem"
            // to "6enterFightItem".
            obj.name = i + "enterFightItem";
            itemDic.Add(enterList[i], item);
        }
        if(isMove)
        {
            // Springs the table's parent panel to local position (-382, 0, 0).
            SpringPanel.Begin(table.transform.parent.gameObject, new Vector3(-382, 0f, 0f), 1);
            isMove = false;
        }
        if (GuideHandler.guideObj != null)
        {
            // Scrolling stays off while a guide object exists.
            scrollView.enabled = false;
        }
        
    }
}
