/*
 * One saved-name row: SetItem stores its index, label and callbacks, and OnClearClick passes that
 * index to the clear callback.
 */
using UnityEngine;
using System;

public class NameRecordItem : ClickObject
{

    public UILabel nameLbl;

    System.Action<int> OnClear;

    public void SetItem(int index, string name, Action<int> onSelect, Action<int> onClear) { 
        this.ItemId = index; 
        nameLbl.text = name; 
        this.OnItemClick = onSelect;
        this.OnClear = onClear;
    }

    public void OnClearClick() {
        OnClear(this.ItemId);
    }
}
