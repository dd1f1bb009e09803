/*
 * Shows the raid log. Start sets the title and sends request "222". The handler clears the grid,
 * adds one ViewRobItem per log entry, then repositions the grid.
 */
using Y4;
using UnityEngine;
using I10NLibrary.Extensions;

public class ViewRobLog : ExtendedMonoBehaviour
{
    public UIGrid grid;
    public GameObject itemPrefab;
    public UILabel TittleLabel;
    void Start()
    {
        TittleLabel.text = _("抢夺记录");
        Common.netRequest("222", ViewRobLog_Handler);
    }

    void ViewRobLog_Handler(ReponseBody data)
    {
        // Clearing first stops rows from an earlier reply from stacking.
        Common.ClearChildren(grid.gameObject);

        foreach (var item in data.instFactionLiLianLog)
        {
            ViewRobItem ctrl = Common.Instantiate<ViewRobItem>(grid.gameObject, itemPrefab);
            ctrl.SetInfo(item);
        }

        grid.Reposition();
    }
}
