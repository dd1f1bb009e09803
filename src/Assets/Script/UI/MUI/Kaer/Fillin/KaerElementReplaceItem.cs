/*
 * Fills one card of the replace panel: a title marking it as the current or the replacing element,
 * then name, level, quality sprites, image and skill property text, or blanks all of these when
 * the element is null.
 */
using UnityEngine;
using Y4;

public class KaerElementReplaceItem : I10NLibrary.Extensions.ExtendedMonoBehaviour {
	public enum Itemtype
	{
		None,
		Current,
		Changed
	}
	
	public UITexture imgTexture;
	public UISprite bg;
	public UISprite qualityFrame;
	public UISprite qualityGrain;
	public UILabel nameLb;
	public UILabel propLb;
	public UILabel titleLb;
	
	public InstKaerElement instElement = null;
	/// <summary>
	/// SetInfo picks the title from this field, so it has to be set before SetInfo is called; any
	/// value other than Current gets the replacing title.
	/// </summary>
	public Itemtype itemType = Itemtype.None;
	
	/*显示是已镶嵌的类型和更换镶嵌的类型，添加适当的显示名字*/
	public void SetInfo(InstKaerElement inst, int type)
	{
		if(itemType == Itemtype.Current)
		{
			titleLb.text = string.Format(_("[{0}]当前镶嵌[-]"), "EAE0B5");
		}
		else
		{
			titleLb.text = string.Format(_("[{0}]更换镶嵌[-]"), "EAE0B5");
		}
		
		instElement = inst;
		if(inst != null)
		{
			DictKaerElement dictElement = DictManager.getDataById <DictKaerElement>(inst.elementId);
			nameLb.text = "[FFDE00]" + dictElement.name + " Lv" + instElement .level +"[-]";
			
			//load底图,边框,背纹
			bg.spriteName = "mainQualityBg" + ColorManager.getRpColorByRpId( dictElement.rpId + string.Empty );//底图
			qualityFrame.spriteName = "mainQualityFrame" + ColorManager.getRpColorByRpId( dictElement.rpId + string.Empty );//边框
			qualityGrain.spriteName = "mainQualityGrain" + ColorManager.getRpInnerColorByRpId( dictElement.rpId + string.Empty );//底纹
			
			//根据道具获得图片名
			DictThing dictThing = DictManager.getDataById<DictThing>( dictElement.thingId + string.Empty );
			imgTexture.mainTexture = ResManager.getRes(UrlManager.ThingsUrl + dictThing.image) as Texture;
			
			//元素标属
			propLb.text = KaerLogic.GetKaerElementAddSkillProp(instElement);
		}
		else
		{
			// Null sprite names and texture leave the card empty instead of showing the previous
			// element.
			nameLb.text = string.Empty;
			bg.spriteName = null;
			qualityFrame.spriteName = null;
			qualityGrain.spriteName = null;
			imgTexture.mainTexture = null;
			propLb.text = string.Empty;
		}
	}
}
