/*
 * Fills one reward card in the summon results, for either an item or a hero. The item variant
 * shows the item icon and its count and hides the hero-type badge. The hero variants show the
 * portrait, type badge and a row of star prefabs; SetSpecialInfo shows the level in place of a
 * count and uses smaller stars.
 */
using UnityEngine;
using Y4;

public class PubGetHeroHandler : MonoBehaviour
{
	public UILabel numLabel;
	public UISprite bg;
	public UISprite frame;
	public UITexture headTexture;
	public UIGrid starGird;
	public UISprite heroTypeBg;
	public UISprite heroType;

	public void SetInfo(InstPlayerThing voThing)
	{
		DictThing c_thing = DictManager.getDataById<DictThing>(voThing.thingId);
		UnityEngine.Object loadObj = ResManager.getRes(UrlManager.ThingsUrl + c_thing.image);
		if (loadObj != null)
		{
			headTexture.mainTexture = loadObj as Texture;
		}
		// The count is parsed as a float and truncated, so "5.0" shows as 5.
		numLabel.text = "[FFFFFF]" + (int)float.Parse(voThing.num);
		DictRp dictRp = DictManager.getDataById<DictRp>(c_thing.rpId + string.Empty);
		bg.spriteName = "mainQualityBg" + dictRp.rpColor;
		frame.spriteName = "mainQualityFrame" + dictRp.rpColor;
		heroTypeBg.gameObject.SetActive(false);
		heroType.gameObject.SetActive(false);
	}

	public void SetInfo(InstHero voHero)
	{
		DictHero dh = DictManager.getDataById<DictHero>(voHero.heroId);
		UnityEngine.Object loadObj = ResManager.getRes(UrlManager.BattlePhoto + dh.image);
		if (loadObj != null)
		{
			headTexture.mainTexture = loadObj as Texture;
		}
		numLabel.text = "[FFFFFF]" + 1;
		DictRp dictRp = DictManager.getDataById<DictRp>(voHero.rpId + string.Empty);
		bg.spriteName = "mainQualityBg" + dictRp.rpColor;
		frame.spriteName = "mainQualityFrame" + dictRp.rpColor;
		heroTypeBg.spriteName = "typeQuality" + dictRp.rpColor;
		heroType.spriteName = "headType" + dh.heroTypeId;

		// Stars are appended without clearing the grid, so this variant expects a fresh card.
		for (int i = 0; i < int.Parse(voHero.star); i++)
		{
			NGUITools.AddChild(starGird.gameObject, ResManager.getRes("array/star") as GameObject);
		}
		starGird.Reposition();
	}

	public void SetSpecialInfo(InstHero voHero)
	{
		DictHero dh = DictManager.getDataById<DictHero>(voHero.heroId);
		UnityEngine.Object loadObj = ResManager.getRes(UrlManager.BattlePhoto + dh.image);
		if (loadObj != null)
		{
			headTexture.mainTexture = loadObj as Texture;
		}
		numLabel.text = "[FFFFFF]" + voHero.level;
		DictRp dictRp = DictManager.getDataById<DictRp>(voHero.rpId + string.Empty);
		bg.spriteName = "mainQualityBg" + dictRp.rpColor;
		frame.spriteName = "q" + dictRp.rpColor;
		heroTypeBg.spriteName = "typeQuality" + dictRp.rpColor;
		heroType.spriteName = "headType" + dh.heroTypeId;

		// The size is set on the loaded prefab before cloning, so each added star comes out 12 by
		// 13. Unlike SetInfo(InstHero), this variant clears the grid first.
		GameObject star = ResManager.getRes("array/star") as GameObject;
		star.GetComponent<UISprite>().width = 12;
		star.GetComponent<UISprite>().height = 13;
		GameUiHandler.instance.RemoveGridAllChild(starGird);
		for (int i = 0; i < int.Parse(voHero.star); i++)
		{
			NGUITools.AddChild(starGird.gameObject, star);
		}
		starGird.Reposition();
	}
}
