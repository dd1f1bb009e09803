/*
 * A smaller equipment icon that shows only the picture and quality sprites; the caller passes both
 * the static entry and the owned instance, so no lookup happens here.
 */
using UnityEngine;
using Y4;

public class KaerEquipItem2 : MonoBehaviour {
	
	public UISprite	bg;
	public UISprite qualityFrame;
	public UISprite qualityGrain;
	public UITexture headTexture;
	
	

	public void SetInfo(DictKaerEquip dict,InstKaerEquip inst)
	{
		headTexture.mainTexture = ResManager.getRes(UrlManager.KaerEquip + dict.id) as Texture;
		bg.spriteName = "mainQualityBg"+ColorManager.getRpColorByRpId(inst.rpId+string.Empty);
		qualityFrame.spriteName = "mainQualityFrame"+ColorManager.getRpColorByRpId(inst.rpId+string.Empty);
		qualityGrain.spriteName = "mainQualityGrain"+ColorManager.getRpInnerColorByRpId(inst.rpId+string.Empty);
	}

}
