/*
 * Fills one equipment card from an owned instance alone. The static entry is fetched by equipId,
 * the name line gets a quality colour tag and the level, the sprites take the rpId colour, and the
 * stat text comes from KaerLogic.
 */
using UnityEngine;
using Y4;
using I10NLibrary.Extensions;

public class KaerEquipItem1 : ExtendedMonoBehaviour {
	
	public UITexture imgTexture;
	public UISprite bg;
	public UISprite qualityFrame;
	public UISprite qualityGrain;
	public UILabel nameLb;
	public UILabel propLb;

	public void SetInfo(InstKaerEquip inst)
	{
		DictKaerEquip dictEquip = DictManager.getDataById<DictKaerEquip>(inst.equipId);
		// For example, level "7" gives the colour tag, then "7", the localized suffix and the
		// name.
		nameLb.text = "[" + ColorManager.getQualityColor(ColorManager.getRpColorByRpId(inst.rpId)) + "]" + inst.level + @_("级")+ dictEquip.name;
		bg.spriteName = "mainQualityBg"+ColorManager.getRpColorByRpId(inst.rpId+string.Empty);
		qualityFrame.spriteName = "mainQualityFrame"+ColorManager.getRpColorByRpId(inst.rpId+string.Empty);
		qualityGrain.spriteName = "mainQualityGrain"+ColorManager.getRpInnerColorByRpId(inst.rpId+string.Empty);
		imgTexture.mainTexture = ResManager.getRes(UrlManager.KaerEquip + dictEquip.id) as Texture;
		string str = KaerLogic.GetKaerEquipAddProp(dictEquip, inst);
		propLb.text = str;
	}   	
}
