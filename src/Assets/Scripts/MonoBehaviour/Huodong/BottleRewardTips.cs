/*
 * Fills a tip panel for one DictBottle. It sets the fixed labels and lists that bottle's rewards
 * with showOrder 1 to 4 as RewardItems in the grid. It then puts the name of the bottle's
 * DictThing in the title. The back button removes the panel.
 */
using I10NLibrary.Extensions;
using UnityEngine;
using System.Collections.Generic;

public class BottleRewardTips : ExtendedMonoBehaviour
{
		public UIGrid grid;
		public GameObject itemPrefab;
		public UILabel titleLbl;
	public UILabel toptext;
	public UILabel btnreturn;
		
		public void SetInfo (DictBottle bottle)
		{
	toptext.GetComponentInChildren<UILabel>().text = "恭喜你获得以下奖励".@_ ();//------文字工具---7
	btnreturn.GetComponentInChildren<UILabel>().text = "返回".@_ ();
				List<DictBottleReward> list = DictManager.FindData<DictBottleReward> (new string[]{ "bottleId" }, new object[]{ bottle.id });

				list = list.FindAll ((a) => {
						return !string.IsNullOrEmpty (a.showOrder + "");
				});
				
				// Only showOrder 1 through 4 reach the grid, and they keep the order returned by
				// FindData, not the showOrder order.
				List<DictBottleReward> top = list.FindAll ((a) => {
						return a.showOrder == 1 || a.showOrder == 2 || a.showOrder == 3 || a.showOrder == 4;
				});
				// Clearing first means a second SetInfo call replaces the items instead of adding
				// to them.
				Common.ClearChildren (grid.gameObject);
				foreach (var reward in top) {
						RewardItem item = Common.Instantiate<RewardItem> (grid.gameObject, itemPrefab, true);
						item.SetInfo (reward);
				}
				grid.Reposition ();
				DictThing dictThing = DictManager.getDataById<DictThing> (bottle.thingId + "");
				titleLbl.text = string.Format ("{0}有可能获得的高级物品".@_ (), dictThing.name);
		}

		string GetThingName (DictBottleReward reward)
		{
				// Looks the reward's conditionObj up as a DictThing id; a missing entry makes the
				// name access fail.
				DictThing dictThing = DictManager.getDataById<DictThing> (reward.conditionObj + "");
				return dictThing.name;
		}

		public void OnBackClick ()
		{
				SoundManager.clickSound ();
				GameUiHandler.instance.RemoveToGameUi (gameObject);
		}

	
}
