/*
 * Fills a territory panel for one level. The left table shows the six fight slots of the lineup
 * tied to function record 46, and the right table shows the reward rows for that level. SetInfo
 * reads the player's heroes from DataLogic and places each one by its position number into a
 * six-slot list. It then reorders the slots into two columns and creates one hero item or empty
 * background item per slot. OnAdjustTeamClick swaps this panel for the deploy panel, opened on the
 * same record 46.
 */
using System;
using System.Linq;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Y4;
using I10NLibrary.Extensions;

public class NonePlaceMine : ExtendedMonoBehaviour
{
	public UITable leftGrid;
	public UITable rightGrid;
	public GameObject heroItem;
	public GameObject goodItem;
	public GameObject bgItem;
	public UILabel levelLbl;
	private List<RewardItem> itemList;
	private int Level;
	public UILabel myplace;
	public UILabel bcsybl;
	public UILabel btnadjust;

	public void SetInfo(int level)
	{
		myplace.GetComponentInChildren<UILabel>().text = _("我的领地");
		bcsybl.GetComponentInChildren<UILabel>().text = _("本层收益");
		btnadjust.GetComponentInChildren<UILabel>().text = _("调整阵容");

		Level = level;

		levelLbl.text = _("层") + Level;

		DictFunction function = DictManager.getDataById<DictFunction>(46.ToString());

		List<InstHeroFightPosition> leftList = new List<InstHeroFightPosition>();

		List<InstHeroFightPosition> rightList = new List<InstHeroFightPosition>();

		// Six slots indexed by position minus one. A slot stays null when no hero holds that
		// position, and that null later becomes a background item.
		List<InstHeroFightPosition> all = new List<InstHeroFightPosition>(){null, null, null, null, null, null};

		List<VoInstHero> myHeros = new List<VoInstHero>();
		List<InstHeroFightPosition> myposs = new List<InstHeroFightPosition>();


		Common.ClearChildren(leftGrid.gameObject);

		foreach (VoInstHero heroi in DataLogic.heroList) {
			if (DataLogic.getHeroIsOnPosition(heroi, function.fightTypeId.ToString())) {
				myHeros.Add(heroi);
				InstHeroFightPosition pos = DataLogic.getHeroOnPosition(heroi, function.fightTypeId.ToString());
				myposs.Add(pos);
			}
		}

		myposs.Sort(delegate(InstHeroFightPosition a, InstHeroFightPosition b) {
			return a.position.CompareTo(b.position);
		});

		foreach (InstHeroFightPosition pos in myposs) {
			// Positions are taken as 1 to 6, and position 0 or below is skipped; a hero at
			// position 4 lands at index 3.
			int offset = int.Parse(pos.position) - 1;
			if (offset < 0) {
				continue;
			}
			all [offset] = pos;
		}

		for (int i = 0; i < 6; i++) {
			// Even indexes (positions 1, 3, 5) go left and odd ones (2, 4, 6) go right. After both
			// reversals the final order is positions 5, 3, 1, 6, 4, 2.
			if (i % 2 == 0) {
				leftList.Add(all [i]);
			} else {
				rightList.Add(all [i]);
			}
		}

		leftList.Reverse();
		rightList.Reverse();

		all.Clear();
		all.AddRange(leftList);
		all.AddRange(rightList);

		int seq = 0;
		foreach (InstHeroFightPosition heroPos in all) {
			GameObject child;
			if (heroPos == null) {
				child = Instantiate(bgItem) as GameObject;
			} else {
				child = Instantiate(heroItem) as GameObject;
				// Matches the slot back to its hero by heroId, since myposs holds only positions.
				InstHero instHero = myHeros.Find(delegate(VoInstHero a) {
					return a.heroId.Equals(heroPos.heroId);
				});
				child.GetComponent<NonePlaceHeroItem>().SetInfo(instHero);
			}
			// Each child is named by its final order index, 0 to 5, and all six go into the left
			// table.
			child.name = seq.ToString();
			seq++;
			Common.AddChild(leftGrid.gameObject, child, false);
		}

		leftGrid.Reposition();

		itemList = new List<RewardItem>();

		// Reward rows whose levelId equals the shown level; each becomes one item in the right
		// table.
		ArrayList rewardList = DictManager.findData<DictSpaceVoidPVPReward>(new string[]{ "levelId" }, new object[]{ Level });
		Common.ClearChildren(rightGrid.gameObject);
		foreach (DictSpaceVoidPVPReward pveReward in rewardList) {
			GameObject child = Instantiate(goodItem) as GameObject;
			Common.AddChild(rightGrid.gameObject, child, false);
			RewardItem item = child.GetComponent<RewardItem>();
			item.SetInfo(pveReward.conditionTypeId + string.Empty,
                pveReward.conditionObj + string.Empty,
                pveReward.conditionValue + string.Empty, true);
			itemList.Add(item);
		}

		rightGrid.Reposition();
	}

	/// <summary>
	/// 重设队伍
	/// </summary>
	public void OnAdjustTeamClick()
	{
		SoundManager.clickSound();

		GameUiHandler.instance.RemoveToGameUi(this.gameObject);
		GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/DeployPanel") as GameObject, 0, true);
		DeploySystem.Instance.SetInfo(46, delegate() {
			GameUiHandler.instance.RemoveToGameUi(DeploySystem.Instance.gameObject);
		});
	}
}
