/*
 * Fills a thing cell from its DictThing row: the icon, background and frame sprites named by the
 * rarity colour, and the name. The grain sprite is always hidden.
 */
using UnityEngine;
using Y4;

public class EquipItem3 : MonoBehaviour {
	public UISprite bg;
	public UISprite qualityFrame;
	public UISprite qualityGrain;
	public UITexture headTexture;
	public UILabel nameLb;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// The thingId must match a DictThing row, because every field of the result is read without a
	/// check.
	/// </summary>
	public void SetInfo(string thingId){
		DictThing dict = DictManager.getDataById<DictThing>(thingId);
		qualityGrain.gameObject.SetActive(false);
		headTexture.mainTexture = ResManager.getRes(UrlManager.ThingsUrl+dict.image) as Texture;
		bg.spriteName = "mainQualityBg"+ColorManager.getRpColorByRpId(dict.rpId +string.Empty);
		qualityFrame.spriteName = "mainQualityFrame"+ColorManager.getRpColorByRpId(dict.rpId +string.Empty);
		headTexture.color = Color.white;
		nameLb.text="[EAE0B5]"+dict.name;
	}
}
