/*
 * Builds a hero picker for one experience state. SetInfo fills the grid in three groups. First
 * come chosen heroes, which are the passed ones plus held heroes in the same state, shown as
 * selected. Next come free heroes, shown as enabled. Last come heroes held in other states, shown
 * as disabled. ids tracks the chosen hero ids, which clicks add or remove up to max. OnOkClick
 * sends them as a SelectHeroEvent and closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectHeroCtrl : MonoBehaviour {
	public UITable grid;
	public GameObject itemPrefab;

	ExperienceState curState;
	DictFactionLiLian dictGE;
	List<string> ids;
	int max;
	
	public void SetInfo(ExperienceState curState, DictFactionLiLian dictGE, List<GEHero> addIds, List<GEHero> holdingHeroList, int maxCount)
	{
		this.curState = curState;
		this.dictGE = dictGE;
		this.max = maxCount;
		ids = new List<string>();
		// AddRange writes into the caller's addIds list, so the caller also sees the held heroes
		// appended.
		addIds.AddRange(holdingHeroList.FindAll(a => a.state == curState));

        foreach (var item in addIds)
        {
			SelectHeroItem ctrl = Common.Instantiate<SelectHeroItem>(grid.gameObject, itemPrefab);
            VoInstHero vo = DataLogic.heroList.Find(a => a.heroId == item.heroId);
			ctrl.SetInfo(HeroItemState.selected, vo, OnItemClick);
			ids.Add(item.heroId);
		}
		
		foreach (var hero in DataLogic.heroList) {
			// A hero counts as free only if it is in neither list.
			if (addIds.Exists(a => a.heroId == hero.heroId)
				|| holdingHeroList.Exists(a => a.heroId == hero.heroId)) {
				continue;
			}
			SelectHeroItem ctrl = Common.Instantiate<SelectHeroItem>(grid.gameObject, itemPrefab);
			ctrl.SetInfo(HeroItemState.enabled, hero, OnItemClick);
		}

		foreach (var item in holdingHeroList) {
			if (item.state == curState) {
				continue;
			}
			SelectHeroItem ctrl = Common.Instantiate<SelectHeroItem>(grid.gameObject, itemPrefab);
			VoInstHero vo = DataLogic.heroList.Find(a => a.heroId == item.heroId);
			ctrl.SetInfo(HeroItemState.disabled, vo, OnItemClick);
		}
		
		grid.Reposition();
	}
	
	void OnItemClick(HeroItemBase clickItem)
	{
		SelectHeroItem item = clickItem as SelectHeroItem;

		if (item.curState == HeroItemState.enabled)
		{
            // With max 3 and three ids, a fourth pick shows a warning and changes nothing.
            // Disabled tiles never reach this point because SelectHeroItem drops their clicks.
            if (ids.Count == (max))
            {
                SystemManager.ShowWarnInfo("占领英雄已达上限");
                return;
            }
			ids.Add(item.InstHero.heroId);
			item.SetState(HeroItemState.selected);
		}
		else if (item.curState == HeroItemState.selected)
		{
			// Remove drops only the first matching id.
			ids.Remove(item.InstHero.heroId);
			item.SetState(HeroItemState.enabled);
		}
	}

	public void OnOkClick()
	{
        SoundManager.clickSound();
		List<GEHero> heros = new List<GEHero>();
		foreach (var item in ids) {
			// Every id is tagged with curState, including the ids that came in through addIds.
			heros.Add(new GEHero(curState, item));
		}
		
		EventManager.SendEvent(new SelectHeroEvent(heros));
		GameUiHandler.instance.RemoveToGameUi(gameObject);
	}
}
