/*
 * Adds one RewardItem row to the table for each thing of the given type whose dictThing.rpId is at
 * least rpId, passes each row the callback, then repositions the table.
 */
using UnityEngine;

public class KingShiedChooseThing : MonoBehaviour
{
    public UITable table;

    public GameObject rewardItem;

    public void setData(string typeId, int rpId, System.Action<VoThings> callback)
    {
        var kingsArms = DataLogic.getThingByTypeId(typeId).FindAll(vo => { return vo.dictThing.rpId >= rpId; });
        for (int i = 0; i < kingsArms.Count; i++)
        {
            GameObject go = NGUITools.AddChild(table.gameObject, rewardItem);
            go.GetComponent<RewardItem>().SetInfo(callback, kingsArms[i]);
        }
        table.Reposition();
    }
}
