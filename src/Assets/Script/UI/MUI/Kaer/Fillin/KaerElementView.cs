/*
 * Manages the three inlay slots of the element page. SetInfo, run as a coroutine, creates the slot
 * items one per frame and then puts each inlaid element into the slot its position names;
 * UpdateViewData repeats that placement on new data and also refreshes the owning panel and the
 * magic power label. Clicking a slot opens the replace panel with its slot number, and the split
 * button opens the split panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Y4;

public class KaerElementView : I10NLibrary.Extensions.ExtendedMonoBehaviour {
	public UIGrid elementGrid;
	public UILabel energyLb;
	public GameObject splitBtn;
	
	List<KaerElementItem> itemList = new List<KaerElementItem>();
	
	private KaerPanel kaerPanel = null;
	/// <summary>
	/// Shared with the slot items, which patch it and pass it back into UpdateViewData.
	/// </summary>
	public ReponseBody repData;
	
	void Start()
	{
		UIEventListener.Get (splitBtn).onClick = ClickHandler;
		splitBtn.transform.FindChild("btnNameLb").GetComponent<UILabel>().text = _("分解");
	}
	
	public IEnumerator SetInfo( ReponseBody data, KaerPanel panel )
	{
		repData = data;
		kaerPanel = panel;
		energyLb.text = "[FFCC66]"+ CharConfig.Instance.moneng +"[FFFFFF]"+ GlobalDataManager.player.magicPower + "[-]";
		
		for( int i=0; i<3; i++ )
		{
			GameObject item = NGUITools.AddChild( elementGrid.gameObject, ResManager.getRes("kaer/fillIn/kaerElementItem") as GameObject );
			item.name = i + "element";
			KaerElementItem itemScript = item.GetComponent<KaerElementItem>();
			itemScript.SetInfo(null, this);
			itemList.Add(itemScript);
			UIEventListener.Get(item).onClick = ItemClickHandler;
			elementGrid.Reposition();
			// Yields one frame per slot, so the slot list is only complete after three frames.
			yield return 0;
		}
		
		for( int position = 0; position < repData.instKaerElement.Count; position++ )
		{
			// Position "0" means not inlaid; "1" to "3" map to itemList index 0 to 2.
			if( repData.instKaerElement[position].position != "0" )
			{
				itemList[int.Parse(repData.instKaerElement[position].position) - 1].SetInfo(repData.instKaerElement[position], this );
			}
		}
	}
	
	/*打开镶嵌的面板*/
	private void ItemClickHandler(GameObject obj)
	{
		SoundManager.clickSound();
		
		KaerElementItem item = obj.GetComponent<KaerElementItem>();
		
		GameObject panel = GameUiHandler.instance.AddToGameUi(
			ResManager.getRes("kaer/fillIn/kaerElementReplacePanel") as GameObject, 0, true);
		KaerElementReplacePanel script = panel.GetComponent<KaerElementReplacePanel>();
		// The slot number passed on is 1-based, matching element positions.
		script.SetInfo(itemList.IndexOf(item) + 1, this);
	}
	
	/*点击分解按钮*/
	private void ClickHandler( GameObject obj )
	{
		SoundManager.clickSound();
		
		if( obj == splitBtn )//分解
		{
			GameObject panel = GameUiHandler.instance.AddToGameUi(
				ResManager.getRes("kaer/fillIn/kaerElementSplitPanel") as GameObject, 0, false);
			KaerElementSplitPanel script = panel.GetComponent<KaerElementSplitPanel>();
			script.SetInfo(this);
			
		}
	}
	
	public void UpdateViewData( ReponseBody data )
	{
		repData = data;
		
		for( int i = 0; i < itemList.Count; i++ )
		{
			// Every slot is emptied first so a slot whose element was removed does not keep
			// showing it.
			itemList[i].SetInfo(null, this);
		}
		
		for( int position = 0; position < repData.instKaerElement.Count; position++ )
		{
			if( repData.instKaerElement[position].position != "0" )
			{
				itemList[int.Parse(repData.instKaerElement[position].position) - 1].SetInfo(repData.instKaerElement[position], this );
			}
		}
		
		kaerPanel.SetInfo(repData);
		energyLb.text = "[FFCC66]"+CharConfig.Instance.moneng +"[FFFFFF]"+ GlobalDataManager.player.magicPower + "[-]";
	}
}
