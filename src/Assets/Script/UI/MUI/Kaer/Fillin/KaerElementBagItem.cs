/*
 * Shows one element in a bag list: SetInfo looks up the element's dictionary entry, loads its
 * thing image, builds the quality sprite names from its rpId and fills the count and level labels,
 * while the selected property switches a highlight on or off.
 */
using UnityEngine;
using Y4;

public class KaerElementBagItem : MonoBehaviour
{
	public UISprite bg;
	public UISprite qualityFrame;
	public UISprite qualityGrain;
	public GameObject selectbg;
	public UITexture headTexture;
	public UILabel numLabel;
	public UILabel levelLabel;
	
	private bool _selected = false;
	/// <summary>
	/// Kept after SetInfo so callers can read back which element this cell shows.
	/// </summary>
	public InstKaerElement instElement = null;
	
	public void SetInfo(InstKaerElement inst)
	{
		instElement = inst;
		
		DictKaerElement dictElement = DictManager.getDataById <DictKaerElement>( instElement.elementId );
		
		//根据道具获得图片名
		DictThing dictThing = DictManager.getDataById<DictThing>( dictElement.thingId + string.Empty);
        headTexture.mainTexture = ResManager.getRes(UrlManager.ThingsUrl + dictThing.image) as Texture;//头像
		
		//load底图,边框,背纹
        bg.spriteName = "mainQualityBg" + ColorManager.getRpColorByRpId(dictElement.rpId + string.Empty);//底图
        qualityFrame.spriteName = "mainQualityFrame" + ColorManager.getRpColorByRpId(dictElement.rpId + string.Empty);//边框
        qualityGrain.spriteName = "mainQualityGrain" + ColorManager.getRpInnerColorByRpId(dictElement.rpId + string.Empty);//底纹
		
		numLabel.text = instElement.num;
		levelLabel.text = "[FFDE00]Lv"+instElement.level;
	}
	
	/*按钮显示选择*/
	public bool selected
	{
		get { return _selected; }
		set
		{
			// selectbg is optional; without it the flag still changes but nothing is shown.
			_selected = value; if (selectbg != null) { selectbg.SetActive(_selected); }
		}
	}
}
