/*
 * Builds the rank reward list. It clears the grid and adds one row per gold rank item, numbering
 * ranks from 1 in list order. Each row gets the rewards whose activityItemId equals that item's
 * pid, so the order of the reply sets which rewards appear under each rank.
 */
using I10NLibrary.Extensions;
using System;
using UnityEngine;

public class RewardRank : ExtendedMonoBehaviour
{
	public UIGrid grid;
	public GameObject item;
	public UILabel rankreward;
	internal void SetInfo(Y4.ReponseBody data)
	{
		this.rankreward.GetComponentInChildren<UILabel>().text = _("排行奖励");
		var index = 1;
		Common.ClearChildren(grid.gameObject);
		foreach (var goldItem in data.activityGoldRankItem)
		{
			var rewards = data.activityReward.FindAll(
				a => a.activityItemId.Equals(goldItem.pid));
			var go = UnityEngine.Object.Instantiate(item) as GameObject;
			Common.AddChild(grid.gameObject, go, false);
			var ave = go.GetComponent<RewardRankItem>();
			ave.SetInfo(index, rewards);
			index++;
		}
		this.grid.Reposition();
	}
}
