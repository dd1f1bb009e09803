/*
 * Drives one combatant on the battlefield: its hit points, its power gauge, its status counters
 * and buffs, its skill rotation and its animation, hit-point bar and floating texts. initSkill
 * builds the skill rotation from data tables once HeroInfo has been assigned. For each turn,
 * isCanAttack consumes status rounds, getSkill picks attackingSkill, and heroAttack starts
 * playback. attack or startDealAttack then resolves damage through BattleLogic.attack, and playEnd
 * returns the hero to its slot and to idle. Update reconciles overlay objects with the counters
 * each frame and shows queued damage and buff texts. UI elements are placed by projecting world
 * points through battle.battleCamera and back through battle.battleUICamera.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Y4;

using UnityEngine;

public class BattleHeroHandler : MonoBehaviour
{

    /// <summary>
    /// Set to true when an attack starts (in heroAttack and startDealAttack) and cleared by
    /// playEnd, attackFinish or cleanAllEff; while it is true, play accepts only attack and skill
    /// animation names.
    /// </summary>
    public bool isAttackPlayEnd;
    /// <summary>
    /// Holds "heroId_positionId" keys; attackFinish removes the attacker's own key from this list
    /// on every hero in battle.heroItems.
    /// </summary>
    public ArrayList markNum = new ArrayList();
    /// <summary>
    /// The number of hits the current attack is split into. It is reset to 1 at each attack start
    /// and set by the first call to attack(num); showHitHpText divides by it.
    /// </summary>
    private int nowAttackNum = 1;
    /// <summary>
    /// Delay in seconds before a damage number popped from hpStack is shown.
    /// </summary>
    private float deailTime = 0.1f;
    /// <summary>
    /// Cleared on the target by showKillReward.
    /// </summary>
    public bool isGiveKillReward = true;

    public int _silenceRound;
    private GameObject silenceRoundObj;
    /// <summary>
    /// The setter keeps the overlay in step at once: a positive count creates the overlay only if
    /// none exists, and zero or below destroys it, so repeated assignments never stack overlays.
    /// getSkill decrements through this setter, so reaching 0 removes the overlay immediately
    /// rather than on the next Update.
    /// </summary>
    public int silenceRound{
        get{
            return _silenceRound;
        }
        set{
            _silenceRound = value; 
            if(_silenceRound > 0 && silenceRoundObj == null)
            {
                silenceRoundObj = NGUITools.AddChild(this.gameObject,ResManager.getRes("battle/buff/Buff_chenmo"));
            }else if(_silenceRound <= 0 && silenceRoundObj != null)
            {
                GameObject.Destroy(silenceRoundObj);
                silenceRoundObj = null;
            }
        }
        
    }
    
    /// <summary>
    /// Turns left under this status. Each isCanAttack call consumes one turn and blocks the attack,
    /// and Update shows an overlay while the count is positive.
    /// </summary>
    public int dizzyRound;
    private GameObject dizzyRoundObj;
    
    public int lnjuredRound;
    private GameObject lnjuredRoundObj;

	/// <summary>
	/// Blocks turns like the counters above but has no overlay in Update; while it or lnjuredRound
	/// is positive, playEnd and hurtPlayEnd do not return the hero to Idle1 (except in no-move
	/// battles).
	/// </summary>
	public int minorWoundRound;
	public int minorWoundAddPre;

	/// <summary>
	/// Update shows the overlay "Buff_reduction_" + reductionType while both reductionHp and
	/// reductionRound are positive. Once either reaches 0 and the overlay exists, reductionHp is
	/// zeroed and the overlay is destroyed. isCanAttack counts reductionRound down.
	/// </summary>
	public int reductionHp;
	public int reductionRound;
	public int reductionType;
	public GameObject reductionObj;

	/// <summary>
	/// Damage over time: while a round count is positive, each isCanAttack call subtracts the
	/// paired Hp value. Example: bleedingHp 40 and bleedingRound 2 cost 40 on each of the next two
	/// calls, then stop. Only bleeding gets an overlay.
	/// </summary>
	public int bleedingHp;
	public int bleedingRound;
	public int PoisoningHp;
	public int PoisoningRound;
	public int ConfusedHp;
	public int ConfusedRound;
	private GameObject bleedingObj;

	/// <summary>
	/// splitRound and the two offset counters are only counted down by one per isCanAttack call
	/// while positive.
	/// </summary>
	public int splitRound;
	public float splitHitHp;

	public int externalOffsetNum;
    public int internalOffsetNum;

    /// <summary>
    /// True while the attack flag is set, or while the hero's local x differs from its home slot in
    /// PositionHandler.positions, for example during the move out or back.
    /// </summary>
    public bool isAttack
    {
        get
        {
            return isAttackPlayEnd || transform.localPosition.x != PositionHandler.positions[Team, Postion].x;
        }

    }
    /// <summary>
    /// battle ref
    /// </summary>
    [HideInInspector]
    public BattleHandler battle;
    /// <summary>
    /// Assign through HeroInfo so that NowBlood is refilled; both the NowBlood setter and initSkill
    /// dereference this.
    /// </summary>
    public BattleHeroVo heroInfo;
    /// <summary>
    /// Current hit points, written only through the NowBlood setter, which keeps the value between
    /// 0 and heroInfo.blood.
    /// </summary>
    private float nowBlood;
    public string nowPlay;
    private string playName;
    /// <summary>
    /// Backing field; the attackingSkill getter may overwrite it with a normal attack while the
    /// hero is silenced.
    /// </summary>
    public BattleSkillVo _attackingSkill;
    /// <summary>
    /// Team is 0 or 1 and, with Postion, indexes PositionHandler.positions. power fills the second
    /// slider as power/1000, and at 1000 or more a Team 1 hero casts mySkill.
    /// </summary>
    public int Team, Postion, power;
    private GameObject hpBar;
	public List<BattleBuffVo> buffs = new List<BattleBuffVo>();
    //带施放的技能
    public int skillOrder;
    /// <summary>
    /// Built once by initSkill in release order; the same genSkill instance can appear at several
    /// positions.
    /// </summary>
    private List<BattleSkillVo> skillList;
    public List<BattleHeroHandler> NowTargetList { get; set; }
	/// <summary>
	/// mySkill is the type-1 skill and is never placed in skillList. genSkill is the type-5 normal
	/// attack used as the fallback.
	/// </summary>
	public BattleSkillVo mySkill;
    public BattleSkillVo genSkill;
    /// <summary>
    /// Text queues filled by showHpText and addUIbuffText and popped in Update, which starts one
    /// coroutine per popped entry; the stacks show the newest entry first.
    /// </summary>
    private Stack hpStack = new Stack();
	private Stack buffStack = new Stack();
    /// <summary>
    /// isCanAttack sets this to 0 whenever the turn is blocked.
    /// </summary>
    public float NowSpeedLength { get; set; }
    /// <summary>
    /// Damage value read by the attacker's showHitHpText on each target.
    /// </summary>
    public int hitHp;
    public BattleSkillVo attackingSkill
    {
        // While silenced, a skill that is not type 5 is replaced by the first type-5 entry in
        // skillList, and the replacement is stored. Example: skillList [A type 2, G type 5] with A
        // current and silenceRound 1 returns G, and G stays current after the silence ends until a
        // new skill is assigned.
        get
        {
            if (silenceRound > 0 && _attackingSkill.dictSkil.skillTypeId != 5)
            {
                foreach(BattleSkillVo vo in skillList)
                {
                    if(vo.dictSkil.skillTypeId == 5)
                    {
                        _attackingSkill = vo;
                        break;
                    }
                }
            }
            return _attackingSkill;
        }
        set
        {
            // Assigning null falls back to genSkill, so readers see null only if genSkill is
            // unset.
            this._attackingSkill = value; 
            if(value == null)
            {
                _attackingSkill = genSkill; 
                Debug.Log("attackSkill null");
            }
        }
    }
    public int killNum;
    public int showKillCount;
    public int addPowerNum;

    private GameObject yanEff;
    public bool isBaoji;
    private LightmapData[] lightmap_data;

    private GameObject skillLight;

    private bool isPlayDeadSound;
    private UISlider sliderHp;
    private UISlider sliderPool;
    private UILabel preLabel;


    #region 死亡

    /// <summary>
    /// Counts as dead only when hit points are at or below 0 and isHaveFuHuo is false; with
    /// isHaveFuHuo set, zero hit points do not make this true.
    /// </summary>
    public bool isDead
    {
        get
        {
            if(nowBlood <= 0 && !isHaveFuHuo)
            {
                return true;
            }
            return false;
        }
    }
    #endregion

    #region 血量
    public float NowBlood
    {
        get
        {
            return nowBlood;
        }
        // Negative values clamp to 0. A value above heroInfo.blood re-enters the setter with the
        // cap. Example with blood 1000: -50 stores 0, and 1200 stores 1000.
        set
        {
            if (value < 0)
            {
                nowBlood = 0;
            }
            else
            {
                nowBlood = value;
            }
            
            if(value > heroInfo.blood)
            {
                NowBlood = heroInfo.blood;
            }
        }
    }
    #endregion

    #region 英雄信息
    public BattleHeroVo HeroInfo
    {
        get
        {
            return heroInfo;
        }
        // Refills hit points to heroInfo.blood, so this must run before anything reads nowBlood or
        // the hit-point bar.
        set
        {
            heroInfo = value;
            NowBlood = heroInfo.blood; 
        }
    }
    #endregion

    private int nowAttackPositionType
    {
        get
        {
            return 1;
        }
    }

    #region 战场投影
    /// <summary>
    /// Instantiates the "battle/yingzi" resource once as a child of the hero; the reference is not
    /// kept.
    /// </summary>
    void Start()
    {
        GameObject yingGameObject = (GameObject)NGUITools.AddChild(this.gameObject, ResManager.getRes("battle/yingzi"));
    }
    #endregion

    #region 每帧
    /// <summary>
    /// Set by initSkill when the hero owns skill "172". fuhuoHpPre = (int)(hurtValue + level *
    /// hurtGrowUpValue), taken from the first DictSkillGrowUp row for that skill.
    /// </summary>
    public bool isHaveFuHuo;
    public int fuhuoHpPre;
    /// <summary>
    /// Set by initSkill for skill "109" with killRewardType 1. showAddPower adds killRewawrdValue
    /// once and then clears isHaveKillReward.
    /// </summary>
    public bool isHaveKillReward;
    public int killRewardType;
    public int killRewawrdValue;


    /// <summary>
    /// The order of steps matters. Queued texts are shown first, and the dead check then returns
    /// before the overlay, hit-point bar and buff steps, so nothing is re-created or repositioned
    /// for a dead hero.
    /// </summary>
    void Update()
    {


        // Each popped damage value is shown after deailTime, through deilShowWenzi, at font size
        // 33.
        if(hpStack.Count > 0)
        {
            for (int i = 0; i < hpStack.Count; i++)
            {
                string str = hpStack.Pop().ToString();
                StartCoroutine(deilShowWenzi("[ff3830]", str + string.Empty, 33));
            }
            
        }

		// Each popped buff name goes to showBuffText, which adds its own 0.2 s delay.
		if(buffStack.Count > 0)
		{
			for (int i = 0; i < buffStack.Count; i++)
			{
				string name = buffStack.Pop().ToString();
				StartCoroutine(showBuffText(name));
			}
		}


        // For a dead hero this destroys the bar, clears counters and overlays through cleanAllEff,
        // and removes the "team_id" key from BattleLogic.usingSkillNum, the same key that playEnd
        // removes after a type-1 cast.
        if (isDead)
        {
            Destroy(hpBar);
            cleanAllEff();
			if(BattleLogic.usingSkillNum != null && heroInfo != null && BattleLogic.usingSkillNum.IndexOf(heroInfo.team + "_" + heroInfo.id) != -1){
				BattleLogic.usingSkillNum.Remove(heroInfo.team + "_" + heroInfo.id);
			}
            return;
        }
        // Reconciles each overlay with its counter: create it when the count is positive and no
        // overlay exists, destroy it when the count is 0 or below. The silence check repeats the
        // setter logic because _silenceRound is public and can change without the setter.
        if (silenceRound > 0 && silenceRoundObj == null)
        {
            silenceRoundObj = NGUITools.AddChild(this.gameObject, ResManager.getRes("battle/buff/Buff_chenmo"));
        }
        else if (silenceRound <= 0 && silenceRoundObj != null)
        {
            GameObject.Destroy(silenceRoundObj);
            silenceRoundObj = null;
        }


        if (dizzyRound > 0 && dizzyRoundObj == null)
        {
            dizzyRoundObj = NGUITools.AddChild(this.gameObject, ResManager.getRes("battle/buff/Buff_xuanyun"));
        }
        else if (dizzyRound <= 0 && dizzyRoundObj != null)
        {
            GameObject.Destroy(dizzyRoundObj);
            dizzyRoundObj = null;
        }

        if (lnjuredRound > 0 && lnjuredRoundObj == null)
        {
            lnjuredRoundObj = NGUITools.AddChild(this.gameObject, ResManager.getRes("battle/buff/Efc_tongyong_bingdong"));
        }
        else if (lnjuredRound <= 0 && lnjuredRoundObj != null)
        {
            GameObject.Destroy(lnjuredRoundObj);
            lnjuredRoundObj = null;
        }

        if (bleedingRound > 0 && bleedingObj == null)
        {
            bleedingObj = NGUITools.AddChild(this.gameObject, ResManager.getRes("battle/buff/Buff_liuxue"));
        }
        else if (bleedingRound <= 0 && bleedingObj != null)
        {
            GameObject.Destroy(bleedingObj);
            bleedingObj = null;
        }


        // reductionType is read only at creation, so changing it while the overlay exists does not
        // swap the overlay.
        if (reductionHp > 0 && reductionRound > 0 && reductionObj == null)
        {
            
            reductionObj = NGUITools.AddChild(this.gameObject, ResManager.getRes("battle/buff/Buff_reduction_" + reductionType));
        }
        else if (reductionHp <= 0 || reductionRound <= 0)
        {
            if(reductionObj != null)
            {
                reductionHp = 0;
                GameObject.Destroy(reductionObj);
                reductionObj = null;
            }
        }




        // The bar follows a point 1.2 units above the hero, projected through battleCamera to the
        // screen and back into UI space through battleUICamera with z zeroed. This is skipped for
        // battleType 25 on Team 1, which uses the fixed bar placed in upDateHpMp. battleType 21
        // and battleType 27 on Team 1 raise the bar slightly.
        if (this.hpBar != null)
        {
			if(BattleHandler.battleType != 25 || Team != 1){
	            Vector3 screenpos = battle.battleCamera.WorldToScreenPoint(new Vector3(transform.position.x, transform.position.y + 1.2f, transform.position.z));
	            screenpos.z = 0;
	            Vector3 uiposition = battle.battleUICamera.ScreenToWorldPoint(screenpos);
				if(BattleHandler.battleType == 21){
					uiposition.y += 0.2f;
				}
				if(BattleHandler.battleType == 27 && Team == 1){
					uiposition.y += 0.1f;
				}
	            hpBar.transform.position = uiposition;
			}
        }

        // gobj marks a buff as applied: the overlay and text are created once, when num is
        // positive and gobj is null. Prop 9 also adds its value to heroInfo.speed at that point
        // and subtracts it on removal, so speed changes exactly once per application. The suffix
        // follows the sign of value. Prop 18 always uses the same overlay, whatever the sign.
        foreach (BattleBuffVo vo in buffs)
        {
            if (vo.num > 0 && vo.gobj == null)
            {

                string smallValue = vo.value > 0 ? "jia" : "jian";
                if (vo.prop == 3)
                {
                    vo.gobj = NGUITools.AddChild(this.gameObject, ResManager.getRes("battle/buff/Buff_wuli_gongji_" + smallValue));
                    addUIbuffText("wuli_gongji_" + smallValue);
                }
                else if (vo.prop == 5)
                {
                    vo.gobj = NGUITools.AddChild(this.gameObject, ResManager.getRes("battle/buff/Buff_wuli_fy_" + smallValue));
                    addUIbuffText("wuli_fy_" + smallValue);
                }
                else if (vo.prop == 4)
                {

                    vo.gobj = NGUITools.AddChild(this.gameObject, ResManager.getRes("battle/buff/Buff_mofa_gongji_" + smallValue));
                    addUIbuffText("mofa_gongji_" + smallValue);
                }
                else if (vo.prop == 6)
                {
                    vo.gobj = NGUITools.AddChild(this.gameObject, ResManager.getRes("battle/buff/Buff_mofa_fy_" + smallValue));
                    addUIbuffText("mofa_fy_" + smallValue);
                }
                else if (vo.prop == 9)
                {
                    heroInfo.speed += vo.value;
                    vo.gobj = NGUITools.AddChild(this.gameObject, ResManager.getRes("battle/buff/Buff_sudu_" + smallValue));
                    addUIbuffText("sudu_" + smallValue);

                }
                else if (vo.prop == 18)
                {
                    vo.gobj = NGUITools.AddChild(this.gameObject, ResManager.getRes("battle/buff/Buff_shanbi_jia"));
                    addUIbuffText("shanbi_" + smallValue);

                }

            }
            else if (vo.num <= 0 && vo.gobj != null)
            {
                if (vo.prop == 9)
                {
                    heroInfo.speed -= vo.value;
                }
                Destroy(vo.gobj);
                vo.gobj = null;
            }
        }

    }
    #endregion 
    /// <summary>
    /// Consumes one round of each status counter. While either side is using a Kare skill, it
    /// returns false without consuming anything. Damage over time ticks even on a blocked turn, and
    /// each tick can end the battle check or start the Die animation.
    /// </summary>
    public bool isCanAttack()
    {
        if(BattleLogic.isUseKareSkill || BattleLogic.isEnemyUseKareSkill){
            return false;
        }
        bool isCanAttack = true;

        if (dizzyRound > 0)
        {
            StartCoroutine(showBuffText("xuanyun"));
            dizzyRound--;
            isCanAttack = false;
        }
        if (lnjuredRound > 0)
        {
            StartCoroutine(showBuffText("bingfeng"));
            lnjuredRound--;
            isCanAttack = false;
        }

		if(minorWoundRound > 0)
		{
			StartCoroutine(showBuffText("shihua"));
			minorWoundRound--;
			isCanAttack = false;
		}

        // Each tick goes through NowBlood, so it clamps at 0, shows a negative number and asks
        // BattleLogic.checkIsOver. Example: nowBlood 30 and bleedingHp 50 leave 0, show -50 and
        // play Die.
        if (bleedingRound > 0)
        {
            NowBlood -= bleedingHp;
            showHpText(-bleedingHp);
            BattleLogic.checkIsOver();
            bleedingRound--;
            if (nowBlood <= 0)
            {
                play("Die");
            }
        }

        if(PoisoningRound > 0)
        {
            NowBlood -= PoisoningHp;
            showHpText(-PoisoningHp);
            BattleLogic.checkIsOver();
            PoisoningRound--;
            if(nowBlood <= 0)
            {
                play("Die");
            }
        }
        if(ConfusedRound > 0)
        {
            NowBlood -= ConfusedHp;
            showHpText(-ConfusedHp);
            BattleLogic.checkIsOver();
			ConfusedRound--;
            if(nowBlood <= 0)
            {
                play("Die");
            }
        }
        if(reductionRound > 0)
        {
            reductionRound -- ;
        }

		if(splitRound > 0)
		{
			splitRound--;
		}

        if (externalOffsetNum > 0)
        {
            externalOffsetNum--;
        }

        if (internalOffsetNum > 0)
        {
            internalOffsetNum--;
        }



        if (!isCanAttack)
        {
            NowSpeedLength = 0;
        }

		// In no-move battles a Team 1 hero acts even when a counter blocked the turn, although the
		// counters were already consumed and NowSpeedLength was reset above.
		if(BattleConst.isNotMoveBattle && Team == 1)
		{
			return true;
		}

        return isCanAttack;
    }

    #region 获得技能
    /// <summary>
    /// Takes one turn off each positive attack-side buff (props 3, 4 and 9); defenseBuf does the
    /// same for props 5, 6 and 18. heroAttack calls both on every attack by this hero, and Update
    /// removes the overlay once num reaches 0.
    /// </summary>
    private void attackBufCon()
    {
        foreach (BattleBuffVo bvo in buffs)
        {
            if (bvo.prop == 4 || bvo.prop == 3 || bvo.prop == 9)
            {
                if (bvo.num > 0)
                {
                    bvo.num--;
                }
            }
        }
    }

    private void defenseBuf()
    {
        foreach (BattleBuffVo bvo in buffs)
        {
            if (bvo.prop == 6 || bvo.prop == 5 || bvo.prop == 18)
            {
                if (bvo.num > 0)
                {
                    bvo.num--;
                }
            }
        }
    }



    /// <summary>
    /// One-off effect child that is destroyed after 3 s.
    /// </summary>
    public void addEff(string effName)
    {
        GameObject eff = NGUITools.AddChild(this.gameObject, ResManager.getRes("battle/buff/" + effName));
        Destroy(eff, 3f);
    }



    #endregion

    /// <summary>
    /// Zeroes the silence, dizzy, lnjured and bleeding counters, destroys their overlays, and
    /// zeroes every buff and removes its object. Prop 9 speed is reversed only while its object
    /// exists, as in Update, so it is never reversed twice. minorWoundRound, poisoning, confusion
    /// and the reduction fields are left unchanged.
    /// </summary>
    public void cleanAllEff()
    {
        isAttackPlayEnd = false;
        silenceRound = 0;
        GameObject.Destroy(silenceRoundObj);
        silenceRoundObj = null;


        dizzyRound = 0;
        GameObject.Destroy(dizzyRoundObj);
        dizzyRoundObj = null;

        lnjuredRound = 0;
        GameObject.Destroy(lnjuredRoundObj);
        lnjuredRoundObj = null;


        bleedingRound = 0;
        GameObject.Destroy(bleedingObj);
        bleedingObj = null;

        foreach(BattleBuffVo obj in buffs)
        {
            if (obj.prop == 9 && obj.gobj != null)
            {
                heroInfo.speed -= obj.value;
            }
            GameObject.Destroy(obj.gobj);
            obj.gobj = null;
            obj.num = 0;
        }
    }

    #region 动画部分


    /// <summary>
    /// Runs when an animation ends. A dead hero sinks 2 units over 0.7 s, and deadComplete destroys
    /// it a second later. An attacking hero is routed by the skill's playPosition, and a
    /// non-attacking hero goes idle.
    /// </summary>
    private void playEnd()
    {
        if (HeroInfo.team == 1)
        {
            Debug.Log("playeEnd" + playName);
        }
        if (isDead)
        {
            Vector3 position = transform.localPosition;
            position.y -= 2f;

            iTween.MoveTo(this.gameObject, iTween.Hash("position", position, "easetype", iTween.EaseType.linear, "oncomplete", "deadComplete", "oncompletetarget", this.gameObject, "time", 0.7f, "islocal", true));
            attackFinish();
        }
        else
        {
            if (isAttackPlayEnd)
            {
                // Releases the same "team_id" usingSkillNum key that Update removes on death, but
                // only when the skill just played is mySkill.
                if(mySkill != null && attackingSkill.skillId == mySkill.skillId){
					BattleLogic.usingSkillNum.Remove(heroInfo.team + "_" + heroInfo.id);
				}

                if (attackingSkill != null)
                {
                    // Position 1 returns to the home slot over 0.3 s and then calls back, or calls
                    // back at once in no-move battles. Position 3 finishes in place. Any other
                    // position only clears the flag and idles.
                    if (attackingSkill.dictSkil.playPosition == 1)
                    {
						if(!BattleConst.isNotMoveBattle){
	                        Vector3 position = PositionHandler.positions[Team, Postion];
	                        iTween.MoveTo(transform.gameObject, iTween.Hash("position", position, "time", 0.3f, "easetype", iTween.EaseType.linear, "oncomplete", "back", "oncompletetarget", this.gameObject, "islocal", true));
						}
						else{
							back ();
						}
                    }
                    else if (attackingSkill.dictSkil.playPosition == 3)
                    {
                        attackFinish();

                        initLookAt();
                        BattleLogic.checkIsOver();

                    }


                    else
                    {
                        isAttackPlayEnd = false;
                        play("Idle1", true);
                    }
                }
                else
                {
                    isAttackPlayEnd = false;
                    Debug.LogError("attackingSkill  null");
                }

            }
            else
            {

                // && binds tighter than ||: go idle when neither lnjuredRound nor minorWoundRound
                // is left, or always in no-move battles; otherwise the current pose is kept.
                if (lnjuredRound <= 0 && minorWoundRound <= 0 || BattleConst.isNotMoveBattle)
                {
                    play("Idle1", true);
                }
            }
        }

    }

    private void hurtPlayEnd()
    {
        if (HeroInfo.team == 1)
        {
            Debug.Log("hurtPlayEnd");
        }

		// Same idle rule as playEnd, applied after the Hurt animation.
		if (lnjuredRound <= 0 && minorWoundRound <= 0 || BattleConst.isNotMoveBattle )
        {
            play("Idle1", true);
        }
    }
    

    private void beforeAttack()
    {

    }

    /// <summary>
    /// 技能效果
    /// </summary>
    /// <param name="num">
    /// A <see cref="System.Int32"/>
    /// </param>
    private void attack(int num)
    {
        // Type-1 skills shake the battle camera on every hit.
        if(attackingSkill != null && attackingSkill.dictSkil != null && attackingSkill.dictSkil.skillTypeId == 1)
        {
            battle.shakeBatleCamera();
        }

        // On the first call, nowAttackNum becomes num, or 1 when num is below 2, and the hit is
        // resolved once through BattleLogic.attack or an AttackFire. Later calls only show each
        // target's share. Example: num 3 resolves on the first call, and each later call shows
        // hitHp/3. With num 1, every call resolves again.
        if (nowAttackNum == 1)
        {
            nowAttackNum = num > 1 ? num : 1;
            switch (attackingSkill.dictSkil.playPosition)
            {
                case 1:
                case 3:
                    
                    showSkillEff_2();
                    BattleLogic.attack(this, NowTargetList);
                    break;
                case 2:
                    // Position 2 spawns a new GameObject with AttackFire, which loads by skill id
                    // and carries the attack.
                    GameObject go = new GameObject();
                    AttackFire fire = go.AddComponent<AttackFire>();
                    fire.attackHero = this;
                    fire.loader(attackingSkill.dictSkil.id);
                    break;
                default:
                    break;
            }
        }
        else
        {
            showHitHpText();
        }
            
    }



    /// <summary>
    /// start play attack ,skillType=2
    /// </summary>
    public void startAttack()
    {
        // Resets the hit counter and, for position 2 only, launches AttackFire with
        // attackPosition.x reduced by 0.5.
        nowAttackNum = 1;
        switch (attackingSkill.dictSkil.playPosition)
        {
            case 2:
                GameObject go = new GameObject();
                AttackFire fire = go.AddComponent<AttackFire>();
                fire.attackHero = this;
                fire.attackPosition.x -= 0.5f;
                fire.loader(attackingSkill.dictSkil.id);
                break;
            default:
                break;
        }
    }

    private void dealAttack(float dealTime)
    {
        // Timed variant of attack: sets the attack flag and, for positions 1 and 3, shows the
        // effect, waits dealTime, resolves the hit, and calls playEnd directly instead of waiting
        // for the animation to end.
        StartCoroutine(startDealAttack(dealTime));
    }

    IEnumerator startDealAttack(float dealTime)
    {
        nowAttackNum = 1;
        isAttackPlayEnd = true;
        switch (attackingSkill.dictSkil.playPosition)
        {
            case 1:
            case 3:
                showSkillEff_2();
                yield return new WaitForSeconds(dealTime);
                BattleLogic.attack(this, NowTargetList);
                playEnd();
                break;
            case 2:
                GameObject fireTempObj = new GameObject();
                AttackFire attackFire = fireTempObj.AddComponent<AttackFire>();
                attackFire.attackHero = this;
                attackFire.loader(attackingSkill.dictSkil.id);
                break;
            default:
                break;
        }
        
    }
    

    private void playSound()
    {
        // Normal attacks play a weapon sound keyed by weaponTypeId; other skills play a sound
        // keyed by skill id.
        if(attackingSkill.dictSkil.skillTypeId == 5)
        {
            SoundManager.play("weapon/" + attackingSkill.dictSkil.weaponTypeId, 10);
        }
        else
        {
            SoundManager.play("skill/" + attackingSkill.dictSkil.id, new GameObject(), false, true);
        }
        
    }

    /// <summary>
    /// for pvp can add power
    /// </summary>
    public void showAddPower(){
        // The shown amount is 300 plus killRewawrdValue, which is added only once.
        // heroInfo.killinternal is added to power after the text, so it is not in the number
        // shown. Example: a reward of 50 shows 350, and power grows by 350 + killinternal.
        int addpower = 300;
        if(isHaveKillReward){
            addpower += killRewawrdValue;
            isHaveKillReward = false;
        }
        showWenZi("[2DABFF]", CharConfig.Instance.battleKillGetMagic + (addpower), 25);
        power += addpower;
        power += heroInfo.killinternal;
        upDateHpMp();
    }

    /// <summary>
    /// Starts this hero's attack. It ticks both buff groups, raises power by 100 +
    /// internalReply/100 using integer division (for example, internalReply 250 gives 102), shows
    /// the skill name for any skill that is not type 5, and schedules the hit sound.
    /// </summary>
    public void heroAttack()
    {
        attackBufCon();
        defenseBuf();

        power += 100 + heroInfo.internalReply / 100;
        nowAttackNum = 1;
		if (attackingSkill.dictSkil.skillTypeId != 5) 
		{
			addSkillName ();
		}
		StartCoroutine (showBeijiSound ());
        isAttackPlayEnd = true;

        
        // Position 1 moves next to the targets through moveTo, and moveEnd then starts the
        // animation (in no-move battles it plays in place). Positions 2 and 3 play in place.
        // moveEnd does not call showSkillEff_3.
        switch (attackingSkill.dictSkil.playPosition)
        {
            case 1:

                if (BattleConst.isNotMoveBattle)
                {
                    playAttackOrSkill();
                    showSkillEff();
					showSkillEff_3();
                }
                else
                {
                    Vector3 position = PositionHandler.getAttackMoveToPosition(Team, 1, NowTargetList, attackingSkill.dictSkil.scopeId, true, BattleLogic.sceneId,Postion);
                    moveTo(this, position);
                }

                break;
            case 2:
                playAttackOrSkill();
                showSkillEff();
				showSkillEff_3();
                break;
            case 3:
            
            playAttackOrSkill();
            showSkillEff();
			showSkillEff_3();
            break;
        }
        upDateHpMp();

    }

	/// <summary>
	/// 播放死亡动画
	/// </summary>
	private void DieHelper ()
	{
		// Invoked 2 s after play("Die"); playEnd then sinks the hero and schedules its
		// destruction.
		playEnd ();
	}
    /// <summary>
    /// 动作播放
    /// </summary>
    /// <param name="aname">
    /// A <see cref="System.String"/>
    /// </param>
    public void play(string aname, bool isPlayeEnd = false)
    {
		// Any request for "Die" schedules DieHelper, before and regardless of the filters below.
		if (aname == "Die") {
			this.Invoke ("DieHelper", 2.0f);
		}

        // When not forced, a running attack or skill animation is never interrupted, and Hurt is
        // ignored while the hero is already hurt or away from its home slot x.
        if (!isPlayeEnd)
        {
            if (playName == "Attack" || playName == "Skill1" || playName == "Skill2" || playName == "Skill3" || playName == "Skill4")
            {
                return;
            }
            else if (aname == "Hurt")
            {
                if (playName == "Hurt" || transform.localPosition.x != PositionHandler.positions[Team, Postion].x)
                {
                    return;
                }
            }
        }

        // While the attack flag is set, only attack and skill names pass, even when forced; this
        // is why attackFinish clears the flag before requesting Idle1.
        if (isAttackPlayEnd)
        {
            if (aname != "Attack" && aname != "Skill1" && aname != "Skill2" && aname != "Skill3" && aname != "Skill4")
            {
                return;
            }
        }


        // playName records the request, but a dead hero is always sent "Die" through SendMessage
        // to playerAnimation.
        playName = aname;

        if (!isDead)
        {
            transform.SendMessage("playerAnimation", playName);
        }else{
			transform.SendMessage("playerAnimation", "Die");
		}
    }

    public void moveTo(BattleHeroHandler moveObj,Vector3 position)
    {
        // 0.2 s linear local move; on completion iTween calls moveEnd on this hero with moveObj as
        // its argument.
        iTween.MoveTo(moveObj.gameObject, iTween.Hash("position", position, "time", 0.2f, "oncomplete", "moveEnd", "oncompletetarget", this.gameObject, "easetype", iTween.EaseType.linear, "oncompleteparams", moveObj, "islocal", true)
        );
    }

    void moveEnd(BattleHeroHandler hero)
    {
        initLookAt();
        playAttackOrSkill();
        showSkillEff();

    }


    /// <summary>
    /// Clears the flag first so that play accepts Idle1, then removes this attacker's key from
    /// every hero's markNum and drops the target list.
    /// </summary>
    public void attackFinish()
    {
        isAttackPlayEnd = false;
        play("Idle1", true);
        foreach (BattleHeroHandler hero in battle.heroItems)
        {
            hero.markNum.Remove(heroInfo.id + "_" + HeroInfo.positionId);
        }
        NowTargetList = null;
    }

    /// <summary>
    /// Completion of the move back to the home slot: finish, face forward again, and check whether
    /// the battle is over.
    /// </summary>
    void back()
    {
        attackFinish();
        initLookAt();
        BattleLogic.checkIsOver();

    }

    /// <summary>
    /// Faces along the scene's play offset, flattened to the ground and scaled by 100 so the look
    /// point is far away. Team 0 looks along +offset and Team 1 along -offset. Example: offset
    /// (0.3, 0.5, 1.2) becomes (30, 0, 120). battleType 27 uses (0, 0, 100).
    /// </summary>
    public void initLookAt()
    {
        Vector3 point = Vector3.zero;
        Vector3 playOffset = PositionHandler.playNearOffset[BattleLogic.sceneId, 0];
        playOffset.y = 0;
        playOffset.z *= 100;
        playOffset.x *= 100;
		if(BattleHandler.battleType== 27){
			playOffset = new Vector3(0,0,100);
		}
        if (Team == 0)
        {
            point = transform.position + playOffset;
        }
        else
        {
            point = transform.position - playOffset;
        }
        point.y = 0;
        transform.LookAt(point);
    }


    #endregion

    /// <summary>
    /// Ends a move: removes the move effect, faces forward and requests Idle1 without forcing it.
    /// </summary>
    private void moveNextPositionEnd()
    {
        GameObject.Destroy(yanEff);
        initLookAt();
        play("Idle1");
    }

    /// <summary>
    /// Shows each target's hitHp divided by nowAttackNum. Both are int, so the division truncates
    /// toward zero: -301 over 3 hits shows -100.
    /// </summary>
    public void showHitHpText()
    {
        if(NowTargetList != null && NowTargetList.Count > 0)
        {
            foreach(BattleHeroHandler heroHander in NowTargetList)
            {
                if(heroHander != null)
                {
                    heroHander.showHpText(heroHander.hitHp / nowAttackNum);
                }
            }
        }
    }

    /// <summary>
    /// show beiji sound 
    /// </summary>
    IEnumerator showBeijiSound()
    {
        // After 0.35 s, plays one armor sound per target, keyed by the skill's weaponTypeId and
        // the target's npcTypeId.
        yield return new WaitForSeconds(0.35f);
        if (NowTargetList != null)
        {
            foreach (BattleHeroHandler heroHander in NowTargetList)
            {
                if (heroHander != null)
                {
                    SoundManager.play("armor/" + attackingSkill.dictSkil.weaponTypeId + "_" + heroHander.HeroInfo.npcTypeId, 1);
                }
            }
        }
    }

    /// <summary>
    /// Refreshes the bars and flashes the model. On death the bar is destroyed after 1 s, and the
    /// death sound comes from DictHero for Team 0 or from DictFightNpc otherwise.
    /// </summary>
    public void setHit(float value)
    {
        upDateHpMp();
        StartCoroutine(setHitShader());
        if (isDead)
        {
            Destroy(hpBar,1f);
            if(Team == 0)
            {
                DictHero hero = DictManager.getDataById<DictHero>(heroInfo.id);
                if(hero != null)
                {
                    SoundManager.play("heroDie/Die_" + hero.deadSoundId, 2);
                }
            }
            else
            {
                DictFightNpc npc = DictManager.getDataById<DictFightNpc>(heroInfo.id);
                if(npc != null)
                {
                    SoundManager.play("heroDie/Die_" + npc.deadSoundId, 2);
                }
                
            }
            play("Die");
        }
    }

    /// <summary>
    /// 刷新血量 蓝量
    /// </summary>
    public void upDateHpMp()
    {

        // The bar is created lazily under "BattleUI". battleType 25 on Team 1 gets the boss bar at
        // local (100, 350, 0) with a percent label. If BattleUI is absent, hpBar stays null and
        // nothing is updated on this call.
        if(hpBar == null){
            GameObject uiObj = GameObject.Find("BattleUI");

            if(uiObj != null){
                if(BattleHandler.battleType == 25 && Team == 1){
                    hpBar = NGUITools.AddChild(uiObj, ResManager.getRes ("battle/battle_boss_hp"));
                    hpBar.transform.localPosition = new Vector3(100f, 350f, 0f);
                    preLabel = hpBar.transform.Find("preLabel").GetComponentInChildren<UILabel>();
                }
                else
                {
                    hpBar = NGUITools.AddChild(uiObj, ResManager.getRes ("battle/battle_hp"));
                }
                if (Team == 0)
                {
                    hpBar.transform.Find("HHp").GetComponent<UISprite>().spriteName = "battleHHpS";
                }
                sliderHp = hpBar.transform.Find("HHp").GetComponentInChildren<UISlider>();
                sliderPool = hpBar.transform.Find("HNq").GetComponentInChildren<UISlider>();

            }
            
        }

        if (hpBar != null)
        {

            // Example: 750 of 1000 hit points sets 0.75 and the label "75%". power 400 sets the
            // second slider to 0.4.
            sliderHp.value = (nowBlood * 1.0f / heroInfo.blood);
            sliderPool.value = power * 1.0f / 1000;
            if(preLabel){
                preLabel.text = (int)(sliderHp.value * 100) + "%";
            }
        }
    }

    private void onValueupdate(float value)
    {
        // Sets the slider directly, looking up the child on every call.
        if (this.hpBar != null)
        {
            this.hpBar.transform.Find("HHp").GetComponentInChildren<UISlider>().value = value;
        }
    }
    private void onMpValueupdate(float value)
    {
        if (this.hpBar != null)
        {
            this.hpBar.transform.Find("HNq").GetComponentInChildren<UISlider>().value = value;
        }
    }

    /// <summary>
    /// Maps each material to its original shader while a flash runs. A non-null value means a flash
    /// is in progress, so overlapping setHitShader calls do nothing.
    /// </summary>
    private Hashtable shader_name;

    /// <summary>
    /// Swaps every skinned mesh material to the "Hero/HightLight" shader for 0.12 s, then restores
    /// the saved shaders.
    /// </summary>
    IEnumerator setHitShader()
    {
        if (shader_name == null)
        {
            shader_name = new Hashtable();
            SkinnedMeshRenderer[] sList = GetComponentsInChildren<SkinnedMeshRenderer>();

            if (sList != null && sList.Length > 0)
            {
                foreach (SkinnedMeshRenderer s in sList)
                {
                    shader_name.Add(s.material, s.material.shader);
                    s.material.shader = Shader.Find("Hero/HightLight");
                }
            }
            yield return new WaitForSeconds(0.12f);
            foreach (DictionaryEntry de in shader_name)
            {
                (de.Key as Material).shader = de.Value as Shader;
            }
            shader_name = null;

        }

    }

    #region show wenzi

    public void showHpText(float hitHp)
    {
		// Zero shows nothing. Positive values show at once at size 33. A negative value on a crit
		// shows at size 43 and clears isBaoji; other negatives are queued for Update. Any negative
		// value also plays Hurt unless the hero is attacking or dead.
		if (hitHp != 0 ) {
			string color = "";
			if (hitHp > 0) {
				color = "[ACFD22]";
				showWenZi (color, hitHp + string.Empty, 33);
			} else {
				if (isBaoji) {
					color = "[ffffff]";
					showWenZi (color, hitHp + string.Empty, 43);
					isBaoji = false;
				} else {
					hpStack.Push (hitHp);
				}

				if (!isAttackPlayEnd && !isDead) {
					play ("Hurt");
				}
			}
		}
       
    }

	

    public void showMpText(float mpValue)
    {
        if (mpValue != 0)
        {
            
            // This color tag makes showWenZi use the fixed rise of 1.7.
            string color = "[2DABFF]";
            showWenZi(color, mpValue + string.Empty, 33);
        }
    }

    IEnumerator deilShowWenzi(string color,string tex,int fontSize)
    {
        yield return new WaitForSeconds(deailTime);
        showWenZi(color,tex,fontSize);
    }

    private void showWenZi(string color, string tex,int fontSize)
    {

        // The label starts at the hero's projected position and moves to a point up to 0.3 left or
        // right and 1.4 to 2 units above the hero.
        float targetY = UnityEngine.Random.Range(1.4f, 2f);
        if (color == "[2DABFF]")
        {
            targetY = 1.7f;
        }

        float posOffset = UnityEngine.Random.Range(-0.3f, 0.3f);
        GameObject wenzi = NGUITools.AddChild(GameObject.Find("BattleUI"), ResManager.getRes("battle/eff/efc_tongyong_wenzidiaoxue"));
        wenzi.name = "wenzidiaoxue" + heroInfo.id + "_" + heroInfo.team;
        wenzi.GetComponent<UILabel>().text = color + tex + string.Empty;
        if(fontSize > 0)
        {
            wenzi.GetComponent<UILabel>().fontSize = fontSize;
        }
        // The outline is black except on a crit.
        if (!isBaoji)
        {
            wenzi.GetComponent<UILabel>().effectColor = new Color(0, 0, 0);
        }
        Vector3 screenpos = battle.battleCamera.WorldToScreenPoint(new Vector3(transform.position.x, transform.position.y, transform.position.z));
        screenpos.z = 0;
        Vector3 uiposition = battle.battleUICamera.ScreenToWorldPoint(screenpos);
        wenzi.transform.position = uiposition;
        screenpos = battle.battleCamera.WorldToScreenPoint(new Vector3(transform.position.x + posOffset, transform.position.y + targetY, transform.position.z));
        screenpos.z = 0;
        uiposition = battle.battleUICamera.ScreenToWorldPoint(screenpos);
        // Timing: the elastic scale-in takes 0.7 s, then FadeOut takes 0.3 s, ending at 1 s when
        // Destroy removes the label, before the 1.5 s move completes.
        TweenAlpha.Begin(wenzi, 0.1f, 1f);
        iTween.ScaleFrom(wenzi, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.7f, "oncomplete", "FadeOut", "oncompletetarget", this.gameObject, "oncompleteparams", wenzi, "easetype", iTween.EaseType.easeOutElastic));
        iTween.MoveTo(wenzi, iTween.Hash("time", 1.5f, "position", uiposition));
        Destroy(wenzi, 1f);
    }


    void FadeIn(GameObject go)
    {

    }

    public void FadeOut(GameObject go)
    {
        // iTween completion target of showWenZi; fades the label out over 0.3 s.
        TweenAlpha.Begin(go, 0.3f, 0f);
    }

    void deadComplete()
    {
        // Completion of the death sink; the hero object is destroyed 1 s later.
        Destroy(this.gameObject, 1f);

    }

    /// <summary>
    /// play skill eff
    /// </summary>
    private void showSkillEff()
    {
        // Runs only if the skill has a "battle/skill/" prefab. An AttackEff placed at the hero
        // with the hero's rotation loads it, and the battle-over check follows.
        if (ResManager.getRes("battle/skill/" + attackingSkill.skillId) != null)
        {

            GameObject effObject = new GameObject();
            effObject.transform.position = transform.transform.position;
            effObject.AddComponent<AttackEff>();
            AttackEff eff = effObject.GetComponent<AttackEff>();
            eff.transform.localRotation = this.transform.localRotation;
            effObject.name = "AttackEff" + 1;
            eff.loader(attackingSkill.skillId);
            BattleLogic.checkIsOver();
        }


    }
    #endregion

    #region 技能相关


    /// <summary>
    /// init skill
    /// </summary>
    public void initSkill()
    {

        // Runs only while skillList is null or empty. The same steps repeat in every branch:
        // type-1 skills become mySkill, others go to temp, and skills "172" and "109" set the
        // isHaveFuHuo and kill-reward fields. skillList is then ordered by DictSkillRelease rows.
        if (skillList == null || skillList.Count == 0)
        {
            genSkill = new BattleSkillVo();
            genSkill.level = "1";
            skillList = new List<BattleSkillVo>();
            // Team 0 and these battleTypes order by heroId. Every other case reads
            // DictFightNpcSkill and orders by fightNpcId.
            if (BattleHandler.battleType == 23 || BattleHandler.battleType == 21 ||  BattleHandler.battleType == 43  || BattleHandler.battleType == 1045 || Team == 0)
            {
                ArrayList temp = new ArrayList();
                // Team 0 reads DataLogic.heroSkillList rows for this hero id; here skills "172"
                // and "109" need no rpId check.
                if (Team == 0)
                {
                    ArrayList data = DataLogic.heroSkillList;
                    foreach (InstHeroSkill skill in data)
                    {
                        if (skill.heroId == heroInfo.id)
                        {
                            BattleSkillVo battleSkillVo = new BattleSkillVo();
                            battleSkillVo.skillId = skill.skillId;
                            battleSkillVo.level = skill.level;
                            if(battleSkillVo.dictSkil.id == "172")
                            {
                                isHaveFuHuo = true;
                                ArrayList list = DictManager.findData<DictSkillGrowUp>(new string[] { "skillId" }, new object[] { "172" });
                                if (list != null && list.Count > 0)
                                {
                                    DictSkillGrowUp bh = list[0] as DictSkillGrowUp;
                                    // Example: hurtValue 10, hurtGrowUpValue 2.5 and level "4"
                                    // give 10 + 4 * 2.5 = 20.
                                    fuhuoHpPre = (int)(bh.hurtValue + int.Parse(skill.level) * bh.hurtGrowUpValue);
                                }
                            }
                            if(battleSkillVo.dictSkil.id == "109")
                            {
                                isHaveKillReward = true;
                                ArrayList list = DictManager.findData<DictSkillGrowUp>(new string[] { "skillId" }, new object[] { "109" });
                                if (list != null && list.Count > 0)
                                {
                                    DictSkillGrowUp bh = list[0] as DictSkillGrowUp;
                                    isHaveKillReward = true;
                                    killRewardType = 1;
                                    killRewawrdValue = (int)(bh.hurtValue + int.Parse(skill.level) * bh.hurtGrowUpValue);
                                }
                            }
                            if(battleSkillVo.dictSkil.skillTypeId == 1)
                            {
                                mySkill = battleSkillVo;
                            }
                            else
                            {
                                temp.Add(battleSkillVo);
                            }
                            
                        }
                    }
                }
                else if(BattleHandler.battleType == 23 || BattleHandler.battleType == 1045)
                {
                    // PvP heroes take skills from BattleConst.playerPVPHeroInfo when this
                    // condition holds, and from the robot's table otherwise.
                    if (BattleHandler.battleType == 23 && FriendHandler.instance != null ||(BattleHandler.battleType == 23 && ArenaFightResultHandler.instPVPTeam.isRobot != "1" ) || BattleHandler.battleType == 1045 )
                    {
                        List<PlayerPVPHeroInfo> data = BattleConst.playerPVPHeroInfo;
                        foreach (PlayerPVPHeroInfo pvpHeroInfo in data)
                        {
                            if (pvpHeroInfo.heroId == HeroInfo.id)
                            {
                                List<InstHeroSkill> heroSkill = pvpHeroInfo.instHeroSkill;
                                foreach (InstHeroSkill skill in heroSkill)
                                {
                                    BattleSkillVo battleSkillVo = new BattleSkillVo();
                                    battleSkillVo.skillId = skill.skillId;
                                    battleSkillVo.level = skill.level;
                                    if(battleSkillVo.dictSkil.id == "172")
                                    {
                                        isHaveFuHuo = true;
                                        ArrayList list = DictManager.findData<DictSkillGrowUp>(new string[]{"skillId"},new object[]{"172"});
                                        if(list != null && list.Count > 0)
                                        {
                                            DictSkillGrowUp bh = list[0] as DictSkillGrowUp;
                                            fuhuoHpPre = (int)(bh.hurtValue + int.Parse(skill.level) * bh.hurtGrowUpValue);
                                        }
                                    }
                                    if(battleSkillVo.dictSkil.id == "109")
                                    {
                                        isHaveKillReward = true;
                                        ArrayList list = DictManager.findData<DictSkillGrowUp>(new string[] { "skillId" }, new object[] { "109" });
                                        if (list != null && list.Count > 0)
                                        {
                                            DictSkillGrowUp bh = list[0] as DictSkillGrowUp;
                                            isHaveKillReward = true;
                                            killRewardType = 1;
                                            killRewawrdValue = (int)(bh.hurtValue + int.Parse(skill.level) * bh.hurtGrowUpValue);
                                        }
                                    }
                                    if (battleSkillVo.dictSkil.skillTypeId == 1)
                                    {
                                        mySkill = battleSkillVo;
                                    }
                                    else
                                    {
                                        temp.Add(battleSkillVo);

                                    }
                                    
                                }
                            }
                        }
                    }
                    else
                    {
                        DictRobot robot = DictManager.getDataById<DictRobot>(ArenaFightResultHandler.instPVPTeam.robotId);
                        // rpTemp is the highest skillTypeId among DictRp rows whose numeric id is
                        // at most heroInfo.rpId, starting from 1. Example: rows id 1 → 2, id 3 → 3
                        // and id 5 → 4 with rpId 4 give 3, so type-4 skills are skipped. Type 5 is
                        // never skipped.
                        int rpTemp = 1;
                        List<DictRp> dictRps = DictManager.GetObjcetListByClass<DictRp>();
                        foreach (DictRp rp in dictRps)
                        {
                            if (int.Parse(rp.id) <= heroInfo.rpId && rp.skillTypeId > rpTemp)
                            {
                                rpTemp = rp.skillTypeId;
                            }
                        }
                        List<DictHeroSkill> listHeroSkill = DictManager.FindData<DictHeroSkill>(new string[] { "heroId"}, new object[] { heroInfo.id });
                        foreach (DictHeroSkill skill in listHeroSkill)
                        {
                            if (skill.skillTypeId > rpTemp && skill.skillTypeId != 5)
                            {
                                continue;
                            }
                            BattleSkillVo battleSkillVo = new BattleSkillVo();
                            battleSkillVo.skillId = skill.skillId + string.Empty;
                            battleSkillVo.level = robot.skillLevel + string.Empty;
                            if (battleSkillVo.dictSkil.skillTypeId == 1)
                            {
                                mySkill = battleSkillVo;
                            }
                            else
                            {
                                temp.Add(battleSkillVo);
                            }
                            // A type-5 skill is also kept in temp, because only type 1 is excluded
                            // from it.
                            if (battleSkillVo.dictSkil.skillTypeId == 5)
                            {
                                genSkill = battleSkillVo;
                            }
                            // In this path, and in the 43 and NPC paths, skills "172" and "109"
                            // take effect only when rpId is above 6.
                            if(battleSkillVo.dictSkil.id == "172" && heroInfo.rpId > 6)
                            {
                                isHaveFuHuo = true;
                                ArrayList list = DictManager.findData<DictSkillGrowUp>(new string[] { "skillId" }, new object[] { "172" });
                                if (list != null && list.Count > 0)
                                {
                                    DictSkillGrowUp bh = list[0] as DictSkillGrowUp;
                                    fuhuoHpPre = (int)(bh.hurtValue + int.Parse(battleSkillVo.level) * bh.hurtGrowUpValue);
                                }
                            }
                            if(battleSkillVo.dictSkil.id == "109" && heroInfo.rpId > 6)
                            {
                                isHaveKillReward = true;
                                ArrayList list = DictManager.findData<DictSkillGrowUp>(new string[] { "skillId" }, new object[] { "109" });
                                if (list != null && list.Count > 0)
                                {
                                    DictSkillGrowUp bh = list[0] as DictSkillGrowUp;
                                    isHaveKillReward = true;
                                    killRewardType = 1;
                                    killRewawrdValue = (int)(bh.hurtValue + int.Parse(battleSkillVo.level) * bh.hurtGrowUpValue);
                                }
                            }
                        }

                    }
                }
                else if(BattleHandler.battleType == 21)
                {
                    List<InstBloodPVPSkill> blbskill = BloodArenaHandler.Instance.bloodPVPSkill;
                    List<InstBloodPVPAttr> bloodPvpAttr = BloodArenaHandler.Instance.pvpList;
                    foreach (InstBloodPVPSkill skill in blbskill)
                    {
                        // When several attr rows share the pid, the last match wins, because the
                        // loop does not stop early.
                        InstBloodPVPAttr attr = null;
                        foreach (InstBloodPVPAttr attri in bloodPvpAttr)
                        {
                            if (attri.pid == skill.attrId)
                            {
                                attr = attri;
                            }
                        }
                        if (attr.heroId == heroInfo.id)
                        {
                            BattleSkillVo bvo = new BattleSkillVo();
                            bvo.skillId = skill.skillId;
                            bvo.level = skill.skillLevel;
                            if(bvo.dictSkil.id == "172")
                            {
                                isHaveFuHuo = true;
                                ArrayList list = DictManager.findData<DictSkillGrowUp>(new string[] { "skillId" }, new object[] { "172" });
                                if (list != null && list.Count > 0)
                                {
                                    DictSkillGrowUp bh = list[0] as DictSkillGrowUp;
                                    fuhuoHpPre = (int)(bh.hurtValue + int.Parse(skill.skillLevel) * bh.hurtGrowUpValue);
                                }
                            }
                            if(bvo.dictSkil.id == "109")
                            {
                                isHaveKillReward = true;
                                ArrayList list = DictManager.findData<DictSkillGrowUp>(new string[] { "skillId" }, new object[] { "109" });
                                if (list != null && list.Count > 0)
                                {
                                    DictSkillGrowUp bh = list[0] as DictSkillGrowUp;
                                    isHaveKillReward = true;
                                    killRewardType = 1;
                                    killRewawrdValue = (int)(bh.hurtValue + int.Parse(skill.skillLevel) * bh.hurtGrowUpValue);
                                }
                            }
                            if (bvo.dictSkil.skillTypeId == 1)
                            {
                                mySkill = bvo;
                            }
                            else
                            {
                                temp.Add(bvo);

                            }
                            
                        }
                    }
                }
                else if(BattleHandler.battleType == 43)
                {
                    int rpTemp = 1;
                    List<DictRp> dictRps = DictManager.GetObjcetListByClass<DictRp>();
                    foreach (DictRp rp in dictRps)
                    {
                        if (int.Parse(rp.id) <= heroInfo.rpId && rp.skillTypeId > rpTemp)
                        {
                            rpTemp = rp.skillTypeId;
                        }
                    }
                    // Skill level comes from the first DictSoulFightAttr row for the player's
                    // level.
                    int skillLevel = DictManager.FindData<DictSoulFightAttr>(new string[]{"playLevel"},new object[]{GlobalDataManager.player.level})[0].skillLevel;

                    List<DictHeroSkill> listHeroSkill = DictManager.FindData<DictHeroSkill>(new string[] { "heroId" }, new object[] { heroInfo.id });
                    foreach (DictHeroSkill skill in listHeroSkill)
                    {
                        if (skill.skillTypeId > rpTemp && skill.skillTypeId != 5)
                        {
                            continue;
                        }
                        BattleSkillVo battleSkillVo = new BattleSkillVo();
                        battleSkillVo.skillId = skill.skillId + string.Empty;
                        battleSkillVo.level = skillLevel + string.Empty;
                        if (battleSkillVo.dictSkil.skillTypeId == 1)
                        {
                            mySkill = battleSkillVo;
                        }
                        else
                        {
                            temp.Add(battleSkillVo);
                        }
                        if (battleSkillVo.dictSkil.skillTypeId == 5)
                        {
                            genSkill = battleSkillVo;
                        }
                        if(battleSkillVo.dictSkil.id == "172" && heroInfo.rpId > 6)
                        {
                            isHaveFuHuo = true;
                            ArrayList list = DictManager.findData<DictSkillGrowUp>(new string[] { "skillId" }, new object[] { "172" });
                            if (list != null && list.Count > 0)
                            {
                                DictSkillGrowUp bh = list[0] as DictSkillGrowUp;
                                fuhuoHpPre = (int)(bh.hurtValue + int.Parse(battleSkillVo.level) * bh.hurtGrowUpValue);
                            }
                        }
                        if(battleSkillVo.dictSkil.id == "109" && heroInfo.rpId > 6)
                        {
                            isHaveKillReward = true;
                            ArrayList list = DictManager.findData<DictSkillGrowUp>(new string[] { "skillId" }, new object[] { "109" });
                            if (list != null && list.Count > 0)
                            {
                                DictSkillGrowUp bh = list[0] as DictSkillGrowUp;
                                isHaveKillReward = true;
                                killRewardType = 1;
                                killRewawrdValue = (int)(bh.hurtValue + int.Parse(battleSkillVo.level) * bh.hurtGrowUpValue);
                            }
                        }
                    }

                }
                // Each release row adds genSkill for a type-5 skill, otherwise every temp entry
                // with that id, or genSkill if none matches. Example: rows [A type 2, G type 5, B
                // type 3 not owned] give [A, genSkill, genSkill].
                ArrayList orders = DictManager.findData<DictSkillRelease>(new string[] { "heroId" }, new object[] { heroInfo.id });
                // For the Team 0 and PvP paths genSkill has no id yet, so it takes the first
                // type-5 DictHeroSkill row for this hero.
                if(string.IsNullOrEmpty(genSkill.skillId))
                {
                    DictHeroSkill orderr = (DictHeroSkill)DictManager.findData<DictHeroSkill>(new string[] { "heroId", "skillTypeId" }, new object[] { heroInfo.id, 5 })[0];
                    genSkill.skillId = orderr.skillId + string.Empty;
                }
                foreach (DictSkillRelease order in orders)
                {
                    DictSkill skilldic = DictManager.getDataById<DictSkill>(order.skillId + string.Empty);
                    if (skilldic.skillTypeId == 5)
                    {
                        skillList.Add(genSkill);
                    }
                    else
                    {
                        bool isAdd = false;
                        foreach (BattleSkillVo t in temp)
                        {
                            if (t.skillId == order.skillId + string.Empty)
                            {
                                skillList.Add(t);
                                isAdd = true;
                            }
                        }
                        if (!isAdd)
                        {
                            skillList.Add(genSkill);
                        }
                    }
                }



            }
            else
            {
                skillList = new List<BattleSkillVo>();

                ArrayList temp = new ArrayList();
                BattleSkillVo generalSkill = null;
                ArrayList npcSkill = DictManager.findData<DictFightNpcSkill>(new string[] { "fightNpcId" }, new object[] { heroInfo.id });
                foreach (DictFightNpcSkill skill in npcSkill)
                {
                    BattleSkillVo battleSkillVo = new BattleSkillVo();
                    battleSkillVo.skillId = skill.skillId + string.Empty;
                    // Level = fightNpcSkillLevel - dValue. For example, 5 - 2 gives "3", while 5 -
                    // 6 gives "-1", and such a skill is replaced below by the type-5 skill.
                    battleSkillVo.level = heroInfo.fightNpcSkillLevel - skill.dValue + string.Empty ;

                    if (battleSkillVo.dictSkil.skillTypeId == 1)
                    {
                        mySkill = battleSkillVo;
                    }
                    else
                    {
                        temp.Add(battleSkillVo);
                    }
                    if (battleSkillVo.dictSkil.skillTypeId == 5)
                    {
                        generalSkill = battleSkillVo;
                        genSkill = generalSkill;

                    }
                    if(battleSkillVo.dictSkil.id == "172" && heroInfo.rpId > 6)
                    {
                        isHaveFuHuo = true;
                        ArrayList list = DictManager.findData<DictSkillGrowUp>(new string[] { "skillId" }, new object[] { "172" });
                        if (list != null && list.Count > 0)
                        {
                            DictSkillGrowUp bh = list[0] as DictSkillGrowUp;
                            fuhuoHpPre = (int)(bh.hurtValue + int.Parse(battleSkillVo.level) * bh.hurtGrowUpValue);
                        }
                    }
                    if(battleSkillVo.dictSkil.id == "109" && heroInfo.rpId > 6)
                    {
                        isHaveKillReward = true;
                        ArrayList list = DictManager.findData<DictSkillGrowUp>(new string[] { "skillId" }, new object[] { "109" });
                        if (list != null && list.Count > 0)
                        {
                            DictSkillGrowUp bh = list[0] as DictSkillGrowUp;
                            isHaveKillReward = true;
                            killRewardType = 1;
                            killRewawrdValue = (int)(bh.hurtValue + int.Parse(battleSkillVo.level) * bh.hurtGrowUpValue);
                        }
                    }
                }

                // Only temp entries matching a row are added, so the type-1 skill never enters
                // skillList, and a row that matches nothing adds nothing.
                ArrayList orders = DictManager.findData<DictSkillRelease>(new string[] { "fightNpcId" }, new object[] { heroInfo.id });
                foreach (DictSkillRelease order in orders)
                {
                    foreach (BattleSkillVo t in temp)
                    {
                        if (t.dictSkil.id == order.skillId + "")
                        {
                            if (int.Parse(t.level) <= 0)
                            {
                                skillList.Add(generalSkill);
                            }
                            else
                            {
                                skillList.Add(t);
                            }

                        }
                    }
                }
            }

        }

    }

    /// <summary>
    /// Chooses attackingSkill for this turn from skillList[skillOrder]; silence and a full gauge
    /// override that choice and leave the order unchanged.
    /// </summary>
    public void getSkill(bool isOrderPlus)
    {
        if (skillList == null)
        {
            Debug.Log("技能列表为空");
            return;
        }
        // Wraps an out-of-range index to 0. Example: with 3 skills, an order of 3 becomes 0.
        if (skillOrder >= skillList.Count ||  skillOrder <= 0)
        {
            skillOrder = 0;
        }
        attackingSkill = skillList[skillOrder];

        // Silence consumes one round and forces the first type-5 skill. Failing that, it builds a
        // level-1 type-5 skill from the first DictHero that shares heroInfo.image.
        if (silenceRound > 0)
        {
            silenceRound--;
            foreach (BattleSkillVo bvo in skillList)
            {
                if (bvo.dictSkil.skillTypeId == 5)
                {
                    attackingSkill = bvo;
                    return;
                }
            }
            List<DictHero> listDictHeros = DictManager.FindData<DictHero>(new string[] { "image" }, new object[] { heroInfo.image });
            if(listDictHeros.Count > 0)
            {
                List<DictHeroSkill> skills = DictManager.FindData<DictHeroSkill>(new string[] { "heroId", "skillTypeId" }, new object[] { listDictHeros[0].id, 5 });
                if (skills.Count > 0)
                {
                    BattleSkillVo skillVo = new BattleSkillVo();
                    skillVo.level = 1.ToString();
                    skillVo.skillId = skills[0].skillId.ToString();
                    attackingSkill = skillVo;
                    return;

                }
                else
                {
                    Debug.Log("heroId" + heroInfo.id + "未查询到普攻技能");
                }
            }
            else
            {
                Debug.Log("heroId" + heroInfo.id + "未查询到普攻技能");
            }
        }

        // Only Team 1 auto-casts mySkill, once power reaches 1000; playAttackOrSkill resets power
        // to 0 when it is cast.
        if (this.Team == 1 && mySkill != null && power >= 1000)
        {
            
            if (heroInfo.id == "4")
            {
                Debug.LogError("skill 4");
            }
            if (mySkill != null)
            {

                attackingSkill = mySkill;
            }
            return;
        }
        if (isOrderPlus)
        {
            skillOrder++;
        }

    }

    public void refashSkillOrder()
    {
        // Restarts the rotation from its first entry.
        skillOrder = 0;
    }

    public void playAttackOrSkill()
    {
        // A Team 1 type-1 cast empties the power gauge, refreshes the bars and, if it exists,
        // tells the "enemyKaer" object the caster's npcTypeId.
        if(Team == 1 && attackingSkill.dictSkil.skillTypeId == 1)
        {
            power = 0;
            upDateHpMp();
            GameObject markObject = GameObject.Find("enemyKaer");
            if(markObject != null)
            {
                markObject.GetComponent<BattleKaerHander>().setKare(HeroInfo.npcTypeId);
            }
        }
		// Maps skill type to animation: type 5 plays Attack, and types 1 to 4 play Skill1 to
		// Skill4. Any other type requests no animation.
		if (attackingSkill.dictSkil.skillTypeId == 5)
        {
            play("Attack");
        }
        else if (attackingSkill.dictSkil.skillTypeId == 1)
        {
            play("Skill1");
        }
        else if (attackingSkill.dictSkil.skillTypeId == 2)
        {
            play("Skill2");
        }
        else if (attackingSkill.dictSkil.skillTypeId == 3)
        {
            play("Skill3");
        }
        else if (attackingSkill.dictSkil.skillTypeId == 4)
        {
            play("Skill4");
        }
    }

    #endregion

    IEnumerator grow(int type)
    {
        // 20 steps of 0.03 s, 0.6 s in total. Type 1 grows the scale from 1.02 to 1.40; any other
        // type shrinks it from 1.48 to 1.10.
        for (int i = 1; i <= 20; i++)
        {
            yield return new WaitForSeconds(0.03f);
            if (type == 1)
            {
                this.gameObject.transform.localScale = new Vector3(1 + 0.02f * i, 1 + 0.02f * i, 1 + 0.02f * i);
            }
            else
            {
                this.gameObject.transform.localScale = new Vector3(1.5f - 0.02f * i, 1.5f - 0.02f * i, 1.5f - 0.02f * i);
            }

        }
    }

    /// <summary>
    /// 显示技能名称
    /// </summary>
    public void addSkillName()
    {
        // The name label sits 1 unit above the hero, or 1.5 when a bar exists, bounces in over 0.5
        // s, and is destroyed at 0.5 s.
        GameObject skillName = (GameObject)NGUITools.AddChild(GameObject.Find("BattleUI"), ResManager.getRes("battle/battleSkillName"));
        skillName.name = HeroInfo.id + "_skill_" + attackingSkill.skillId;
        skillName.GetComponent<UILabel>().text = attackingSkill.dictSkil.skillName;

        if (skillName != null)
        {
            float heightMove = 1;
            if (this.hpBar != null)
            {
                heightMove = 1.5f;
            }
            Vector3 screenpos = battle.battleCamera.WorldToScreenPoint(new Vector3(transform.position.x, transform.position.y + heightMove, transform.position.z));
            Vector3 uiposition = battle.battleUICamera.ScreenToWorldPoint(screenpos);
            uiposition.z = 0f;
            skillName.transform.position = uiposition;
        }
        iTween.ScaleFrom(skillName, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
        Destroy(skillName, 0.5f);
    }



    #region showEff

    /// <summary>
    /// both positionType 1 and 2
    /// </summary>
    private void showSkillEff_2()
    {
        // When hitEffPlayType is 2, one copy of the "_eff_2" prefab is parented to each target.
        // Otherwise a single copy goes under "battle/ps" at the point PositionHandler computes for
        // the skill. These copies last 5 s.
        UnityEngine.Object skillEff_2 = (UnityEngine.Object)ResManager.getRes("battle/skill/" + this.attackingSkill.dictSkil.id + "_eff_2");
		bool isEveryHero = attackingSkill.dictSkil.hitEffPlayType == 2;
        if (skillEff_2 != null)
        {
			if(isEveryHero){
            	if (NowTargetList != null)
                {
					foreach (BattleHeroHandler hero in this.NowTargetList)
					{

						GameObject tempObj = (GameObject)UnityEngine.Object.Instantiate(skillEff_2);
						tempObj.transform.localRotation = this.transform.localRotation;
						tempObj.transform.parent = hero.transform;
						tempObj.transform.localPosition = Vector3.zero;

						Destroy(tempObj, 5);
					}
               }
			}else
            {
				Vector3 position = new Vector3 ();

				GameObject tempObj = (GameObject)UnityEngine.Object.Instantiate(skillEff_2);
				tempObj.transform.localRotation = this.transform.localRotation;
				tempObj.transform.parent = GameObject.Find ("battle/ps").transform;
				position = PositionHandler.getAttackMoveToPosition(Team, attackingSkill.dictSkil.playPosition, NowTargetList, attackingSkill.dictSkil.scopeId, false, BattleLogic.sceneId,Postion);
				tempObj.transform.localPosition = position;
				Destroy(tempObj, 5);
            }
            
        }
        // The shared hit effect follows the same split: one copy per target for per-target skills,
        // or one at the computed point for type-5 skills. Other skills get none. These copies last
        // 3 s.
        UnityEngine.Object beijiSkill = ResManager.getRes("battle/Efc_Tongyong_beiji");
		if(isEveryHero){
			if (NowTargetList != null)
			{
				foreach (BattleHeroHandler hero in this.NowTargetList)
				{
					GameObject tempObj = (GameObject)UnityEngine.Object.Instantiate(beijiSkill);
					tempObj.transform.localRotation = this.transform.localRotation;
					tempObj.transform.parent = GameObject.Find("battle/ps").transform;
					tempObj.transform.localPosition = hero.transform.localPosition;
					Destroy(tempObj, 3);
				}
			}
		}
		else if(attackingSkill.dictSkil.skillTypeId == 5){
			Vector3 position = new Vector3 ();
			GameObject tempObj = (GameObject)UnityEngine.Object.Instantiate(beijiSkill);
			tempObj.transform.localRotation = this.transform.localRotation;
			tempObj.transform.parent = GameObject.Find("battle/ps").transform;
			position = PositionHandler.getAttackMoveToPosition(Team, attackingSkill.dictSkil.playPosition, NowTargetList, attackingSkill.dictSkil.scopeId, false, BattleLogic.sceneId, Postion);
			tempObj.transform.localPosition = position;
			Destroy(tempObj, 3);
		}
		
        
    }

	private void showSkillEff_3(){
		// Loads the "_eff_3" prefab straight from Resources and places one copy at each target's
		// world position for 3 s.
		UnityEngine.Object skillEff_3 = Resources.Load("battle/skill/" + this.attackingSkill.dictSkil.id + "_eff_3");
		if(skillEff_3 != null){
			foreach (BattleHeroHandler hero in this.NowTargetList)
			{
				GameObject tempObj = (GameObject)UnityEngine.Object.Instantiate(skillEff_3);
				tempObj.transform.position = hero.transform.position;
				Destroy(tempObj, 3);
			}
		}
	}

	public void addUIbuffText(string name)
	{
		// Queued here and shown from Update through showBuffText.
		buffStack.Push(name);
    }

	IEnumerator showBuffText(string name)
	{
		// After 0.2 s, shows the buff texture 1.2 units above the hero with a 0.5 s bounce, and
		// destroys it at 0.6 s.
		yield return new WaitForSeconds(0.2f);
		GameObject buffText = (GameObject)NGUITools.AddChild(GameObject.Find("BattleUI"),ResManager.getRes("battle/buffText"));
		UITexture texture = buffText.GetComponentInChildren<UITexture>();
		texture.MakePixelPerfect();
		
		if(texture != null)
		{
			texture.mainTexture = ResManager.getRes("battle/buff/" + name) as Texture2D;
		}
		Vector3 screenpos = battle.battleCamera.WorldToScreenPoint(new Vector3(transform.position.x, transform.position.y + 1.2f, transform.position.z));
		screenpos.z = 0;
		Vector3 uiposition = battle.battleUICamera.ScreenToWorldPoint(screenpos);
		buffText.transform.position = uiposition;
		iTween.ScaleFrom(buffText, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		Destroy(buffText, 0.6f);
    }

	#endregion

	#region  kill reward

	public void showKillRewardCall(BattleHeroHandler target){
		// Wrapper so that callers without a coroutine context can start showKillReward on this
		// hero.
		StartCoroutine(showKillReward(target));
    }

	public IEnumerator showKillReward(BattleHeroHandler target){

		// The target is marked first. The effect then appears on the target and, after 0.5 s,
		// flies to this hero over 0.2 s; moveComplete then grants the power.
		target.isGiveKillReward = false;
		GameObject res =NGUITools.AddChild(target.gameObject, ResManager.getRes("battle/eff/Efc_zhanchang_nengliang"));
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(res,iTween.Hash("position",transform.position,"easetype",iTween.EaseType.linear,"oncomplete","moveComplete",
		                             "oncompletetarget",this.gameObject,"oncompleteparams",res,"time", 0.2f));
		

    }

	void moveComplete(GameObject res){
		// Removes the flying effect and adds the kill power through showAddPower.
		GameObject.Destroy(res);
		showAddPower();
    }

	#endregion
}
