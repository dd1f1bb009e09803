/*
 * Binds a server range's id, name label and click callback to a toggle row.
 */
using UnityEngine;

public class ServerRangeItem : ClickObject
{
    public UILabel ServerNameLbl;

    /// <summary>
    /// Unlike ServerNameItem, a selected item also invokes the callback with its ItemId right away,
    /// when one was given.
    /// </summary>
    public void SetInfo(string pid, string name, System.Action<int> OnSvrRangeSelected, bool selected = false)
    {
        ItemId = int.Parse(pid);
        ServerNameLbl.text = name;
        OnItemClick = OnSvrRangeSelected;
        if (selected)
        {
            this.GetComponent<UIToggle>().value = true;
            if (OnItemClick != null)
                OnItemClick(ItemId);
        }
    }
}
