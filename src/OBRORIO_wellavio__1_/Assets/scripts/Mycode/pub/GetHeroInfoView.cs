/*
 * Shows the newly obtained hero named by PubController.newHeroId and hands control back to
 * PubController when the background is clicked. Start first looks the hero up in the exchange
 * list, showing its exchange cost when found, and otherwise falls back to DataLogic. It then adds
 * one star per star level, one per frame, and colors the name by quality.
 */
using UnityEngine;
using System.Collections;
using Y4;
using System.Collections.Generic;
using I10NLibrary.Extensions;

public class GetHeroInfoView : ExtendedMonoBehaviour
{
	public UILabel nameLabel;
	public GameObject viewBg;
	public UILabel exchangeLb;
	public UIGrid grid;

	IEnumerator Start()
	{
		UIEventListener.Get(viewBg).onClick = ClickHandler;

		exchangeLb.gameObject.SetActive(false);
		InstHero instHero = null;
		// The loop does not stop at a match, so with several matches the last one sets the hero
		// and the cost text.
		for (int i = 0; i < PubPanelHandler.exchangeList.Count; i++) {
			if (PubPanelHandler.exchangeList [i].heroId == PubController.newHeroId) {
				instHero = PubPanelHandler.exchangeList [i];
				exchangeLb.gameObject.SetActive(true);
				DictHeroSynthesisConsume heroConsume = DictManager.findData<DictHeroSynthesisConsume>(
					new string[]{ "heroId" }, new object[]{ instHero.heroId })[0] as DictHeroSynthesisConsume;
				DictThing thing = DictManager.getDataById<DictThing>(heroConsume.conditionObj + string.Empty);
				exchangeLb.text = "[FFDE00]" + CharConfig.Instance.haveHero + heroConsume.conditionValue + _("个") + thing.name;
			}
		}

		if (instHero == null) {
			instHero = DataLogic.getHeroById(PubController.newHeroId);
		}
		
		for (int i = 0; i < int.Parse(instHero.star); i++) {
			NGUITools.AddChild(grid.gameObject, ResManager.getRes("pubs/star_45_45") as GameObject);
			grid.Reposition();
			yield return 0;
		}
		
		grid.Reposition();
		
		DictHero dicthero = DictManager.getDataById<DictHero>(instHero.heroId);
		nameLabel.text = "[" + ColorManager.getQualityColor(ColorManager.getRpColorByRpId(instHero.rpId)) + "]" + dicthero.name;
	}
	
	void ClickHandler(GameObject obj)
	{
		// Run moves the hero model away, and when the move completes PubController shows its main
		// view.
		PubController.instance.Run();
		Destroy(this.gameObject);
	}
}
