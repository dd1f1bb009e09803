/*
 * List cell for one skill: SetInfo shows its name, image and required element icons and hides the
 * highlight, and the Select property shows or hides it.
 */
using UnityEngine;
using Y4;

public class KaerSkillItem : MonoBehaviour
{
	public UILabel nameLb;
	public UITexture img;
	public GameObject selectBg;
	
	public DictKaerSkill kaerSkill;
	
	private bool _select = false;
	
	//需要合并的元素
	public UISprite icon1;
	public UISprite icon2;
	public UISprite icon3;
	
	public void SetInfo(DictKaerSkill skill)
	{
		kaerSkill = skill;
		
		nameLb.text = ("[EAE0B5]"+ skill.name);
		
		img.mainTexture = ResManager.getRes(UrlManager.KaerSkill+skill.image) as Texture;
		
		selectBg.SetActive(false);
		
		//需求叠加的元素
		int changeTimes = 0;
		// Icons are filled in order ice, thunder, fire from bingNum, leiNum and huoNum, three at
		// most; e.g. leiNum 2 and huoNum 1 give heroType2, heroType2, heroType3.
		for (int i = 0; i < skill.bingNum; i++)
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
		for (int i = 0; i < skill.leiNum; i++)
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
		for (int i = 0; i < skill.huoNum; i++)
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
	
	public bool Select
	{
		get { return _select; }
		set
		{
			_select = value;
			// selectBg is used without a null check, so it must be assigned on the prefab.
			selectBg.SetActive(_select);
		}
	}
	
}
