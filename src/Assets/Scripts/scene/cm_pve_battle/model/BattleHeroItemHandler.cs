/*
 * Drives one hero's card on the battle UI. Each frame Update copies the hero's HP and power into
 * two sliders. When power reaches 1000 it swaps the portrait and adds glow effects, and it may
 * pause the battle for a one-time guide prompt. Firing a skill goes OnClick → itemClick, which
 * checks the battle state and picks targets, then clickEff and attackSkill, which hands off to
 * BattleHandler.attack. The public handler must be assigned and, for team 0, setInfo must run
 * before Update, because only setInfo fetches the hp and poo sliders.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class BattleHeroItemHandler : MonoBehaviour {
	//hero
	public BattleHeroHandler handler ; 
	//hp slider
	private UISlider hp ;
	//all power slider
	private UISlider poo ;
	//target list for attack
	private List<BattleHeroHandler> targetlist ;
	//battle
	private BattleHandler battleHandler ;

	/// <summary>
	/// Shared by all cards so only one guide prompt is open at a time; Update sets it and itemClick
	/// clears it.
	/// </summary>
	public static bool isShowing = false; 

	private LightmapData[] lightmap_data;

	private GameObject eff_nuqiman;
	private GameObject eff_ui_nuqiman;
	private bool isChangeImg;
	private bool isShow;
	private bool isClick;
	private void Update (){

		if (handler == null        //data is NULL 
		    || BattleLogic.isPause //pasue fight
		    ||  handler.mySkill == null) { //no skill data
			return ; 
		}
		//update blood slider
		if (handler.Team == 0) {
			hp.value = handler.NowBlood / handler.HeroInfo.blood;
			
			// Power runs 0 to 1000 on the gauge, e.g. power 500 gives 0.5 and 1000 gives a full
			// bar.
			poo.value = handler.power * 1f / 1000;
			// The guide fires at most once per card (isShow) and only while no other card shows
			// one (isShowing), on a full gauge, when lastFinishCheckPointId is "0", choosePointId
			// is 1 and battleType is 1.
			if((handler.isDead == false && poo.value==1f 
			    && isShow == false  && BattleHandler.isNpcAllDead==false 
			    && isShowing==false && (GlobalDataManager.player.lastFinishCheckPointId=="0" 
			                        && BattleHandler.choosePointId == 1 && BattleHandler.battleType==1)))
			{
				isShowing=true;
				// The battle stays paused until itemClick sees the guide object and unpauses it.
				BattleLogic.isPause=true;
				isShow=true;

				string talkText=string.Empty;
				// The hero id is a string, so the number is concatenated with an empty string
				// before comparing.
				if(handler.HeroInfo.id == 18+string.Empty){
					talkText= CharConfig.Instance.specialGuide6;
					GuideHandler.showGuide(new string[]{"guideTalkPanel/talkBg,gs8","BattleUI/bottom/Grid/"+this.gameObject.name+",0"},new string[]{talkText,string.Empty},new ArrayList{null,null,null,null,null},-1);
				}else if(handler.HeroInfo.id == 14+string.Empty){
					talkText=CharConfig.Instance.specialGuide7;
					GuideHandler.showGuide(new string[]{"guideTalkPanel/talkBg,gs9","BattleUI/bottom/Grid/"+this.gameObject.name+",0"},new string[]{talkText,string.Empty},new ArrayList{null,null,null,null,null},-1);
				}else if(handler.HeroInfo.id == 3+string.Empty){
					talkText=CharConfig.Instance.specialGuide8;
					GuideHandler.showGuide(new string[]{"guideTalkPanel/talkBg,0","BattleUI/bottom/Grid/"+this.gameObject.name+",0"},new string[]{talkText,string.Empty},new ArrayList{null,null,null,null,null},-1);
				}
			}
		}
		//dead effect
		if (handler.isDead == true) {
			if(handler.Team == 0){
				transform.FindChild("headTexture").GetComponent<UITexture>().color = Color.black ;
				hp.value = 0;
				handler.power = 0 ;
				
				Destroy(eff_nuqiman);
				Destroy(eff_ui_nuqiman);
				this.enabled = false ;
			}
			return ; 
		}

		// isChangeImg makes the full-gauge effects spawn once; clickEff resets it after the skill
		// fires.
		if(isChangeImg==false && handler.Team==0 && handler.power>=1000 && isClick==false){
			isChangeImg=true;
			GameObject eff_nuqi=NGUITools.AddChild(gameObject,ResManager.getRes ("battle/eff/Efc_ui_touxiang_baozou"));

			eff_nuqiman=NGUITools.AddChild(gameObject,ResManager.getRes ("battle/eff/Efc_ui_touxiang_huoyan"));
			eff_nuqiman.transform.localScale=new Vector3(384f,384f,384f);
			eff_nuqiman.transform.localPosition=new Vector3(-35f,55f,0);

			eff_nuqi.transform.localPosition=new Vector3(0f,90f,0);

			eff_ui_nuqiman=NGUITools.AddChild(gameObject,ResManager.getRes ("battle/eff/Efc_Ui_zhangdoujiemian_nengliangtiao"));
			eff_ui_nuqiman.transform.localScale=new Vector3(400,400,400);
			eff_ui_nuqiman.transform.localPosition=new Vector3(0,-8,0);
			// Only the burst effect expires by timer; the other two stay until clickEff or death
			// removes them.
			Destroy(eff_nuqi,5f);

			transform.FindChild("headTexture").GetComponent<UITexture>().mainTexture = Resources.Load("img/hero/battlePhotoNu/"+handler.HeroInfo.image) as Texture;
		}
		//click to attack

		if(BattleHandler.loadFinish == 2 && !handler.isDead)
		{
			// Under auto-fight, battleType 23, for enemy cards, or once a tap has latched isClick,
			// the skill is retried every frame until itemClick's checks let it cast.
			if(GlobalDataManager.isAutoFight || BattleHandler.battleType == 23 ||handler.Team == 1 || isClick == true)
			{
				OnClick () ; 
			}
		}
		// Runs on every frame the hero is alive, after any skill attempt.
		handler.upDateHpMp();
	}
 
	/// <summary>
	/// Only team 0 cards are built here; for other teams only battleHandler is set.
	/// </summary>
	public void setInfo (BattleHeroVo vo){
		battleHandler = BattleLogic.battle ;
		#region hero photo & power & quality
		if(vo.team == 0){
			//my item
			UIGrid gird = transform.Find("hero/starGird").GetComponent<UIGrid>();
			GameObject starObj = Resources.Load("array/star")as GameObject;
			// Adds one star prefab per star level, then repositions the grid so they line up.
			for(int starNum = 0 ; starNum < vo.star ; starNum ++){
				NGUITools.AddChild(gird.gameObject,starObj);
			}
			gird.Reposition () ;
			// The quality record looked up by rpId gives the color suffixes for the background,
			// frame, grain and type sprites.
			DictRp dictRp = DictManager.getDataById<DictRp>(vo.rpId+string.Empty) ;
			transform.Find("hero/bg").GetComponent<UISprite>().spriteName = "mainQualityBg"+dictRp.rpColor;
			transform.Find("hero/qualityFrame").GetComponent<UISprite>().spriteName = "mainQualityFrame"+dictRp.rpColor;
			transform.Find("hero/qualityGrain").GetComponent<UISprite>().spriteName = "mainQualityGrain"+dictRp.rpInnerColor;
			transform.Find("heroTypeBg/deType").GetComponent<UISprite>().spriteName = "headType"+vo.npcTypeId;
			transform.Find("heroTypeBg").GetComponent<UISprite>().spriteName = "typeQuality"+dictRp.rpColor;
			transform.Find("hero/levelLabel").GetComponent<UILabel>().text = vo.level + string.Empty;
			//hp slider
			hp = transform.FindChild("hp").GetComponent<UISlider> ();
			//poo slider
			poo = transform.FindChild("poo").GetComponent<UISlider> ();
			transform.FindChild("headTexture").GetComponent<UITexture> ().mainTexture = Resources.Load(UrlManager.BattlePhoto+vo.image) as Texture;
		}
		#endregion 
	}

	//play click
	private void OnClick (){

		// In battleType 21, taps are ignored until loading is complete.
		if(BattleHandler.battleType == 21 && BattleConst.loadProgress != 1)
		{
			return;
		}
		// A tap on a full gauge latches isClick, so Update keeps retrying until the skill goes
		// off.
		if((handler!=null)
		   && handler.power >= 1000){
			isClick=true;
		}
		itemClick();
	}

	private void itemClick(){
		if (handler == null                                 // error hero 
		    || handler.isAttack == true                    //attacking
		    || handler.markNum.Count > 0) {       //mark
			return ;
		}
		//can guide
		if (poo != null && poo.value == 1 && handler.Team==0
		    && GuideHandler.guideObj!=null && BattleHandler.choosePointId==1
		    && BattleHandler.battleType==1
		    ) {
			BattleLogic.isPause = false ;
			isShowing=false;
		}
		if ( this.enabled == false ) {//is disabled
			return ;
		}
		// No skill starts while the battle is paused or finished, or while any special skill is in
		// use.
		if (BattleLogic.isPause
		    || BattleLogic.isOver
		    || BattleLogic.isFinish
		    || BattleLogic.isUseKareSkill
		    || BattleLogic.isEnemyUseKareSkill
		    || BattleLogic.isPlayingKareSkill == true) {//is over
			return ; 	
		}
		if(handler.power < 1000){
			return ;
		}
		//fight foward hero forbiden
		if(handler.silenceRound > 0
		   || handler.dizzyRound > 0
		   || handler.lnjuredRound > 0)
			return ;

		

		handler.attackingSkill = handler.mySkill;                       //skill
		// Targets come from the hero's position, the skill's scope, and the candidates that
		// battleHandler offers for the skill's target type.
		targetlist = PositionHandler.getAttackTarget(handler.HeroInfo.positionId, 
		                                             handler.attackingSkill.dictSkil.scopeId,
		                                             battleHandler.getTarget(handler.Team,
		                                                                     handler.attackingSkill.dictSkil.skillTargetId),
		                                             handler);//target
		#region can not attack
		if(targetlist == null || targetlist.Count == 0){
			return ;
		}

		handler.NowTargetList = targetlist ;
		
		// If any target is mid-attack, the skill is dropped unless skillTargetId is 1. Power is
		// kept, so a latched click retries next frame.
		foreach (BattleHeroHandler heroHandler in targetlist) {
			if(heroHandler.isAttack == true && handler.attackingSkill.dictSkil.skillTargetId != 1){
				return ;
			}
		}
		#endregion
		//generalize
		
		GameObject gen = NGUITools.AddChild(battleHandler.gameObject,ResManager.getRes("battle/Efc_zhandou_xuli"));
		gen.transform.position = handler.transform.position;
		Destroy(gen,1f);
		
		// clickEff runs before power is zeroed and relies on isChangeImg to restore the normal
		// portrait.
		clickEff() ; 
		
		handler.power = 0 ;

		// Records the caster as "team_id" in BattleLogic.usingSkillNum.
		BattleLogic.usingSkillNum.Add(handler.heroInfo.team+"_"+handler.heroInfo.id);
		//attack

		attackSkill();

		// Cleared only after a cast, so the retry in Update ends here.
		isClick=false;
	}
	
	private void clickEff(){
		SoundManager.play("powerFullClick",5);  //play sound

		// Restores the normal portrait and removes the full-gauge effects, so the next full gauge
		// can show them again.
		if (handler.Team==0 && isChangeImg == true) {
			GameObject eff_clickObj=NGUITools.AddChild(gameObject,ResManager.getRes("battle/eff/Efc_UI_kaer_qiman_dianji"));
			eff_clickObj.transform.localPosition = new Vector3 (0f, eff_clickObj.transform.localPosition.y + 100, 0);
		
			Destroy(eff_clickObj,1f);
			transform.FindChild("headTexture").GetComponent<UITexture>().mainTexture = Resources.Load(UrlManager.BattlePhoto+handler.HeroInfo.image) as Texture;

			isChangeImg=false;
			if(eff_nuqiman!=null){
				Destroy(eff_nuqiman);
			}
			if(eff_ui_nuqiman!=null)
			{
				Destroy(eff_ui_nuqiman);
			}
		}
	}
	
	//attack
	private void attackSkill (){
		if (lightmap_data != null && lightmap_data.Length > 0){
			LightmapSettings.lightmaps = lightmap_data;
		}
		// Looks up the BattleHandler on the object named "battle" instead of using the cached
		// battleHandler field.
		BattleHandler battle = GameObject.Find ("battle").GetComponent<BattleHandler>();
		
		if(handler.Team == 0)
		{
			// setKaer is called only for the player's team before the attack starts.
			battle.setKaer(handler.HeroInfo.npcTypeId);
		}
		battle.attack(handler,targetlist);
	}
}
