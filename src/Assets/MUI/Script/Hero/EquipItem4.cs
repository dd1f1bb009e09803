/*
 * Ingredient cell for a recipe. It shows owned against required as "owned/required" and a
 * canCompose badge when this ingredient can itself be composed from owned things. dictThing is
 * kept so a click on the cell can report which thing it shows.
 */
using UnityEngine;
using System.Collections;
using Y4;
using I10NLibrary;

public class EquipItem4 : MonoBehaviour {
	public UISprite bg;
	public UISprite qualityFrame;
	public UISprite qualityGrain;
	public UITexture headTexture;
	public UILabel num;
	public UILabel hecheng;
	public DictThing dictThing;
	public void SetInfo(DictThingSynthesis dictSy){
		dictThing = DictManager.getDataById<DictThing>(dictSy.conditionObj+string.Empty);
		InstPlayerThing pt = DataLogic.getThingById(dictSy.conditionObj+string.Empty);
		qualityGrain.gameObject.SetActive(false);
		headTexture.mainTexture = ResManager.getRes(UrlManager.ThingsUrl+dictThing.image) as Texture;
		bg.spriteName = "mainQualityBg"+ColorManager.getRpColorByRpId(dictThing.rpId +string.Empty);
		qualityFrame.spriteName = "mainQualityFrame"+ColorManager.getRpColorByRpId(dictThing.rpId +string.Empty);
		headTexture.color = Color.white;
		// Owning none shows a red 0. Owning 3 of a required 5 shows "3/5" in red, and owning at
		// least the required amount shows it in green.
		if(pt == null){
			num.text = "[FF3830]0[-][EAE0B5]/"+dictSy.conditionValue+"[-]";
		}else if(int.Parse(pt.num) >= dictSy.conditionValue){
			num.text = "[61EA17]"+pt.num+"[-][EAE0B5]/"+dictSy.conditionValue+"[-]";
		}else{
			num.text = "[FF3830]"+pt.num+"[-][EAE0B5]/"+dictSy.conditionValue+"[-]";
		}
		hecheng.text = "[FFDE00]"+CharConfig.Instance.canCompose;
		// The badge shows only when the ingredient has synthesis rows and each row's conditionObj
		// is owned in at least its conditionValue; any shortfall or missing thing hides it.
		ArrayList list = DictManager.findData<DictThingSynthesis>(new string[]{"thingId"},new object[]{dictSy.conditionObj});
		if(list.Count > 0){
			bool isCompose = true;
			for(int i=0;i<list.Count;i++){
				InstPlayerThing pt1 = DataLogic.getThingById((list[i] as DictThingSynthesis).conditionObj+string.Empty);
				if(pt1 == null || int.Parse(pt1.num) <(list[i] as DictThingSynthesis).conditionValue){
					isCompose = false;
				}
			}
			hecheng.gameObject.SetActive(isCompose);
		}else{
			hecheng.gameObject.SetActive(false);
		}
	}
}
