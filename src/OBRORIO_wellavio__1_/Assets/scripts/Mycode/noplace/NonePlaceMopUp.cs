/*
 * Lists the rewards up to a given level in a grid and closes itself on OK. SetInfo stores the
 * level and starts the fill coroutine, which has no yield before its end and so runs to completion
 * within the StartCoroutine call.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Y4;
using I10NLibrary.Extensions;

public class NonePlaceMopUp :ExtendedMonoBehaviour
{
	public UITable grid;
	public GameObject item;

	private int myMaxLevel;
	public UILabel zhanlip;
	public UILabel btnsure;

	public void SetInfo(int level)
	{
		myMaxLevel = level;
		StartCoroutine(NonePlaceMopUp_Handler());
	}

	private IEnumerator NonePlaceMopUp_Handler()
	{
		zhanlip.GetComponentInChildren<UILabel>().text = _("战利品");
		btnsure.GetComponentInChildren<UILabel>().text = _("确定");
		List<DictSpaceVoidPVEReward> arr = DictManager.GetObjcetListByClass<DictSpaceVoidPVEReward>();

		Common.ClearChildren(grid.gameObject);
		foreach (DictSpaceVoidPVEReward reward in arr) {
			// Stops at the first row above the level instead of skipping it, so this relies on the
			// rows being ordered by spaceVoidId.
			if (reward.spaceVoidId > myMaxLevel) {
				break;
			}
			GameObject child = Instantiate(item) as GameObject;
			child.GetComponent<RewardItem>().SetInfo(reward.conditionTypeId + string.Empty,
                reward.conditionObj + string.Empty,
                reward.conditionValue + string.Empty, true);
			Common.AddChild(grid.gameObject, child, false);
		}
		grid.Reposition();

		yield break;
	}

	public void OnOKBtnClick()
	{
		SoundManager.clickSound();
		GameUiHandler.instance.RemoveToGameUi(this.gameObject);
	}
}
