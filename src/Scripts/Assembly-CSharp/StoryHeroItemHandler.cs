/*
 * Shows one hero's portrait card in a story battle and turns a click at full power into a delayed
 * skill attack. The two sliders track the linked hero's blood and power, and the photo pulses once
 * power is full. OnClick only sets isUseIngSkill and clears power. Update then waits until the
 * hero is free, removes the lightmaps, marks targets and schedules addSkillName and attack. attack
 * restores the lightmaps, unmarks the targets and fires the hero's own skill.
 */
using UnityEngine;
using System.Collections.Generic;
using Y4;

public class StoryHeroItemHandler : MonoBehaviour {
	
	public StoryHeroHandler handler;
	
	
	
	GameObject eff_nuqiman;
	GameObject eff_nuqiman_ui;
	private UISlider hp;
	private UISlider poo;
	

	List<StoryHeroHandler> targetlist = new List<StoryHeroHandler>();


	


	
	
	
	private static int skilIndex=0;
	bool isUseIngSkill;
	

	Story1Handler battleHandler;

	GameObject taiyang;
	
	
	
	void Start(){
		
		hp = transform.FindChild("hp").GetComponent<UISlider>();		
		poo = transform.FindChild("poo").GetComponent<UISlider>();
		
		
	}
	
	
	void Update(){
		if(handler){
			
			if(handler.isDead){
				transform.FindChild("photo").GetComponent<UITexture>().color = Color.black;
				hp.value =0;
				if(eff_nuqiman_ui != null){
					Destroy(eff_nuqiman);
					Destroy(eff_nuqiman_ui);		
					
					iTween.Stop(transform.FindChild("photo").gameObject);
				}
				handler.power = 0;
				
				return;
			}
			hp.value = handler.NowBlood/handler.HeroInfo.blood;
			// Power is measured against 1000, the same threshold OnClick checks, so a power of 500
			// shows as 0.5.
			poo.value = (float)(handler.power)/ 1000;
			if(poo.value >=1){
				if(eff_nuqiman== null){
					
					
					
					iTween.ScaleTo(transform.FindChild("photo").gameObject,iTween.Hash("scale",new Vector3(1.05f,1.05f,1.05f),"time",0.15f,"looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.easeInCubic));
					
				}
				
			}
		}
		if(isUseIngSkill){

			// Starts the skill only once the hero is not attacking and has no marks left, so two
			// skills cannot overlap.
			if(!handler.isAttack && handler.markNum<=0){
				if(battleHandler.isOver){
					return;
				}
				iii= handler.transform.localScale.x;
				
				iTween.ScaleTo(handler.gameObject,new Vector3(1.3f,1.3f,1.3f),0.4f);
				if(LightmapSettings.lightmaps.Length>0){
					// The lightmaps are stored here so that attack can put them back after its
					// one-second delay.
					lightmap_data = LightmapSettings.lightmaps;
					LightmapSettings.lightmaps = new LightmapData[0];
					
				}
				
				foreach(StoryHeroHandler one in targetlist){
					one.markNum ++;
				}
				
				
				Invoke("attack",1f);
				
				Invoke("addSkillName",0.4f);
				
				
				// Clearing the flag and setting isAttack makes this block run only once per click.
				handler.isAttack = true;
				isUseIngSkill = false;
			}
		}
		
		
		
	}

	void addSkillName(){
		// Maps a hero id to a skill-name asset number, and unknown ids fall back to 1. For
		// example, id "3" loads battle/skillImg/9 and plays skillName/9.
		int num = 1;
		if(handler.HeroInfo.id == "1"){
			num = 1;
		}else if(handler.HeroInfo.id == "2"){
			num = 5;
		}else if(handler.HeroInfo.id == "3"){
			num = 9;
		}else if(handler.HeroInfo.id == "4"){
			num = 14;
		}else if(handler.HeroInfo.id == "5"){
			num = 19;
		}else if(handler.HeroInfo.id == "9"){
			num = 44;
		}
		
		
		UnityEngine.GameObject go =ResManager.getRes("battle/skillImg/"+num) as GameObject;
		if (go != null){
			
			
			SoundManager.play("skillName/"+num,null,false,true);
		}
	}
	
	public void setInfo(string image){
		ChapterStarFinish sss = new Y4.ChapterStarFinish();
		
		battleHandler = GameObject.Find("battle").GetComponent<Story1Handler>();

		hp = transform.FindChild("hp").GetComponent<UISlider>();
		
		
		poo = transform.FindChild("poo").GetComponent<UISlider>();

	}
	void mainSkillonupdate(float value){
		// Values above 50 are shifted down by 100. For example, 20 narrows fieldOfView by 0.6,
		// while 70 becomes -30 and widens it by 0.9.
		if(value > 50f){
			value -= 100f;
		}
		float add = value*0.03f;
		Camera.main.fieldOfView-=add;
		
	}
	void OnClick(){
		if(battleHandler == null){
			
			battleHandler = GameObject.Find("battle").GetComponent<Story1Handler>();
		}
		// When the counter drops from 1 to 0, this click is used up and no skill starts.
		if(Story1Handler.isAllSkill >0){
			Story1Handler.isAllSkill--;
			if(Story1Handler.isAllSkill == 0){
				return ;
			}
		}
		if(isUseIngSkill){
			return;
		}
		if(handler.power >= 1000){
			
			
			isUseIngSkill = true;

			Destroy(eff_nuqiman);
				Destroy(eff_nuqiman_ui);	
				eff_nuqiman = null;
			handler.power =0;
			iTween.Stop(transform.FindChild("photo").gameObject);
			
		}
	}

	LightmapData[] lightmap_data;
	float iii = 0;
	void attack(){
		if(lightmap_data != null && lightmap_data.Length >0){
			
			LightmapSettings.lightmaps = lightmap_data;
		}
		
		// Cancels any other attack calls still pending on this component.
		CancelInvoke("attack");
		handler.transform.localScale = new Vector3(1,1,1);
		foreach(StoryHeroHandler one in targetlist){
			one.markNum --;
		}
			
		handler.attackingSkill = handler.mySkill;
		handler.heroAttack();
		

	}
	
}
