/*
 * Shows one owned item as a selectable tile; only items held 30 or more times lose the unselected
 * overlay and can be selected.
 */
using UnityEngine;
using Y4;

public class PubThingItem : MonoBehaviour
{
	public UILabel numLabel;
	public UISprite bg;
	public UISprite frame;
	public GameObject selectBg;

	public GameObject unSelectBg;

	public UITexture headTexture;

	public InstPlayerThing voThing;

	private bool select;

	public void SetInfo(InstPlayerThing vo)
	{
		voThing = vo;
		DictThing c_thing = DictManager.getDataById<DictThing>(voThing.thingId);
		selectBg.SetActive(false);
		unSelectBg.SetActive(true);
		UnityEngine.Object loadObj = ResManager.getRes(UrlManager.ThingsUrl + c_thing.image);
		if (loadObj != null)
		{
			headTexture.mainTexture = loadObj as Texture;
		}
		numLabel.text = "[FFFFFF]" + voThing.num;
		DictRp dictRp = DictManager.getDataById<DictRp>(DictManager.getDataById<DictThing>(voThing.thingId).rpId + string.Empty);
		bg.spriteName = "mainQualityBg" + dictRp.rpColor;
		frame.spriteName = "mainQualityFrame" + dictRp.rpColor;

		if (int.Parse(voThing.num) >= 30)
		{
			unSelectBg.SetActive(false);
		}

		// The highlight was reset above and is restored here if the tile was already selected.
		if (Select)
		{
			selectBg.SetActive(true);
		}
	}

	public bool Select
	{
		// Setting true is ignored below 30 held, so a count of 12 stays unselected; setting false
		// always clears. Both paths read voThing, so SetInfo must have run first.
		set
		{
			if (value == true)
			{
				if (int.Parse(voThing.num) >= 30)
				{
					select = value;
					selectBg.SetActive(true);
				}
			}
			else
			{
				select = value;
				selectBg.SetActive(false);
			}
		}
		get
		{
			return select;
		}
	}
}
