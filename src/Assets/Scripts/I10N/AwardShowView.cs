/*
 * Shows an award panel. SetInfo sizes the frame sprites to the number of awards and adds one grid
 * item per Condition, filling it as a property, a thing or a hero according to conditionTypeId. A
 * hero award stores its id in heroId. When isConvet is "0", a hero award also queues an InstHero
 * on PubPanelHandler.exchangeList. CertlyHandler closes this panel and any open firstRecharge
 * panel, and loads the zhaohuan scene when a hero was recorded.
 */
using UnityEngine;
using System.Collections.Generic;
using Y4;

public class AwardShowView : MonoBehaviour {

	public UISprite outSp;
	
	public UISprite frameSp;
	
	public UISprite innerSp;
	
	public UIGrid gird;
	
	public UILabel titleLb;
	
	public UILabel btn_lb;
	
	public string heroId = string.Empty;

	public string isConvet = string.Empty;
	
	/// <summary>
	/// The scene load runs only when SetInfo has set heroId from a type "3" condition.
	/// </summary>
	public void CertlyHandler()
	{
		GameUiHandler.instance.RemoveToGameUi(gameObject);
		
		GameObject firstRechargePanl = GameUiHandler.instance.GetUiByName("firstRecharge");
		
		if(firstRechargePanl != null)
		{
			GameUiHandler.instance.RemoveToGameUi(firstRechargePanl);
		}
		
		GameUiHandler.instance.RemoveToGameUi(gameObject);
		
		if(heroId != string.Empty)
		{
			PubController.newHeroId = heroId;
			PubController.isOnlyShowHero = true;
			SceneManager.LoadScene(SceneName.zhaohuan);
		}
	}
	
	public void SetInfo(List<Condition> list)
	{
		titleLb.text = CharConfig.Instance.btnName_awardtitle;
		btn_lb.text = CharConfig.Instance.btnName_ok;
		
		// Widths are picked by entry Count - 1, so the list must hold 1 to 6 conditions; for
		// example, 3 awards give outer 570, inner 566 and frame 510.
		int[] widthArr = new int[]{470, 470, 570, 670, 770, 800};
		
		outSp.width = widthArr[list.Count - 1];
		
		innerSp.width = widthArr[list.Count - 1] - 4;
		
		frameSp.width = widthArr[list.Count - 1] - 60;
		
		for(int i = 0; i < list.Count; i++)
		{
			GameObject item = NGUITools.AddChild(gird.gameObject, ResManager.getRes("fightResult/equipItem") as GameObject);
			
			Condition tempCondition = list[i];
			
			//属性
			if(tempCondition.conditionTypeId == "1")
			{
				DictPlayerBaseProp itemBaseProp = DictManager.getDataById<DictPlayerBaseProp>(tempCondition.conditionObj);
				
				// conditionValue is parsed as a float and truncated, so "12.7" becomes 12.
				VoPlayerProp vpp = new VoPlayerProp(tempCondition.conditionObj,(int)float.Parse(tempCondition.conditionValue));
				item.GetComponent<FightThingItemHandler>().SetInfo(null, null, vpp, 0);
			}
			else if(tempCondition.conditionTypeId == "2")
			{
				VoThings vt = new VoThings("0");
				
				vt.thingId = tempCondition.conditionObj;
				
				vt.num = tempCondition.conditionValue;
				
				item.GetComponent<FightThingItemHandler>().SetInfo(vt, null, null, 1);
			}
			else if(tempCondition.conditionTypeId == "3")
			{
				heroId = tempCondition.conditionObj;
				
				VoInstHero curHero = new VoInstHero("0");
				
				// The first DictHeroSynthesisConsume row whose heroId matches supplies the star
				// value.
				DictHeroSynthesisConsume   itemData   =   DictManager.findData<DictHeroSynthesisConsume>(new string[]{"heroId"}, new object[]{tempCondition.conditionObj})[0] as DictHeroSynthesisConsume;
				
				curHero.heroId = tempCondition.conditionObj;
				
				curHero.level = 1 + string.Empty;
				
				curHero.rpId = 1+string.Empty;
				
				curHero.star = itemData.star+string.Empty;
				
				item.GetComponent<FightThingItemHandler>().SetInfo(null, curHero, null, 0);
				
				if(isConvet == "0")
				{
					InstHero hero = new InstHero();
					hero.heroId = itemData.heroId+string.Empty;
					hero.star = itemData.star + string.Empty;
					hero.rpId = 1+string.Empty;
					
					PubPanelHandler.exchangeList.Add(hero);
				}
			}
		}
	}
	
	
}
