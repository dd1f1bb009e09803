/*
 * Lets the player fill or replace the element crystal in one slot, or take it off. SetInfo resets
 * the panel. Its LoadItem coroutine then lists the unplaced crystals in the grid and shows the one
 * already in this slot. Clicking a grid item previews it as the new crystal. The replace and
 * take-off buttons both send request "61". On success, yuansuoPerate merges the reply into the
 * view's data, refreshes the view and calls SetInfo again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Y4;

public class KaerElementReplacePanel : I10NLibrary.Extensions.ExtendedMonoBehaviour {
	public KaerElementReplaceItem nowItem;
	public KaerElementReplaceItem newItem;
	
	public GameObject replaceBtn;
	public GameObject putDownBtn;
	public UILabel replaceLb;
	public UIGrid elementGrid;
	
	private ReponseBody repData;
	private KaerElementView elementView;
	
	private int position;
	
	List<KaerElementBagItem> bagItemList = new List<KaerElementBagItem>();
	void Start()
	{
		UIEventListener.Get (replaceBtn).onClick = ClickHandler;
		UIEventListener.Get (putDownBtn).onClick = ClickHandler;
		
		putDownBtn.transform.FindChild("Label").GetComponent<UILabel>().text = _("卸 下");
	}

	/// <summary>
	/// Both slots are blanked and both buttons hidden until LoadItem finishes, so nothing can be
	/// clicked while the list is being rebuilt.
	/// </summary>
	public void SetInfo( int pos, KaerElementView view )
	{
		repData = view.repData;
		elementView = view;
		position = pos;
		
		//先设置合默认物品，防止阻塞,填充格子
		newItem.SetInfo(null, 1);
		nowItem.SetInfo(null, 0);
		
		if (putDownBtn != null) {
			putDownBtn.SetActive(false);//默认为不显示；
		}
		if (replaceBtn != null) {
			replaceBtn.SetActive(false);//默认为不显示；
		}
		
		StartCoroutine(LoadItem());
		
	}
	
	/// <summary>
	/// Positions are held as strings. "0" marks a crystal that sits in no slot, and such crystals
	/// fill the grid. The loop yields once per crystal, so a long list is built over several
	/// frames.
	/// </summary>
	IEnumerator LoadItem()
	{
		InstKaerElement inst = null;
		//先决清理界面
		GameUiHandler.instance.RemoveGridAllChild( elementGrid );
		bagItemList.Clear();
		
		//装备道具列表中元素结晶
		for( int i=0; i<repData.instKaerElement.Count; i++ )
		{
			if( repData.instKaerElement[i].position == 0 + string.Empty )
			{
				GameObject obj = NGUITools.AddChild( elementGrid.gameObject, ResManager.getRes("kaer/fillIn/kaerElementBagItem") as GameObject );
				obj.name = i + "item";
				KaerElementBagItem itemScript = obj.GetComponent<KaerElementBagItem>();
				itemScript.SetInfo(repData.instKaerElement[i]);
				bagItemList.Add(itemScript);
				UIEventListener.Get(obj).onClick = SelectItem;
				
				itemScript.selected = false;
			}
			
			// For slot 3, this matches the entry whose position is "3". If several match, the last
			// one found is shown as equipped.
			if(repData.instKaerElement[i].position == position + string.Empty)
			{
				inst = repData.instKaerElement[i];
			}
			elementGrid.Reposition();
			
			yield return 0;
		}
		
		//已装备的显示
		nowItem.SetInfo(inst, 0);
		newItem.SetInfo(null, 1);
		
		//固定显示
		if(inst != null )
		{
			replaceLb.text = CharConfig.Instance.change;
			putDownBtn.SetActive(true);
		}
		else
		{
			replaceLb.text = CharConfig.Instance.fillIn;
			putDownBtn.SetActive(false);
		}
		replaceBtn.SetActive(true);
		
		yield return 0;
	}
	
	/*选择新的镶嵌物品*/
	private 	void SelectItem(GameObject obj)
	{
		SoundManager.clickSound();
		
		// Selection is single: every bag item is cleared before the clicked one is marked and
		// shown in newItem.
		KaerElementBagItem itemScript = obj.GetComponent<KaerElementBagItem>();
		
		for(int i = 0; i < bagItemList.Count; i++)
		{
			bagItemList[i].selected = false;
		}
		
		itemScript.selected = true;
		newItem.SetInfo(itemScript.instElement, 1);
	}
	
	/*替换操作，还是卸下操作*/
	private void ClickHandler(GameObject obj)
	{
		SoundManager.clickSound();
		
		// Request "61" takes a crystal pid, an operation code and a position. Code "1" places the
		// new crystal into this slot. Code "2" takes the current crystal off from its own
		// position.
		if( obj == replaceBtn  )
		{
			if( newItem.instElement == null )
			{
				MessageBox.ShowSingle(CharConfig.Instance.unSelect  );
				return;
			}
			
			Common.netRequest("61", yuansuoPerate,true, newItem.instElement.pid, 1 + string.Empty, position + string.Empty);
		}
		else
		{
			if( nowItem.instElement == null )
			{
				MessageBox.ShowSingle(CharConfig.Instance.unLoad);
				return;
			}
			
			Common.netRequest("61", yuansuoPerate,true, nowItem.instElement.pid, 2 + string.Empty, nowItem.instElement.position + string.Empty);
		}
	}
	
	private void yuansuoPerate(ReponseBody data)
	{
		// Only flag 1 changes anything. Any other reply leaves the panel as it was.
		if (data.flag == 1) {
			//请求成功
			//先删除原来的装备的元素结晶
			for( int i=0; i<repData.instKaerElement.Count; i++ )
			{
				// The crystal that was in this slot is dropped by pid before the reply is merged.
				if( nowItem.instElement != null && repData.instKaerElement[i].pid == nowItem.instElement.pid)
				{
					repData.instKaerElement.Remove(repData.instKaerElement[i]);	
				}
			}
			//把操作来的替换过
			for( int i = 0; i < data.instKaerElement.Count; i++ )
			{
				// Each returned crystal overwrites the entry with the same pid, or is appended if
				// no entry has that pid.
				bool isHas = false;
				for( int j = 0; j < repData.instKaerElement.Count; j++ )
				{
					if( repData.instKaerElement[j].pid == data.instKaerElement[i].pid)
					{
						isHas = true;
						repData.instKaerElement[j] = data.instKaerElement[i];
					}
				}
				
				if(!isHas)
				{
					repData.instKaerElement.Add(data.instKaerElement[i]);
				}
			}
			
			repData.instKaer[0] = data.instKaer[0];//更新能量值
			
			// The view is refreshed first, and SetInfo then rebuilds this panel from the merged
			// list.
			elementView.UpdateViewData(repData);
			SetInfo(position, elementView);
		}
	}
}
