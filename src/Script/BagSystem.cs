/*
 * Shows the player's bag as a tabbed grid of item cells with a detail panel, and lets the player
 * use items. Start asks the server for the bag with request 11. The reply fills bag and runs the
 * OnStart coroutine, which filters bag by the tab's thing-type ids into instThings and binds the
 * matches to a pool of at most 28 BagItem cells under table. Clicking a cell fills the right
 * panel, and OnDrag recycles rows of four cells during scrolling, so a cell's index is its
 * position in instThings. Using an item sends request 36, patches bag from the reply, and then
 * AfterUsing rebinds or rebuilds the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using I10NLibrary.Extensions;
using Y4;
using System.Text;

public class BagSystem : ExtendedMonoBehaviour
{

	//表格
	public UITable table;
	public GameObject itemPrefab;

	//右侧框背景
	public UISprite bk;
	public UISprite bg;
	public UITexture img;
	public UILabel nameLbl;
    public UILabel countLbl;
	public UILabel descLbl;

    public UILabel costBtnLbl;

	public GameObject usedGo;

	public GameObject rightPanel;

	public Transform scrollViewTran;
	//行数
	private int row = 7;

    /// <summary>
    /// The item shown in the right panel. It is null after a reset or once a use empties it, and
    /// AfterUsing takes null as the signal to rebuild the tab.
    /// </summary>
    private InstPlayerThing clickItem;

	private ThingType curType;

	//裁剪窗口
	private UIScrollView scrollView;
	private int useNum;

	//原始位置
	private float originPosY = 120f;

    private List<InstPlayerThing> bag = new List<InstPlayerThing>();
	//筛选后的背包
	private List<InstPlayerThing> instThings;
	//背包的窗口项
	private List<BagItem> bagItemList = new List<BagItem>();
    //临时保存用，可复用
    private List<BagItem> tmpList = new List<BagItem>();
	//用来标记物品
	private List<int> targetIds = new List<int>();

	public UILabel btncost, btnequip, btnmaterial, btnother, btnuse;
    void Start()
    {
        //默认先查询背包 
        scrollView = table.transform.parent.GetComponent<UIScrollView>();

        Common.netRequest("11", GetBag_handler, true);//11 查询背包

		// 常规字符 
		btncost.GetComponentInChildren<UILabel>().text = @_("消耗");
		btnequip.GetComponentInChildren<UILabel>().text = @_("装备");
		btnmaterial.GetComponentInChildren<UILabel>().text = @_("材料");
		btnuse.GetComponentInChildren<UILabel>().text = @_("使用");
		btnother.GetComponentInChildren<UILabel>().text = @_("其他");
    }

    /// <summary>
    /// Replaces the whole bag with the server's list and shows the consume tab. Coroutines are
    /// stopped first so that an OnStart already running does not bind cells at the same time.
    /// </summary>
    private void GetBag_handler(ReponseBody data)
    {
        StopAllCoroutines();
        bag = data.instPlayerThing;
        //默认先显示消耗
        StartCoroutine(OnStart(ThingType.Consume, false));
    }

	//消耗/其他/装备等按钮点击
	private void OnTabClick(ThingType type)
	{
		StopAllCoroutines();

		SoundManager.clickSound();

		StartCoroutine(OnStart(type, false));
	}

	/// <summary>
	/// Scrolls back to the top and rebuilds bagItemList from the table's children in child order,
	/// so the pool follows the table's order again after OnDrag has rotated it.
	/// </summary>
	private void ResetScrollView()
	{
        clickItem = null;
		originPosY = 120f;
		scrollView.ResetPosition();
		scrollView.transform.localPosition = Vector3.zero;
		scrollView.panel.clipOffset = Vector2.zero;

		var bagTran = table.transform;
		bagItemList.Clear();
		//初始化背包显示的list,只保留窗口能显示的，最多保留28个
		for (int i = 0; i < bagTran.childCount; i++)
		{
			var child = bagTran.GetChild(i);
			var item = child.GetComponent<BagItem>();
			bagItemList.Add(item);
		}
	}
	 
	#region 按钮
	public void OnCostBtnClick()
	{
		OnTabClick(ThingType.Consume);
	}

	public void OnEquipBtnClick()
	{
		OnTabClick(ThingType.Equip);
	}

	public void OnMaterialBtnClick()
	{
		OnTabClick(ThingType.Material);
	}

	public void OnOtherBtnClick()
	{
		OnTabClick(ThingType.Other);
	}
	#endregion

	//如果刷新数据，refresh传true
	private IEnumerator OnStart(ThingType type, bool refresh = false)
	{
		// Clicking the tab already shown does nothing. Passing refresh forces a rebuild of the
		// same tab, as AfterUsing does after an item is used up.
		if (refresh == false && curType == type) {
			yield break;
		}

		ResetScrollView();

		targetIds.Clear();

		curType = type;
		// Maps the tab to the thingTypeId values it shows. Other covers 2, 4 and 5.
		switch (type) {
			//消耗
			case ThingType.Consume:
				targetIds.Add(3);
				break;
			//装备
			case ThingType.Equip:
				targetIds.Add(1);
				break;
			//材料
			case ThingType.Material:
				targetIds.Add(6);
				break;
			//其他
			case ThingType.Other:
				targetIds.AddRange(new[] { 2, 4, 5 });
				break;
			default:
				break;
		}

		rightPanel.SetActive(false);

		int count = 0;
		// Every pooled cell is reactivated and unselected here, and cells that are not needed are
		// hidden again below.
		for (int i = 0; i < bagItemList.Count; i++) {
			bagItemList[i].gameObject.SetActive(true);
			bagItemList[i].Selected(false);
		}

		//筛选出需要显示的类型
        instThings = bag.FindAll(a => { return targetIds.Contains(int.Parse(a.thingTypeId)); });
        //计数
		count = instThings.Count > 28 ? 28 : instThings.Count;
		//看一下表格里的现有的个数
		int deltaCount = count - bagItemList.Count;

		//当前的物品数量大于28
		//新增个数大于0
		if (deltaCount > 0) {
			//显示原有的
			var targetIndex = bagItemList.Count;
			// There are more matches than cells, so every existing cell is bound first. Example:
			// 40 matches and 10 pooled cells give count 28 and deltaCount 18, so cells 0-9 get
			// items 0-9 and 18 new cells get items 10-27.
			for (int i = 0; i < targetIndex; i++) {
                InstPlayerThing item = instThings[i];
				bagItemList[i].SetInfo(i, item, OnBagItemClick);
				if (i == 0) {
					bagItemList[i].OnClick();
				}
			}

			//补足新增的
			for (int i = 0; i < deltaCount; i++) {
				int index = targetIndex + i;
                InstPlayerThing item = instThings[index];

				GameObject child = Common.Instantiate(table.gameObject, itemPrefab, false);

				BagItem bagItem = child.GetComponent<BagItem>();
				bagItem.SetInfo(index, item, OnBagItemClick);
				// The first item is auto-clicked only once. Here that happens only when the pool
				// started empty, because otherwise cell 0 was already clicked in the loop above.
				if (targetIndex == 0 &&  i == 0) {
					bagItem.OnClick();
				}

				bagItemList.Add(bagItem);

				table.Reposition();
			}
			yield break;

		} else {
			// There are enough cells, so only the first count of them are bound. Example: 10
			// matches with 28 cells give deltaCount -18, so cells 10-27 are hidden below.
			for (int i = 0; i < count; i++) {
                InstPlayerThing item = instThings[i];
				bagItemList[i].SetInfo(i, item, OnBagItemClick);

				if (i == 0) {
					bagItemList[i].OnClick();
				}
			}

			for (int i = 0; i < Mathf.Abs(deltaCount); i++) {
				bagItemList[count + i].gameObject.SetActive(false);
			}
		}
		table.Reposition();
	}

    //右侧显示
    private void OnBagItemClick(BagItem bagItem)
    {
		// Fills the right panel from dictionary data for the clicked item. usedInBag == 1 shows
		// the use button, and the rp color picks the quality frame and background sprites. The
		// equipment tab lists fight properties, while the other tabs show the description.
		SoundManager.clickSound();

		if (rightPanel.activeInHierarchy.Equals(false)) {
			rightPanel.SetActive(true);
		}

		clickItem = bagItem.item;
		// Returns after the panel is shown, so an empty cell leaves the previous details in place.
		if (clickItem == null) {
			return;
		}

		// 字典取物
		DictThing dictThing = DictManager.getDataById<DictThing>(clickItem.thingId); 
		var rp = DictManager.getDataById<DictRp>(dictThing.rpId.ToString());

		// 显示物品使用按钮
		if(dictThing.usedInBag == 1)
		{
			usedGo.SetActive(true); 
		}else{
			usedGo.SetActive(false); 
		}

		img.mainTexture = (ResManager.getRes("img/things/" + dictThing.image)) as Texture;
		if (rp != null)
        {
			bk.spriteName = "mainQualityFrame" + rp.rpColor;
			bg.spriteName = "mainQualityBg" + rp.rpColor;
		}
		countLbl.text = @_("数量：") + clickItem.num;

        nameLbl.text = dictThing.name;
		var list = DictManager.findData<DictThingPrice>(new string[] { "thingId" }, new object[] { clickItem.thingId });
        //出售单价
		DictThingPrice price = null;
		if (list != null && list.Count > 0)
        {
			price = list[0] as DictThingPrice;
		}
        descLbl.text = string.Empty;

        if (curType == ThingType.Equip)
        {
			StringBuilder sb = new StringBuilder();
			list = DictManager.findData<DictEquip>(new string[] { "thingId" }, new object[] { clickItem.thingId });
            DictEquip equip = null;
			if (list != null && list.Count > 0)
            {
				equip = list[0] as DictEquip;
			}
            if (equip != null)
            {
				var _list = DictManager.findData<DictEquipProp>(new string[] { "equipId" }, new object[] { equip.id });
				foreach (DictEquipProp dict in _list)
				{
					var ep = DictManager.getDataById<DictFightProp>(dict.propId.ToString());
					// Each line is NGUI color-tagged text, with the property name in one color and
					// its value in another.
					sb.AppendFormat("[fdecbe]{0}[-]：[ffd800]{1}[-]\n", ep.name, dict.fightValue);
				} 
                descLbl.text = sb.ToString();
            } 
            else 
            {
                descLbl.text = string.Empty;
            } 
        } 
        else 
        {
            descLbl.text = "[fdecbe]" + dictThing.description + "[-]";
        }  
    }
    /// <summary>
    /// A single item is used at once with a count of 1. With two or more, the bulk-use dialog asks
    /// for a count and passes it to OnUseHandler, which sends the same request 36.
    /// </summary>
    public void OnUseBtnClick() {
		SoundManager.clickSound();

		if (clickItem == null) {
			return;
		}

		if (int.Parse(clickItem.num) < 2) {
			useNum = 1;
			Common.netRequest("36", UseThing_Handler, true, clickItem.pid, "0", "1");//36 批量使用
		} else {
			var go = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/bag/bagBulkUse") as GameObject, 0, false);
			go.GetComponent<BagBulkUse>().SetInfo(clickItem, OnUseHandler);
		}
	}

    private void OnUseHandler(int num) {
		useNum = num;
		Common.netRequest("36", UseThing_Handler, true, clickItem.pid, "0", num.ToString());//36 批量使用
	}

	//使用物品回调
    private void UseThing_Handler(ReponseBody data)
    {
        // A flag of 0 leaves both the bag and the grid unchanged.
        if (data.flag == 0) {
            return;

        } else {
			//背包数据改变
			for (var i = 0; i < data.retuenThings.Count; i++) {
				// Each returned entry patches bag according to its type. Type "0" sets the
				// matching item's num to "0", found by instThingId. Type "1" adds a new item. Type
				// "2" copies the new count onto the existing item, found by the returned item's
				// pid.
				var returnThing = data.retuenThings[i].instPlayerThing;
				//消耗/减少的
				if (data.retuenThings[i].type.Equals("0")) {
					//找到物品
					InstPlayerThing thing = bag.Find(a =>
					{
						return a.pid.Equals(data.retuenThings[i].instThingId);
					});
					thing.num = "0";
					//新增的
				} else if (data.retuenThings[i].type.Equals("1")) {
					bag.Add(returnThing);
					//修改的
				} else if (data.retuenThings[i].type.Equals("2")) {
					//找到物品
					InstPlayerThing thing = bag.Find(a =>
					{
						return a.pid.Equals(returnThing.pid);
					});
                    thing.num = returnThing.num;
				}
			}

			//这个列表可以根据上面的修改而发生变化
            instThings = bag.FindAll(a => targetIds.Contains(int.Parse(a.thingTypeId)) );

			// Reads clickItem's count after the patches. At zero or below it is removed from bag
			// and cleared, which makes AfterUsing rebuild the tab.
			if (int.Parse(clickItem.num) <= 0) {
				bag.Remove(clickItem);
				clickItem = null;
			} else {
				//数量大于0，刷新当前值显示
				foreach (BagItem item in bagItemList) {
					if (item.item == clickItem) {
						item.countLbl.text = clickItem.num;
						countLbl.text = @_("数量：") + clickItem.num;
						break;
					}
				}
			}

            // The reward popup is skipped when the first condition has type "1" and object "12".
            // Otherwise AfterUsing runs as the popup's callback.
            if (data.condition.Count > 0 && data.condition[0].conditionTypeId == "1" && data.condition[0].conditionObj == "12")
            {
                AfterUsing();
            }
            else
            {
                Common.ShowReward().SetInfo(data.condition, AfterUsing);
            }
		}
	}

	private void AfterUsing() {
		//直接删除了，道具列表选择为0. 类似出售
		if (clickItem == null) {
			// A used-up item triggers a full rebuild of the current tab from the top.
			StartCoroutine(OnStart(curType, true));
		} else {	
			//更新的方法从当前
			int targetIndex = 0;
			foreach (BagItem item in bagItemList) {
				if (item.gameObject.activeInHierarchy) {
					targetIndex = item.index;
					item.SetInfo(item.index, instThings[item.index], OnBagItemClick);

				} else if (targetIndex + 1 < instThings.Count)
                {
					targetIndex++;
					item.gameObject.SetActive(true);
					item.SetInfo(targetIndex, instThings[targetIndex], OnBagItemClick);
				} else {
					break;
				}
			}

			int count = instThings.Count > 28 ? 28 : instThings.Count;
			int deltaCount = count - bagItemList.Count;

			if (deltaCount > 0) {
				//补足新增的
				for (int i = 0; i < deltaCount; i++) {
					// New cells continue after the last bound index, up to the 28-cell cap.
					int index = targetIndex + 1 + i;
                    InstPlayerThing item = instThings[index];

					GameObject child = Common.Instantiate(table.gameObject, itemPrefab, false);

					BagItem bagItem = child.GetComponent<BagItem>();
					bagItem.SetInfo(index, item, OnBagItemClick);

					bagItemList.Add(bagItem);

					table.Reposition();
				}
			}
		}
	}

	public void OnDrag()
	{
		// A row is recycled once the scroll view has moved 130 units from originPosY. Scrolling
		// 130 or more upward takes the first four cells, moves them below the last row, and binds
		// them to the items after the last active cell. For example, a last active index of 27
		// gives items 28-31, and an index past the end hides its cell.
		float deltaY = scrollViewTran.localPosition.y - originPosY;
		if (deltaY >= 130f) {
			int targetIndex = bagItemList.FindLast(a =>
			{
				return a.gameObject.activeInHierarchy;
			}).index;

			// Stops at the end of the list so that originPosY is not advanced past the last item.
			if (targetIndex == instThings.Count - 1) {
				return;
			}

			//point to next row;
			originPosY += 130f;

			tmpList.Clear();
			for (int i = 0; i < 4; i++) {
				tmpList.Add(bagItemList[i]);

				//clear select
				bagItemList[i].Selected(false);

				bagItemList[i].transform.localPosition += new Vector3(0, -130 * row, 0);

				int itemIndex = targetIndex + i + 1;

				if (itemIndex < instThings.Count) {
                    InstPlayerThing instThing = instThings[itemIndex];

					bagItemList[i].SetInfo(itemIndex, instThing, OnBagItemClick);

					// Keeps the panel's item highlighted when it scrolls back into view.
					if (instThing.pid == clickItem.pid) {
						bagItemList[i].Selected(true);
					}
				} else {
					bagItemList[i].gameObject.SetActive(false);
				}
			}

			// The recycled cells go to the end of bagItemList, keeping the list in index order.
			bagItemList.RemoveRange(0, 4);
			bagItemList.AddRange(tmpList);

		} else if (deltaY <= -130f)
        {
			// Scrolling down reverses this: the last four cells move above the first row and take
			// the four indexes before the first cell's. For example, a first index of 4 gives
			// items 0-3.
			int targetIndex = bagItemList[0].index;
			if (targetIndex == 0) {
				return;
			}

			//point to next row;
			originPosY -= 130f;

			tmpList.Clear();
			//数据是从第一个开始的，所以要筛选 从当前的list最后判断
			for (int i = 4; i > 0; i--) {
				BagItem item = bagItemList[bagItemList.Count - i];
				tmpList.Add(item);

				item.gameObject.SetActive(true);
				item.Selected(false);

				item.transform.localPosition += new Vector3(0, 130 * row, 0);

				int index = targetIndex - i;
                InstPlayerThing instThing = instThings[index];
				item.SetInfo(index, instThing, OnBagItemClick);

				if (item.item == clickItem) {
					item.Selected(true);
				}
			}
			bagItemList.RemoveRange(bagItemList.Count - 4, 4);
			// The cells are reinserted at the front, keeping bagItemList in index order.
			bagItemList.InsertRange(0, tmpList);
		}
	}

	public void OnToggleValueChange(UIToggle to)
	{
		// A selected tab's label turns near-white and an unselected one pale yellow, using the hex
		// values noted beside each line.
		if (to.value) {
			to.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(247 / 255f, 240 / 255f, 240 / 255f);// [F7F0F0]
		} else {
			to.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(234 / 255f, 224 / 255f, 181 / 255f);// [EAE0B5]
		}
	}
}
