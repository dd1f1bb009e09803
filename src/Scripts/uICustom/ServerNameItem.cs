/*
 * Binds a server entry's id, name and state labels and its click callback to a toggle row.
 */
using UnityEngine;

public class ServerNameItem : ClickObject
{
    public UILabel ServerNameLbl;
    public UILabel ServerStateLbl;

    /// <summary>
    /// pid must parse as an int or int.Parse throws; selected only turns the toggle on, never off.
    /// </summary>
    public void SetInfo(string pid, string name, string state, System.Action<int> OnSvrRangeSelected, bool selected = false)
    {
        ItemId = int.Parse(pid);
        ServerNameLbl.text = name;
        ServerStateLbl.text = state;
        OnItemClick = OnSvrRangeSelected;
        if (selected)
        {
            this.GetComponent<UIToggle>().value = true;
        }
    }
}
