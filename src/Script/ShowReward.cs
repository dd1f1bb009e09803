/*
 * Shows a reward popup. Each SetInfo overload takes a list of reward records and calls Init to
 * size the frame, title and button for that count. It then adds one item prefab per record to the
 * grid and pads the last row with empty cells to a multiple of four. CallBack runs from OnDisable,
 * so it fires whenever the panel is disabled or destroyed. Awake must run before SetInfo, because
 * Init uses the scroll view that Awake finds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using I10NLibrary.Extensions;
using Y4;

public class ShowReward : ExtendedMonoBehaviour {

	//显示奖励标题
	public UILabel titleLbl;
	//奖励确认按钮
	public UILabel btnLbl;
	//奖励物品表格
	public UITable grid;
	//任务奖励 物品模块
	public GameObject itemprefab;
	//任务奖律空的 物品模块
	public GameObject emptyprefab;
	//外部透明框背景
	public UISprite bk;
	//内部透明框背景
	public UISprite bg;
	//内部橙色框背景
	public UISprite bg2;
	//碰撞器
	public BoxCollider collider;

	//关闭面板后的执行回调
	public Action CallBack;

	private UIScrollView scrollView;

	/// <summary>
	/// Gates CallBack in OnDisable. Init sets it from the caller, but OnOkBtnClick forces it back
	/// to true, so pressing OK always runs the callback.
	/// </summary>
	private bool actionOnClose = true;

	private void Awake()
	{
		// The UIScrollView sits on the grid's parent, and Init later resizes its panel.
		scrollView = grid.transform.parent.GetComponent<UIScrollView>();

		// Default button text, replaced by Init only when a non-empty btnText is given.
		btnLbl.text = @_("确定");
	}

	public void OnOkBtnClick()
	{
		SoundManager.clickSound();
		actionOnClose = true;

		// Destroying the object disables it first, which triggers OnDisable and so the callback.
		Destroy(this.gameObject);
	}

	void OnDisable()
	{
		if (CallBack != null && actionOnClose) {
			CallBack();
		}
	}

	/// <summary>
	/// Widths are multiplied by the scale in place, so they are taken as the prefab's full
	/// four-column sizes.
	/// </summary>
	private void Init(Action callBack, string title, string btnText, int count, bool actionOnClose = true)
	{
		//回调
		CallBack = callBack;
		this.actionOnClose = actionOnClose;

		if (string.IsNullOrEmpty(title)) {
			titleLbl.text = "[eadfb4]" + CharConfig.Instance.lbName_awardTitle + "[-]";
		} else {
			titleLbl.text = string.Format("[ffde00]{0}[-]", title);
		}
		if (!string.IsNullOrEmpty(btnText)) {
			btnLbl.text = btnText;
		}

		//大于4个，显示4个
		int tmpCount = count <= 3 ? 3 : 4;
		//定大小
		float scale = tmpCount / (float)4;
		// Three or fewer items, zero included, give a scale of 3/4, so a width of 400 becomes 300.
		// Four or more items keep the full width.
		bk.width = (int)(bk.width * scale);
		bg.width = (int)(bg.width * scale);
		bg2.width = (int)(bg2.width * scale);

		collider.size = new Vector3(collider.size.x * scale, collider.size.y, collider.size.z);

		var width = scrollView.panel.width;
		var height = scrollView.panel.height;
		// The panel keeps its height, and its width is narrowed by the same scale so the visible
		// area matches the frame.
		scrollView.panel.SetRect(0, 0, width * scale, height);

		grid.Reposition();

		// A single row of four or fewer items is moved 21 units down, while larger counts keep the
		// grid where it is.
		if (count <= 4) {
			grid.transform.localPosition -= new Vector3(0, 21f, 0);
		}
	}

	private void CreateEmptyItem(int count)
	{
		// Number of cells needed to complete the last row of four: count 6 gives (4 - 2) % 4 = 2,
		// and count 8 gives (4 - 0) % 4 = 0. Padding is added only when there is more than one
		// row.
		int num = (4 - count % 4) % 4;
		//补足空num
		if (count > 4 && num > 0) {
            for (int i = 0; i < num; i++) {
				Common.Instantiate(grid.gameObject, emptyprefab, false);
			}
		}
		// Repositions again so any added empty cells take their places in the table layout.
		grid.Reposition();
	}
	public void SetInfo(List<Condition> condition, Action callBack = null, string title = null, string btnText = null)
	{
		Init(callBack, title, btnText, condition.Count);

		// Removes items left from an earlier call before the new ones are added.
		Common.ClearChildren(grid.gameObject);
		foreach (var data in condition) {	
			var item = Common.Instantiate(grid.gameObject, itemprefab, false);
			RewardItem rewardItem = Common.GetComponent<RewardItem>(item);
			rewardItem.SetInfo(data, false);
		}

		CreateEmptyItem(condition.Count);
	}

	public void SetInfo(List<InstMailReward> condition, Action callBack = null, string title = null, string btnText = null)
    {
		Init(callBack, title, btnText, condition.Count);

		Common.ClearChildren(grid.gameObject);
		foreach (var data in condition) {
			var item = Common.Instantiate(grid.gameObject, itemprefab, false);
			RewardItem rewardItem = Common.GetComponent<RewardItem>(item);
			rewardItem.SetInfo(data, false);
		}

		CreateEmptyItem(condition.Count);
	}

	public void SetInfo(List<DictChapterFullStarReward> condition, Action callBack = null, string title = null, string btnText = null, bool actionOnClose = true)
	{
		Init(callBack, title, btnText, condition.Count, actionOnClose);

		Common.ClearChildren(grid.gameObject);
		foreach (var data in condition) {
			var item = Common.Instantiate(grid.gameObject, itemprefab, false);
			RewardItem rewardItem = Common.GetComponent<RewardItem>(item);
			// These records hold separate fields, so each field is turned into a string with +
			// string.Empty and passed with true. The overloads for Condition and InstMailReward
			// pass the whole record with false instead.
			rewardItem.SetInfo(data.conditionTypeId + string.Empty, data.conditionObj + string.Empty, data.conditionValue + string.Empty, true);
		}

		CreateEmptyItem(condition.Count);
	}

	public void SetInfo(List<DictEveryDoActiveReward> condition, Action callBack = null, string title = null, string btnText = null)
    {
		Init(callBack, title, btnText, condition.Count);

		Common.ClearChildren(grid.gameObject);
		foreach (var data in condition) {
			var item = Common.Instantiate(grid.gameObject, itemprefab, false);
			RewardItem rewardItem = Common.GetComponent<RewardItem>(item);
			rewardItem.SetInfo(data.conditionTypeId + string.Empty, data.conditionObj + string.Empty, data.conditionValue + string.Empty, true);
		}

		CreateEmptyItem(condition.Count);
    }

	public void SetInfo(List<DictTaskReward> condition, Action callBack = null, string title = null, string btnText = null)
	{
		Init(callBack, title, btnText, condition.Count);

		Common.ClearChildren(grid.gameObject);
		foreach (var data in condition) {
			var item = Common.Instantiate(grid.gameObject, itemprefab, false);
			RewardItem rewardItem = Common.GetComponent<RewardItem>(item);
			rewardItem.SetInfo(data.conditionTypeId + string.Empty, data.conditionObj + string.Empty, data.conditionValue + string.Empty, true);
		}

		CreateEmptyItem(condition.Count);
	}
}
