/*
 * Lists the crystals that sit in no slot and lets the player break them down. Items toggle on
 * click, so several can be chosen. The split button sends the chosen pids with request "79". The
 * one-key button sends request "81", which takes no pids. A confirmation box comes up first when
 * any chosen crystal is above level 1. On success, kaerYuanSuSplit removes the split crystals from
 * the shared data, stores the returned player, refreshes the view and rebuilds the panel through
 * SetInfo. The source button closes this panel and opens the upStar panel.
 */
using System.Collections.Generic;
using UnityEngine;
using Y4;

public class KaerElementSplitPanel : I10NLibrary.Extensions.ExtendedMonoBehaviour {
	public GameObject splitBtn;
	public GameObject onekeySplitBtn;
	public GameObject sourceBtn;
	public UILabel enemyLb;
	
	public UIGrid thingGrid;
	public UIScrollView ScrollView;
	
	private ReponseBody repData;
	
	private KaerElementBagItem selectItem = null;
	
	List<KaerElementBagItem> bagItemList = new List<KaerElementBagItem>();
	
	private KaerElementView elementView;
	
	//分解的类型是单个分解还是键分解
	private int splitType = 0;

	void Start()
	{
		UIEventListener.Get (splitBtn).onClick = ClickHandler;
		splitBtn.transform.FindChild("Label").GetComponent<UILabel>().text = _("分解");
		
		UIEventListener.Get (onekeySplitBtn).onClick = ClickHandler;
		onekeySplitBtn.transform.FindChild("Label").GetComponent<UILabel>().text = _("一键分解");
		
		UIEventListener.Get(sourceBtn).onClick = getThingHandler;
		sourceBtn.transform.FindChild("Label").GetComponent<UILabel>().text = _("获得元素");
		
		gameObject.transform.FindChild("titleLb").GetComponent<UILabel>().text = _("[617277]需要显示的元素结晶[-]");
	}
	
	/// <summary>
	/// Both buttons start visible and are hidden when the data holds no crystals. LoadItem may then
	/// hide them again.
	/// </summary>
	public void SetInfo(KaerElementView view)
	{
		
		repData = view.repData;
		elementView = view;
		
		//添加元素结晶
		GameUiHandler.instance.RemoveGridAllChild(thingGrid);
		bagItemList.RemoveRange(0, bagItemList.Count);
		
		splitBtn.SetActive(true);
		onekeySplitBtn.SetActive(true);
		if(repData.instKaerElement.Count <= 0){
			splitBtn.SetActive(false);
			onekeySplitBtn.SetActive(false);
		}
		
		LoadItem();
		
		// The bracketed hex codes are NGUI color tags around the magic power value.
		enemyLb.text ="[FFCC66]"+CharConfig.Instance.moneng+"[FFFFFF]"+ GlobalDataManager.player.magicPower + "[-]";
	}
	
	//加载背包原素结晶
	void LoadItem()
	{
		// hasLevel1 turns true only when a listed crystal has level "1". The one-key button is
		// shown only in that case.
		bool hasLevel1 = false;
		//装备道具列表中元素结晶
		GameObject prefabObj = ResManager.getRes("kaer/fillIn/kaerElementBagItem") as GameObject;
		for( int i=0; i<repData.instKaerElement.Count; i++ )
		{
			if(repData.instKaerElement[i].position == 0 + string.Empty)
			{
				GameObject obj = NGUITools.AddChild( thingGrid.gameObject,prefabObj );
				KaerElementBagItem itemScript = obj.GetComponent<KaerElementBagItem>();
				itemScript.SetInfo(repData.instKaerElement[i]);
				bagItemList.Add(itemScript);
				UIEventListener.Get(obj).onClick = SelectItem;
				
				itemScript.selected = false;
				if( repData.instKaerElement[i].level == 1 + string.Empty)
				{
					hasLevel1 = true;
				}
			}
		}
		thingGrid.Reposition();
		ScrollView.ResetPosition();
		
		//一键分解是否存在阶级1的原素结晶
		onekeySplitBtn.SetActive(hasLevel1);
		
		if( bagItemList.Count <= 0 ){//防止空指针异常
			splitBtn.SetActive(false);
		}
	}
	
