/*
 * Drives one combatant in the story battle: its current blood, team, round, targets, skills,
 * animations, effects and floating health bar. HeroInfo must be assigned first, because it sets
 * current blood and supplies the id that initSkill uses to build the skill order from the
 * dictionary tables. An attack runs heroAttack, which picks an animation and effects by the
 * skill's playPosition. It also runs attack, which clears buffs, launches a StoryAttackFire for
 * playPosition 2 and deals hitHp to every target through setHit. Animations are sent as a
 * playerAnimation message to the components on the same object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using Y4;
using ProtoBuf;

using LitJson;






public class StoryHeroHandler:MonoBehaviour
{
	
	
	
	/// <summary>
	/// Emptied at the start of every attack, with each buff's object destroyed.
	/// </summary>
	public List<BattleBuffVo> buffs = new  List<BattleBuffVo>();
	
	
	public Story1Handler battle;
	/// <summary>
	/// Set by the caller before an attack; StoryAttackFire reads it and sets it to null when its
	/// projectile lands.
	/// </summary>
	public List<StoryHeroHandler> NowTargetList{get;set;}
	
	private BattleHeroVo heroInfo;
	
	/// <summary>
	/// The NowBlood setter keeps this at zero or above; zero counts as dead.
	/// </summary>
	private float nowBlood ;	
	public string nowPlay ;
	public bool isAttack = false;
	/// <summary>
	/// Lowered by StoryAttackFire when its projectile lands, and clamped at zero for living heroes.
	/// </summary>
	public int markNum = 0;
	/// <summary>
	/// Team 0 plays skill and death sounds, team 1 gets a health bar, and the value selects the row
	/// in StoryPositionHandler.positions, which has rows 0 and 1.
	/// </summary>
	public int Team;
	public float NowSpeedLength{get;set;}
	private GameObject hpBar;
	
	
	
	
	
	private int skillOrder = 0;
	/// <summary>
	/// Round index into StoryPositionHandler's per-round tables, each of which has three rows (0 to
	/// 2).
	/// </summary>
	public int inRound ;
	public int Postion;
	public int power ;
	private List<BattleSkillVo> skillList;
	
	/// <summary>
	/// The skill of type 1, which initSkill keeps out of the ordered skill list.
	/// </summary>
	public BattleSkillVo mySkill;
	
	/// <summary>
	/// Damage that attack deals to every target and also passes on to setHit.
	/// </summary>
	public int hitHp;
	

	
	/// <summary>
	/// Skill used in the current attack; every effect and animation choice reads its dictSkil.
	/// </summary>
	public BattleSkillVo attackingSkill;

	public bool isDead {
		get{
			if (nowBlood <= 0) {
				return true;
			} else {
				return false;
			}
		}
	}
	public float NowBlood{
		get {
			
			return nowBlood;
		}
		
		// Negative values clamp to zero: 10 blood hit for 25 becomes 0, not -15.
		set {
			if(value<0){
				nowBlood = 0;
			}else{
				nowBlood = value;
			}
		}
	}
	
	public BattleHeroVo HeroInfo{
		get{
			return heroInfo;
		}
		
		// Assigning hero data restores full blood, so it must be set before any damage and before
		// initSkill, which reads its id.
		set{
			heroInfo = value;
			NowBlood = heroInfo.blood;

		}
	}
	bool isPlayDeadSound;
	
	
	
	
	/// <summary>
	/// Returns 1 in every state.
	/// </summary>
	int nowAttackPositionType {
		get{
			return 1;
		}
		
	}
	
	
	
	
	// Use this for initialization
	void Start ()
	{
		
		NGUITools.AddChild(this.gameObject,Resources.Load("battle/yingzi"));

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Does nothing while there is no battle handler or while isPlayingKareSkill is set.
		if(!battle ||battle.isPlayingKareSkill){
			return;
		}
		// While dead, each frame only schedules the bar's removal one second later.
		if (isDead) {
			Destroy (hpBar,1f);
			return;
			
		}
		
		
		if (hpBar != null) {

			// Projects a point 1.2 units above the hero through the main camera, then back through
			// the story UI camera, so the bar follows the hero on screen.
			Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(
				transform.position.x,     transform.position.y+1.2f, transform.position.z)
			                                           
			                                           );
			
			Vector3 p2=   StoryCtrl.NOWUICAMERA.ScreenToWorldPoint(p);
			hpBar.transform.localPosition =  p2;
		
			
			
		}
			
		
		
		
	}
	
	
	
	/// <summary>
	/// Builds the skill order once; later calls skip the build while skillList has entries.
	/// </summary>
	public void initSkill(){
		if (skillList == null || skillList.Count == 0) {
			skillList = new List<BattleSkillVo>();
			ArrayList allList= new ArrayList();
			
			BattleSkillVo normalAttack = null;
			ArrayList skills ;
			
			// Every DictFightNpcSkill row for this hero: type 1 becomes mySkill, all other types
			// go to the pool, and a type 5 skill is also kept as the normal attack.
			skills = DictManager.findData<DictFightNpcSkill> (new string[]{"fightNpcId"}, heroInfo.id);
			
			foreach(DictFightNpcSkill one in skills){
				BattleSkillVo skillItems =new BattleSkillVo();
					skillItems.skillId = one.skillId+"";
					// The level is the hero's skill level minus the row's dValue, stored as text:
					// level 3 with dValue 1 gives "2".
					skillItems.level =  (heroInfo.fightNpcSkillLevel -one.dValue)+"";
				if (skillItems.dictSkil.skillTypeId == 1) {
					mySkill = skillItems;
				}else{
					allList.Add(skillItems);
				}
				if(skillItems.dictSkil.skillTypeId ==5){
					normalAttack = skillItems;
				}
				
			}

			ArrayList skillRepleace =null;
			// Release order is read by fightNpcId for team 1 and by heroId for any other team, and
			// both are matched against heroInfo.id.
			if(Team == 1){
				
				
				skillRepleace = DictManager.findData<DictSkillRelease>(new string[]{"fightNpcId"}, heroInfo.id);
			}else{
				skillRepleace = DictManager.findData<DictSkillRelease>(new string[]{"heroId"}, heroInfo.id);
			}
			// skillList follows the release rows in order, and a pooled skill is appended each
			// time a row names it.
			foreach(DictSkillRelease one in skillRepleace){
				
				foreach(BattleSkillVo two in allList){
					if(two.dictSkil.id == one.skillId+""){		

						
						// A skill whose computed level is zero or less is replaced by the normal
						// attack; for example, level 2 with dValue 3 gives -1.
						if(int.Parse(two.level) <=0){
							
							skillList.Add (normalAttack);
						}else{
                            skillList.Add(two);
						}
					}
				}
			}
			
		}
		
	}
	
	/// <summary>
	/// Faces the hero along the round's offset, scaled by 100 into a far point: team 0 looks toward
	/// +offset and team 1 toward -offset, with the look point at height 0.
	/// </summary>
	public void initLookAt(){
		
		Vector3 lookTopos= Vector3.zero;
		
		Vector3 v = StoryPositionHandler.playNearOffset[inRound];
		v.y =0;
		v.z *=100;
		v.x *=100;
		

		if(Team == 0){
			lookTopos = this.transform.position + v;
		}else{
			
			lookTopos = this.transform.position - v;
		}
		
		lookTopos.y =0;
		this.transform.LookAt(lookTopos);	
	}
	
	
	

	/// <summary>
	/// Only team 0 plays the skill sound. playPosition 1 and 2 play the animation with the cast
	/// effect and the per-target effects at once. playPosition 3 plays the cast effect and
	/// schedules showSkillEff_2 after 0.3 seconds. Any other value does nothing.
	/// </summary>
	public  void heroAttack(){
		

		if(Team ==0){
				SoundManager.play("skill/"+attackingSkill.dictSkil.id,10);
			}
			
			switch (attackingSkill.dictSkil.playPosition) {
				case 1:
					playAttackOrSkill ();
					showSkillEff ();
				    showSkillEff_3 ();
					
					break;
				case 2:
					playAttackOrSkill ();
					showSkillEff ();
					showSkillEff_3 ();
					
					
					break;
				case 3:
					playAttackOrSkill ();
					showSkillEff ();

					Invoke("showSkillEff_2",0.3f);
					
					
					break;
			}
			
			
		
		

	}
	public void playAttackOrSkill(){


		// Type 5 plays Attack, types 1 and 3 play Skill1, types 2 and 4 play Skill2, and any other
		// type plays nothing.
		if (attackingSkill.dictSkil.skillTypeId == 5 ) {
			play ("Attack");
			
		} else if (attackingSkill.dictSkil.skillTypeId == 1 ) {
			play ("Skill1");
			
		} else if (attackingSkill.dictSkil.skillTypeId == 2) {
			play ("Skill2");
			
		}else if (attackingSkill.dictSkil.skillTypeId == 3 ) {
			play ("Skill1");
			
		}else if (attackingSkill.dictSkil.skillTypeId == 4) {
			play ("Skill2");
			
		}

	}
	/// <summary>
	/// A dead hero is sent Die, whatever animation is asked for.
	/// </summary>
	public void play(string name){

		if(!isDead){
			transform.SendMessage("playerAnimation",name);

		}else{
			
			transform.SendMessage("playerAnimation","Die");
		}
		
	}
	
	
	/// <summary>
	/// Runs only when a resource named battle/skill/&lt;skillId&gt; exists; it then builds an
	/// AttackEff at the hero's position and rotation and passes it the skill id.
	/// </summary>
	void showSkillEff(){
		
		
		if(Resources.Load("battle/skill/" +attackingSkill.skillId) != null){
			GameObject EO = new GameObject();
			EO.transform.position =  transform.transform.position;
			
			EO.AddComponent<AttackEff>();
			AttackEff ss = EO.GetComponent<AttackEff>();
			ss.transform.localRotation = this.transform.localRotation;
			EO.name = "AttackEff"+1;
			ss.loader(attackingSkill.skillId);	
		}
	
	
	}
	
	/// <summary>
	/// Places one battle/skill/&lt;id&gt;_eff_3 copy on each current target and removes it after 3
	/// seconds.
	/// </summary>
	void showSkillEff_3(){
		UnityEngine.Object skillTarget_3 = Resources.Load("battle/skill/" +attackingSkill.dictSkil.id+"_eff_3");
		if(skillTarget_3 != null){
			foreach(StoryHeroHandler one in NowTargetList){
				GameObject tt =Instantiate(skillTarget_3) as GameObject ;
				tt.transform.position =  one.transform.position;
				Destroy(tt,3f);
			}
		}
	}

	void attack (int num)
	{
		// The step i--,i++ leaves i at 0, so each pass destroys the first buff's object and
		// removes that buff, until the list is empty.
		for (int i = 0; i < buffs.Count; i--,i++) {
			BattleBuffVo v = buffs [i];
			Destroy (v.gobj);
			buffs.Remove (v);
		}
		// Only playPosition 2 launches a StoryAttackFire projectile; in every case the damage
		// below is applied at once, before any projectile lands.
		switch (attackingSkill.dictSkil.playPosition) {
				case 1:
				break;
				case 3:

				break;
				case 2:
					
				
				GameObject attackFireGameObject = new GameObject();
				StoryAttackFire skillHandler = attackFireGameObject.AddComponent<StoryAttackFire>();
				skillHandler.attackHero = this;
				// Attack type 2 aims an area skill at the round's centre point for the opposing
				// side; any other skill is aimed at the first target's slot with no offset.
				skillHandler.attackPosition =StoryPositionHandler.getAttackMoveToPosition(Team,2,NowTargetList,inRound,attackingSkill.dictSkil.scopeId,false);
				skillHandler.loader(attackingSkill.dictSkil.id);

				break;
			}
		// The NowBlood setter clamps each target at zero before setHit refreshes its bar and
		// checks for death.
		foreach(StoryHeroHandler one in NowTargetList){
			one.NowBlood -= hitHp;
			one.setHit(hitHp);
			

		}

	}
	/// <summary>
	/// Plays Hurt, which play turns into Die for a dead hero; on its first hit, a team 1 hero gets
	/// its health bar created under BattleUI.
	/// </summary>
	public void setHit(float value){
		play ("Hurt");
		if (hpBar == null &&Team ==1) {
			
			hpBar = NGUITools.AddChild(GameObject.Find("BattleUI"),Resources.Load("battle/battle_hp"));
		}
		
		if (hpBar != null) {
			
			// Fill is current blood over full blood: 30 left out of 120 gives 0.25.
			hpBar.GetComponentInChildren<UISlider>().value =  nowBlood*1f/heroInfo.blood;
			
		}
		// isPlayDeadSound makes the death handling run only on the first hit that kills.
		if(isDead&&!isPlayDeadSound){
			Destroy (hpBar,1f);
			isPlayDeadSound = true;
			if(Team == 0){
				SoundManager.play("heroDie/"+heroInfo.id,10);
			}
			play ("Die");
		}
	}

	
}
