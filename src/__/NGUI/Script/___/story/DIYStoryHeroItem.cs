/*
 * Drives one hero's portrait button in a story battle. Each frame it copies the hero's blood and
 * power into two sliders, adds rage effects and swaps the portrait once power reaches 1000, and
 * blacks out the portrait when blood is gone. An allowed click clears power, queues this item in
 * StoryCtrl.skillItems and decrements StoryCtrl.needSkillNum. When that count hits zero, every
 * queued item runs useSkill together, and attackSkill follows a second later to restore lighting
 * and scale. setInfo must run before the first Update, because it assigns handler and both
 * sliders.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DIYStoryHeroItem : MonoBehaviour
{
	/// <summary>
	/// A click does nothing unless this is true, and itemClick clears it after a use.
	/// </summary>
	public bool isCanUse = false;
	public StoryHeroShowSkill skillHandler;
	private UISlider hp;
	private UISlider poo;
	private StoryHeroVo handler;
	private List<BattleHeroHandler> targetlist;
	
	private bool isUseIngSkill = false;
	/// <summary>
	/// This is only filled when the scene had lightmaps at useSkill time, and attackSkill restores
	/// from it.
	/// </summary>
	LightmapData[] lightmap_data;			//存储更换全局光照之前的数据
	
	private GameObject skillLight;
	private GameObject eff_nuqiman;
	private GameObject eff_ui_nuqiman;
	
	/// <summary>
	/// This stops the full-power effects from spawning again every frame, and attackSkill resets it
	/// so they return on the next full charge.
	/// </summary>
	private bool isChangeImg = false;
	private bool isP = false;
	/// <summary>
	/// This list is static, so all items share it, and itemClick removes its own entry.
	/// </summary>
	public static List<GameObject> fires = new List<GameObject>();
	
	void Update()
	{
		if (!isChangeImg && handler.team == 0)
		{
			// 1000 counts as full power, the same divisor the power slider uses below.
			if (handler.power >= 1000)
			{
				isChangeImg = true;
				// Story 2 skips the short burst effect but still gets the flame and bar effects.
				if(StoryLoadInfo.story != 2)
				{
					GameObject baozouEffect = NGUITools.AddChild (gameObject, ResManager.getRes("battle/eff/Efc_ui_touxiang_baozou"));
					baozouEffect.transform.localPosition = new Vector3(0f, 90f, 0f);
					Destroy(baozouEffect, 5.0f);
				}
				
				
				eff_nuqiman = NGUITools.AddChild(gameObject, ResManager.getRes("battle/eff/Efc_ui_touxiang_huoyan"));
				fires.Add(eff_nuqiman);
				eff_nuqiman.transform.localScale = new Vector3(384f, 384f, 384f);
				eff_nuqiman.transform.localPosition = new Vector3(-35f, 55f, 0f);
				
				
				eff_ui_nuqiman = NGUITools.AddChild(gameObject, ResManager.getRes("battle/eff/Efc_Ui_zhangdoujiemian_nengliangtiao"));
				eff_ui_nuqiman.transform.localScale = new Vector3(400f, 400f, 400f);
				eff_ui_nuqiman.transform.localPosition = new Vector3(0f, -8f, 0f);
				
				transform.FindChild ("headTexture").GetComponent<UITexture>().mainTexture = Resources.Load("img/hero/battlePhotoNu/" + handler.heroId) as Texture;
			}
		}
		// Multiplying by 1.0f forces float division, so blood 250 of maxBlood 1000 gives 0.25
		// instead of 0.
		hp.value = ((handler.blood *1.0f) / handler.maxBlood);
		poo.value = ((handler.power *1.0f) / 1000f);
		
		// Death is only checked on every ninth frame.
		if (Time.frameCount % 9 == 0)
		{
			if (handler.blood <= 0)
			{
				if (eff_nuqiman != null)
				{
					Destroy(eff_nuqiman);
				}
				if (eff_ui_nuqiman != null)
				{
					Destroy(eff_ui_nuqiman);
				}
				iTween.Stop(transform.FindChild("headTexture").gameObject);
				transform.FindChild ("headTexture").GetComponent<UITexture>().color = Color.black;
				hp.value = 0;
				// Zeroing power empties the power slider on the next frame.
				handler.power = 0;
			}
		}
	}
	
	public void useSkill(){
		GameObject tsg = NGUITools.AddChild(handler.gameObject, ResManager.getRes("battle/Efc_zhandou_xuli"));
		tsg.transform.position = handler.transform.position;
		
		Destroy(tsg, 1f);
		
		// Lightmaps are saved and cleared only when some exist, which darkens the scene while the
		// skill light is shown.
		if (LightmapSettings.lightmaps.Length > 0)
		{
			lightmap_data = LightmapSettings.lightmaps;
			LightmapSettings.lightmaps = new LightmapData[0];
			skillLight = NGUITools.AddChild(gameObject, ResManager.getRes("battle/battleSkillLight"));
			Vector3 pos = handler.transform.position;
			pos.y = pos.y + 1;
			skillLight.transform.position = pos;
		}
		// The grow coroutine takes 20 steps of 0.03 s, about 0.6 s, so it finishes before
		// attackSkill resets the scale at 1 s.
		StartCoroutine(grow(1));
		
		SoundManager.play("powerFullClick",5);
		
		Invoke("attackSkill", 1.0f);
		
		isUseIngSkill = false;
	}
	
	/// <summary>
	/// For type 1, step i sets the scale to 1+0.02i, so it runs 1.02 up to 1.40; any other type
	/// shrinks it from 1.48 down to 1.10.
	/// </summary>
	IEnumerator grow(int type)
	{
		int i = 1;
		while(i <= 20)
		{
			yield return new WaitForSeconds(0.03f);
			if (type == 1)
			{
				handler.transform.localScale = new Vector3((1.0f + i * 0.02f),(1.0f + i * 0.02f), (1.0f + i * 0.02f));
			}
			else
			{
				handler.transform.localScale = new Vector3((1.5f - i * 0.02f),(1.5f - i * 0.02f), (1.5f - i * 0.02f));
			}
			i++;
		}
	}
	
	private void addSkillName(){
		
	}
	
	/// <summary>
	/// This caches the hero data and sliders that Update reads every frame.
	/// </summary>
	public void setInfo(StoryHeroVo vo)
	{
		handler = vo;
		
		hp = transform.FindChild("hp").GetComponent<UISlider>();
		poo = transform.FindChild("poo").GetComponent<UISlider>();
		
		transform.FindChild ("headTexture").GetComponent<UITexture>().mainTexture = Resources.Load(UrlManager.BattlePhoto + vo.heroId ) as Texture;
		UIGrid grid = transform.Find("hero/starGird").GetComponent<UIGrid>();
		GameObject starPrefab = Resources.Load("array/star") as GameObject;
		// One star is added per vo.star, and a zero or negative count adds none.
		for(int i = 1; i <= vo.star; i ++ ){
			GameObject go = NGUITools.AddChild(grid.gameObject, starPrefab);
		}
		grid.Reposition();
		transform.Find("hero/levelLabel").GetComponent<UILabel>().text = vo.level + "";
		
		
		DictRp rp = DictManager.getDataById<DictRp>(vo.rp + "");
		
		transform.Find("hero/bg").GetComponent<UISprite>().spriteName="mainQualityBg" + rp.rpColor;
		transform.Find("hero/qualityFrame").GetComponent<UISprite>().spriteName="mainQualityFrame" + rp.rpColor;
		transform.Find("hero/qualityGrain").GetComponent<UISprite>().spriteName="mainQualityGrain" + rp.rpInnerColor;
		
		// Hero ids 5 and 14 give type 3, ids 7, 18 and 38 give type 1, and any other id gives 0,
		// which selects "headType0".
		int type = 0;
		switch (vo.heroId) {
		case 5:
		case 14:
			type = 3;
			break;
		case 7:
		case 18:
		case 38:
			type = 1;
			break;
		}
		transform.Find("heroTypeBg/deType").GetComponent<UISprite>().spriteName="headType"+type;
		transform.Find("heroTypeBg").GetComponent<UISprite>().spriteName="typeQuality" + rp.rpColor;
	}
	
	void OnClick()
	{
		itemClick();
	}
	
	/// <summary>
	/// Each guard returns early, so power, effects and the shared queue change only when every
	/// check passes.
	/// </summary>
	void itemClick()
	{
		if (!this.enabled)
		{
			return;
		}
		if (BattleLogic.isPause)
		{
			return;
		}
		if (!isCanUse)
		{
			return;
		}
		if(BattleLogic.isOver || BattleLogic.isFinish)
		{
			return;
		}
		
		if (isUseIngSkill)
		{
			return;
		}
		
		isUseIngSkill = true;
		handler.power = 0;
		iTween.Stop(transform.FindChild("headTexture").gameObject);
		// The item is queued before checkSkill runs, so it is included if this click brings the
		// count to zero.
		StoryCtrl.skillItems.Add(this);
		checkSkill();
		// This puts back the normal portrait in place of the full-power one.
		transform.FindChild ("headTexture").GetComponent<UITexture>().mainTexture = Resources.Load(UrlManager.BattlePhoto + handler.heroId ) as Texture;
		
		if (eff_nuqiman != null)
		{
			fires.Remove(eff_nuqiman);
			Destroy(eff_nuqiman);
		}
		if (eff_ui_nuqiman != null)
		{
			Destroy(eff_ui_nuqiman);
		}
		isCanUse = false;
		skillHandler.setClickState(false);
		
		
		GameObject eff_ui_skill_click = NGUITools.AddChild(gameObject, ResManager.getRes("battle/eff/Efc_UI_kaer_qiman_dianji"));
		eff_ui_skill_click.transform.localPosition = new Vector3(0f, 60f, 0f);
		Destroy(eff_ui_skill_click, 2f);
	}
	
	private void attackSkill()
	{
		Destroy(skillLight, 0.01f);
		handler.transform.localScale = new Vector3(1f, 1f, 1f);
		if (lightmap_data != null && lightmap_data.Length > 0)
		{
			LightmapSettings.lightmaps = lightmap_data;
		}
		// This cancels any other pending attackSkill calls on this item.
		CancelInvoke("attackSkill");
		handler.transform.localScale = new Vector3(1f, 1f, 1f);
		skillHandler.skillShowFinish();
		// This lets Update show the full-power effects again.
		isChangeImg = false;
	}
	
	/// <summary>
	/// Each click lowers the shared count; with a count of 3, the third click fires useSkill on all
	/// three queued items. Setting the count to -1 afterwards means later decrements move away from
	/// zero and trigger nothing unless StoryCtrl sets it again.
	/// </summary>
	void checkSkill()
	{
		StoryCtrl.needSkillNum--;
		if (StoryCtrl.needSkillNum == 0)
		{
			// Story 1 and every other story get different sprite names and skill texture suffixes.
			if(StoryLoadInfo.story == 1)
			{
				GameObject.Find("kare1").GetComponent<UISprite>().spriteName = "kareType1";
				GameObject.Find("kare2").GetComponent<UISprite>().spriteName = "kareType3";
				GameObject.Find("kare3").GetComponent<UISprite>().spriteName = "kareType3";
				GameObject.Find("kaerHead").GetComponent<UITexture>().mainTexture = ResManager.getRes(UrlManager.KaerSkill + "5") as Texture;;
			}
			else
			{
				GameObject.Find("kare1").GetComponent<UISprite>().spriteName = "kareType2";
				GameObject.Find("kare2").GetComponent<UISprite>().spriteName = "kareType1";
				GameObject.Find("kare3").GetComponent<UISprite>().spriteName = "kareType1";
				GameObject.Find("kaerHead").GetComponent<UITexture>().mainTexture = ResManager.getRes(UrlManager.KaerSkill + "9") as Texture;
			}
			
			efc_UI_kaer_qiman = NGUITools.AddChild(GameObject.Find("kaerHead"), ResManager.getRes("battle/eff/Efc_UI_kaer_qiman"));
			
			SoundManager.play("skill/base",10);
			
			foreach(DIYStoryHeroItem item in StoryCtrl.skillItems)
			{
				item.useSkill();
			}
			
			// This slows game time to 80% once the group skill starts.
			Time.timeScale = 0.8f;
			
			StoryCtrl.needSkillNum = -1;
			StoryCtrl.skillItems.Clear();
		}
	}
	
	/// <summary>
	/// The field is static, so it holds the effect made by the last group skill.
	/// </summary>
	public static GameObject efc_UI_kaer_qiman;
	
	
}