	/*选择需要镶嵌的元素结晶*/
	private void SelectItem( GameObject obj )
	{
		SoundManager.clickSound();
		
		// Clicking toggles the item, so several can be selected. selectItem keeps the last clicked
		// item even after it is toggled off.
		KaerElementBagItem item = obj.GetComponent<KaerElementBagItem>();
		
		selectItem = item;
		
		item.selected =  !item.selected;
	}
 
	/*获得元素结晶 */
	private void getThingHandler( GameObject obj )
	{
       
		// The panel destroys itself before opening the upStar panel.
		Destroy(gameObject);
		
		GameObject panel = GameUiHandler.instance.AddToGameUi(
			ResManager.getRes("MUI/hero/upstar/upStar") as GameObject, 0, true);
		UpstarPanelHandler script = panel.GetComponent<UpstarPanelHandler>();
        script.SetInfo(185 + string.Empty, 1);
            
	}
	
	private void ClickHandler(GameObject obj)
	{
		SoundManager.clickSound();
		
		//防止选中警告按钮为空
		bool puTong = false;
		// puTong is true when any selected item has a level that parses above 1. For example,
		// level "2" asks for confirmation and level "1" does not. The same check runs for one-key
		// splitting.
		for (int i = 0; i < bagItemList.Count; i++)
		{
			if (bagItemList[i].selected && int.Parse(bagItemList[i].instElement.level) > 1)
			{
				puTong = true;
			}
		}
		
		if( obj == splitBtn )//分解操作
		{
			if( selectItem == null )
			{
				SystemManager.ShowWarnInfo(CharConfig.Instance.unSelect1);
				return;
			}
			
			splitType = 0;//元素结晶单个分解
			
			if(puTong)//需要弹出警告框
			{
				// AlertResult is the confirm callback, and it runs SplitHandler.
				MessageBox.Show(AlertResult, CharConfig.Instance.splitWarn,string.Empty );
			}else{
				SplitHandler();
			}
		}
		else//一键分解
		{
			splitType = 1;
			if(puTong)//需要弹出警告框
			{
				MessageBox.Show(AlertResult, CharConfig.Instance.splitWarn,string.Empty );
			}else{
				SplitHandler();
			}
		}
	}
	
	private void AlertResult()
	{
		SplitHandler();
	}
	
	//原素结晶分解
	void SplitHandler()
	{
		// Selected pids are joined with a trailing comma, for example "12,15,".
		string pids = string.Empty;
		
		for(int i = 0; i < bagItemList.Count; i++)
		{
			if( bagItemList[i].selected )
			{
				pids += bagItemList[i].instElement.pid + ",";
			}
		}
		
		//给服务器发送请求分解价格
		if(splitType == 0){
			Common.netRequest("79", kaerYuanSuSplit,true, pids );//原素结晶分解
		}else{
			Common.netRequest("81", kaerYuanSuSplit,true );//小生原素分解（所有1级的）
		}
	}
	
	//分解原素结晶回调
	void kaerYuanSuSplit(ReponseBody data)
	{
		if( data.flag == 1 )
		{
			//进行分解刷新
			if(data.instPlayerTeam.Count > 0 )
			{
				// The first returned team entry replaces the player. The magic power label picks
				// this up when SetInfo runs.
				GlobalDataManager.player = data.instPlayerTeam[0];
			}
			
			//找到分解的
			for( int i=0; i<bagItemList.Count; i++ )
			{
				// In single mode, the entries of the selected items are removed by pid. In one-key
				// mode, the entries of listed items at level "1" or "0" are removed.
				if(splitType == 0){
					if(bagItemList[i].selected)
					{
						for(int j=0; j<repData.instKaerElement.Count; j++)
						{
							if( repData.instKaerElement[j].pid == bagItemList[i].instElement.pid )
							{
								repData.instKaerElement.Remove(repData.instKaerElement[j]);	
							}
						}
					}
				}else{//小生原素全部分解
					if(bagItemList[i].instElement.level == 1 + string.Empty || bagItemList[i].instElement.level == 0 + string.Empty)
					{
						for(int j=0; j<repData.instKaerElement.Count; j++)
						{
							if( repData.instKaerElement[j].pid == bagItemList[i].instElement.pid )
							{
								repData.instKaerElement.Remove(repData.instKaerElement[j]);	
							}
						}
					}
				}
			}
			
			//物品重新刷新时调用
			elementView.UpdateViewData(repData);
				
			SetInfo(elementView);
		}
		
	}
	
}
