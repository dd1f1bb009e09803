/*
 * Runs the exchange panel. SetInfo builds its labels from the static cost and leftTimes, so those
 * must be set first, then lists the player's type 2 things one per frame, most plentiful first.
 * Clicking a thing with at least 30 selects it into the static selectThingId and, the first time,
 * lists every hero one per frame. The panel listens to DataLogic.thingHandler to refresh or drop
 * thing items. The toggle sets the static isSelectCostGold to 1 or 0, and OnDestroy resets it to
 * 0.
 */
using System;
using UnityEngine;
using System.Collections;
using Y4;
using System.Collections.Generic;

public class PubExchangeHandler : MonoBehaviour
{
	public UITable table;
	public UIGrid grid;
	public UILabel leftTimesLb;
	public UILabel buyHyLb;
	public UIToggle toggleBtn;
	public static int cost;
	public static int leftTimes;
	public static int isSelectCostGold = 0;
	private List<PubThingItem> thingList = new List<PubThingItem>();
	private List<PubExchangeItem> itemList = new List<PubExchangeItem>();
	public static string selectThingId = string.Empty;

	void Start()
	{
		UIEventListener.Get(toggleBtn.gameObject).onClick = ClickHandler;
		DataLogic.thingHandler += UpdateThing;
	}
	
	void OnDestroy()
	{
		// Unsubscribes so the static event no longer calls into a destroyed panel.
		DataLogic.thingHandler -= UpdateThing;
		isSelectCostGold = 0;
	}

	/// <summary>
	/// 更新物品
	/// </summary>
	public void UpdateThing()
    {
        for (var i = 0; i < thingList.Count; i++)
        {
			InstPlayerThing vo = DataLogic.getThingById(thingList[i].voThing.thingId);
			// A thing no longer held is detached, destroyed and removed. The i-- keeps the next
			// item, which shifts into this index, from being skipped.
			if (vo == null) {
				thingList[i].transform.parent = null;
				Destroy(thingList[i].gameObject);
				thingList.Remove(thingList[i]);
				i--;
				continue;
			}
			thingList[i].SetInfo(vo);
		}
		table.Reposition();
		
		buyHyLb.text = "[EAE0B5]" + CharConfig.Instance.arenaleftTimes + "[-][FFDE00]" + leftTimes + "[-]";
	}

	/// <summary>
	/// 按钮点击处理
	/// </summary>
	void ClickHandler(GameObject obj)
	{
		SoundManager.clickSound();
		if (obj == toggleBtn.gameObject) {
			if (toggleBtn.value) {
				isSelectCostGold = 1;
			} else {
				isSelectCostGold = 0;
			}
		}
	}

	/// <summary>
	/// Items the click handler.
	/// </summary>
	/// <param name="obj">Object.</param>
	void ItemClickHandler(GameObject obj)
	{
		SoundManager.clickSound();

		PubThingItem script = obj.GetComponent<PubThingItem>();
		// Counts below 30 ignore the click entirely.
		if (int.Parse(script.voThing.num) >= 30) {
			script.Select = true;
			selectThingId = script.voThing.thingId;
			for (int i = 0; i < thingList.Count; i++) {
				if (thingList[i].gameObject != obj) {
					thingList[i].GetComponent<PubThingItem>().Select = false;
				}
			}
			// Heroes are listed only once; later selections reuse the same list.
			if (itemList.Count <= 0) {
				StartCoroutine(LoadHero());
			}
		}
	}

	#region 加载英雄
	private IEnumerator LoadHero()
	{
		GameUiHandler.instance.RemoveGridAllChild(grid);
		
		for (var i = 0; i < DataLogic.heroList.Count; i++) {
			GameObject item = NGUITools.AddChild(grid.gameObject, ResManager.getRes("pubs/pubExchangeItem"));
			PubExchangeItem script = item.GetComponent<PubExchangeItem>();
			// Each hero item gets its one-based index.
			script.SetInfo(DataLogic.heroList[i], i+1);
			itemList.Add(script);
			
			grid.Reposition();
			yield return 0;
		}
	}
	#endregion

	/// <summary>
	/// 设置信息
	/// </summary>
	public void SetInfo()
	{
		leftTimesLb.text = "[FFDE00]" + cost + "[-][EAE0B5]" + CharConfig.Instance.convert+"45"+CharConfig.Instance.A+CharConfig.Instance.hunYuA+"[-]";
		buyHyLb.text = "[EAE0B5]" + CharConfig.Instance.arenaleftTimes + "[-][FFDE00]" + leftTimes + "[-]";
		StartCoroutine(LoadHY());
	}

	#region 加载魂玉
	IEnumerator LoadHY()
	{
		List<VoThings> thing = DataLogic.getThingByTypeId(2 + string.Empty);
		thing.Sort(SortThing);
		GameUiHandler.instance.RemoveTableAllChild(table);
		for (int i = 0; i < thing.Count; i++) {
			GameObject item = NGUITools.AddChild(table.gameObject, ResManager.getRes("pubs/pubThingItem"));
			UIEventListener.Get(item).onClick = ItemClickHandler;
			PubThingItem scr = item.GetComponent<PubThingItem>();
			scr.SetInfo(thing[i]);
			thingList.Add(scr);
			
			table.Reposition();
			yield return 0; 
		}
	}
	#endregion

	/// <summary>
	/// Sorts the thing.
	/// </summary>
	/// <returns>The thing.</returns>
	/// <param name="A">A.</param>
	/// <param name="B">B.</param>
	int SortThing(VoThings A, VoThings B)
	{
		// Sorts by count, descending: counts 50 and 30 give -1, so 50 comes first. Equal counts
		// return 1 rather than 0.
		if (int.Parse(A.num) > int.Parse(B.num)) {
			return -1;
		} else {
			return 1;
		}
	}
}
