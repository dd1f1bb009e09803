/*
 * Shows the detail of one skill: its item, name, description and up to three required element
 * icons. The description comes from KaerLogic, fed with the total level of inlaid elements of each
 * type, summed from the response data, and with the first entry of instKaer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Y4;

public class KaerSkillDetailPanel : I10NLibrary.Extensions.ExtendedMonoBehaviour
{
	
	public KaerSkillItem1 skillItem;
	
	public UISprite icon1;
	public UISprite icon2;
	public UISprite icon3;
	
	public UILabel nameLb;
	
	public UILabel effectLb;
	
	private ReponseBody respData;
	
	List<KaerSkillItem1> skillList = new List<KaerSkillItem1>();
	
	public void SetInfo(ReponseBody data, DictKaerSkill dictSkill)
	{
		// Sets the localized title on the child object named Label.
		gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = _("属性");
		
		respData = data;
		
		skillItem.SetInfo(dictSkill);
		
		ArrayList list = DictManager.findData<DictKaerSkillGrowUp>(new string[] { "kaerSkillId" }, dictSkill.id);
		
		// Placeholders carry summed levels as strings; each starts at "0" so int.Parse works on
		// the first addition.
		InstKaerElement iceElement = new InstKaerElement();
		iceElement.level = "0";
		InstKaerElement thunderElement = new InstKaerElement();
		thunderElement.level = "0";
		InstKaerElement fireElement = new InstKaerElement();
		fireElement.level = "0";
		
		for (int i = 0; i < respData.instKaerElement.Count; i++)
		{
			// Only elements in slots 1 to 3 count; e.g. ice elements at levels 3 and 4 give
			// iceElement.level "7".
			if (respData.instKaerElement[i].position == "1" || respData.instKaerElement[i].position == "2" || respData.instKaerElement[i].position == "3")
			{
				if (respData.instKaerElement[i].typeId == "1")
				{
					iceElement.level = (int.Parse(respData.instKaerElement[i].level) + int.Parse(iceElement.level)) + string.Empty;
				}
				else if (respData.instKaerElement[i].typeId == "2")
				{
					thunderElement.level = (int.Parse(respData.instKaerElement[i].level) + int.Parse(thunderElement.level)) + string.Empty;
				}
				else if (respData.instKaerElement[i].typeId == "3")
				{
					fireElement.level = (int.Parse(respData.instKaerElement[i].level) + int.Parse(fireElement.level)) + string.Empty;
				}
			}
		}
		// A type with no inlaid level is passed on as null rather than as level 0.
		if (iceElement.level == "0") { iceElement = null; }
		if (thunderElement.level == "0") { thunderElement = null; }
		if (fireElement.level == "0") { fireElement = null; }
		
        string descript = KaerLogic.GetKaerSkillDescriptForKorea(dictSkill, 
            iceElement, thunderElement, fireElement, respData.instKaer[0]);
		
		nameLb.text = "[FFDE00]" + dictSkill.name;
		
		
		effectLb.text = string.Empty + descript; 
		
		// Fills icon1 to icon3 in order ice, thunder, fire; changeTimes is the next free icon and
		// anything past the third is dropped. E.g. bingNum 1 and huoNum 2 give heroType1,
		// heroType3, heroType3.
		int changeTimes = 0;
		//需求叠加的元素
		for (int i = 0; i < dictSkill.bingNum; i++)
		{
			if (changeTimes == 0)
			{
				icon1.spriteName = "heroType"+1;//显示类型
			}
			else if (changeTimes == 1)
			{
				icon2.spriteName = "heroType"+1;//显示类型
			}
			else if (changeTimes == 2)
			{
				icon3.spriteName = "heroType"+1;//显示类型
			}
			
			changeTimes++;
		}
		for (int i = 0; i < dictSkill.leiNum; i++)
		{
			if (changeTimes == 0)
			{
				icon1.spriteName = "heroType" + 2;//显示类型
			}
			else if (changeTimes == 1)
			{
				icon2.spriteName = "heroType" + 2;//显示类型
			}
			else if (changeTimes == 2)
			{
				icon3.spriteName = "heroType" + 2;//显示类型
			}
			
			changeTimes++;
		}
		for (int i = 0; i < dictSkill.huoNum; i++)
		{
			if (changeTimes == 0)
			{
				icon1.spriteName = "heroType" + 3;//显示类型
			}
			else if (changeTimes == 1)
			{
				icon2.spriteName = "heroType" + 3;//显示类型
			}
			else if (changeTimes == 2)
			{
				icon3.spriteName = "heroType" + 3;//显示类型
			}
			
			changeTimes++;
		}
	}
}
