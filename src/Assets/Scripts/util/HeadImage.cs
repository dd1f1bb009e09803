/*
 * Avatar picker. Start puts nine avatar items, with ids from a fixed list, under one row object:
 * the first five on the upper row and the last four on the lower row, 152 units apart. A click
 * sends request "33" with the avatar id. Any flag other than 0 replaces the global player with the
 * first returned team record, sends ChangeAvatarEvent with the chosen id, and destroys the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using I10NLibrary.Extensions;
using Y4;

public class HeadImage : ExtendedMonoBehaviour {

    public GameObject itemPrefab;
    public GameObject rowItemPrefab;
    public UIGrid grid;
    private int selectedId;
    public UILabel changeIconLb;
    void Start()
    {
        changeIconLb.text = @_("点击头像进行更换");
        
        List<int> avatarIdList = new List<int>()
        {
            1,2,4,5,7,11,17,20,19
        };
        GameObject rowIns = Instantiate(rowItemPrefab) as GameObject;
        // The fixed 9 matches the nine ids in avatarIdList.
        for (int i = 0; i < 9; i++)
        {
            GameObject itemIns = Instantiate(itemPrefab) as GameObject;
            HeadImageItem imageIns = itemIns.GetComponent<HeadImageItem>();
            imageIns.SetInfo(avatarIdList[i], OnAvatarClick);
            Common.AddChild(rowIns, itemIns, false);
            if (i < 5)
            {
                // i = 2 gives x = -295 + 152 * 2 = 9; in the other branch, i = 6 gives x = -235 +
                // 152 = -83.
                itemIns.transform.localPosition = new Vector3(firstRow_FirstPos.x + colSpace * i, firstRow_FirstPos.y, firstRow_FirstPos.z);
            }
            else
            {
                itemIns.transform.localPosition = new Vector3(secondRow_FirstPos.x + colSpace * (i - 5), secondRow_FirstPos.y, secondRow_FirstPos.z);
            }
        }
        Common.AddChild(grid.gameObject, rowIns, false);
        grid.Reposition();
    }

    /// <summary>
    /// Field initializers run when the component is built, so Start can use these values even
    /// though they are declared below it.
    /// </summary>
    Vector3 firstRow_FirstPos = new Vector3(-295, 65, 0);
    Vector3 secondRow_FirstPos = new Vector3(-235, -67, 0);
    float colSpace = 152f;

    private void OnAvatarClick(int itemId)
    {
        SoundManager.clickSound();
        Common.netRequest("33", ChangeAvatarHandler, true, itemId.ToString());
        // The response handler reads selectedId to report the chosen avatar; a later click
        // overwrites it.
        selectedId = itemId;
    }
    private void ChangeAvatarHandler(ReponseBody data)
    {
        // Flag 0 leaves the panel open and the player unchanged.
        if (data.flag == 0)
        {
            return;
        }
        GlobalDataManager.player = data.instPlayerTeam[0];
        EventManager.SendEvent(new ChangeAvatarEvent(selectedId));
        Destroy(gameObject);
        
    }
}
