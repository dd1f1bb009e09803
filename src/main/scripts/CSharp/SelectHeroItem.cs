/*
 * A hero tile with three states. SetInfo sets up the base tile and turns on the overlays for the
 * starting state. SetState later switches between selected and enabled. OnClick drops clicks on
 * disabled tiles before the base handler runs.
 */
using UnityEngine;

public class SelectHeroItem : HeroItemBase {
	public GameObject disabledGo;
	public GameObject holdingGo;
	public GameObject selectedGo;
    [System.NonSerializedAttribute]
    public HeroItemState curState;

	public void SetInfo(HeroItemState state, VoInstHero hero, System.Action<HeroItemBase> onItemClick) {
		base.SetInfo(hero, onItemClick);
		curState = state;
		// Only overlays are switched on here. The enabled case turns nothing off, so it depends on
		// the prefab's defaults.
		switch (state) {
		case HeroItemState.disabled:
			disabledGo.SetActive(true);
			holdingGo.SetActive(true);
			break;
		case HeroItemState.enabled:
			break;
		case HeroItemState.selected:
			disabledGo.SetActive(true);
			selectedGo.SetActive(true);
			break;
		}
	}
	
	public override void OnClick() {
		if (curState == HeroItemState.disabled) {
			return;
		}
		base.OnClick();
	}

	/// <summary>
	/// Handles only the selected and enabled states. Overlays for the disabled state are left as
	/// they are.
	/// </summary>
	public void SetState(HeroItemState state)
	{
		curState = state;
		switch (curState)
		{
		case HeroItemState.selected:
			disabledGo.SetActive(true);
			selectedGo.SetActive(true);
			break;
		case HeroItemState.enabled:
			disabledGo.SetActive(false);
			selectedGo.SetActive(false);
			break;
		}
	}
}
