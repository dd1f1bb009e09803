/*
 * Tracks a queue of three typed slots for one side of a battle (player or enemy), and fires the
 * matching skill once the slots are full and the cooldown has run out. setKare pushes a type into
 * the slots and keeps per-type counts, and on the player side it refreshes the HUD icons and the
 * head texture. kareSkill runs the skill: it resets the slots, swaps the battle cameras for a
 * skill camera prefab, and after KaerDemo's timings kareSkillFinish applies each grow-up row
 * through KaerSkillLogic. kaerTime ticks the cooldown. readKaerProp and the static
 * GetKaerSkillDescript turn level, equipment and element data into stat values, read from
 * BattleConst for the enemy and DataLogic for the player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Y4;

public class BattleKaerHander : MonoBehaviour {
    /// <summary>
    /// HUD slot widgets, found only on the player side; the enemy instance leaves these null and
    /// skips every UI branch.
    /// </summary>
    private GameObject kare1;
    private GameObject kare2;
    private GameObject kare3;
    /// <summary>
    /// Slot ids, oldest first; 0 is empty, and 1, 2 and 3 are counted in bingNum, leiNum and
    /// huoNum.
    /// </summary>
    public int kare1Id = 0;
    public int kare2Id = 0;
    public int kare3Id = 0;
    public int bingNum = 0;
    public int leiNum = 0;
    public int huoNum = 0;
    /// <summary>
    /// Set by kareSkill from the first skill row that matches the three counts, or from TestStarter
    /// in a test battle.
    /// </summary>
    public int kaerSkillId;
    private GameObject kaerHead;
    private GameObject kaerItem;
    private GameObject kareCamera;
    /// <summary>
    /// Effect shown on the head while all three slots are filled and the cooldown is over; null
    /// means it is not shown, which stops it being spawned twice.
    /// </summary>
    private GameObject Efc_UI_kaer_qiman = null;

    /// <summary>
    /// Remaining cooldown, set to BattleConst.kaerSilllCd when a skill fires and lowered by one on
    /// each kaerTime call while above 0.
    /// </summary>
    public int kaerSkillCd;

    private GameObject kaerCdObj;
    private UISprite kaerCdsp;
    private KaerDemo kaerDemo;
    private UILabel kaerCdLabel;
    private BattleHandler battle;

    public bool isEnemy = false;
    /// <summary>
    /// Team passed to PositionHandler, 0 by default; kareSkillFinish sets it to 1 for the enemy
    /// side.
    /// </summary>
    private int attackTeam = 0;

    /// <summary>
    /// Stats keyed by prop id, rebuilt by readKaerProp and filled through addToDictionary.
    /// </summary>
    public Dictionary<string, BattleKaerProp> kaerProp;

    public bool kaerItemVisible = false;

	// Use this for initialization
	void Start () {
        // The HUD objects are looked up by name in the scene, so their names must match or Find
        // returns null.
        battle = GameObject.Find("battle").GetComponent<BattleHandler>();
        if (!isEnemy) {
            kare1 = GameObject.Find("kare1").gameObject;
            kare2 = GameObject.Find("kare2").gameObject;
            kare3 = GameObject.Find("kare3").gameObject;
            kaerHead = GameObject.Find("kaerHead").gameObject;
            kaerItem = GameObject.Find("kareItem").gameObject;
            kaerCdObj = GameObject.Find("cdBg").gameObject;
            kaerCdsp = kaerCdObj.GetComponent<UISprite>();
            kaerCdLabel = kaerCdObj.GetComponentInChildren<UILabel>();
            // In the early teaching stages, before the player has finished checkpoint 2, the slot
            // item is hidden outright.
            if(BattleHandler.battleType == (int)BattleEnum.BATTLE_TEACH && battle.pointID <= 2 && int.Parse(GlobalDataManager.player.lastFinishCheckPointId) < 2) {
                kaerItem.SetActive(false);
            }
            if (BattleHandler.battleType == (int)BattleEnum.BATTLE_TEACH_SERIES) {
                showKaerItem(false);
            }
            // Every slot starts on the empty sprite, id 0.
            kare1.GetComponent<UISprite>().spriteName = "kareType0";
            kare2.GetComponent<UISprite>().spriteName = "kareType0";
            kare3.GetComponent<UISprite>().spriteName = "kareType0";
        }
        kaerSkillCd = 0;
	}

    /// <summary>
    /// 获取属性点
    /// </summary>
    public void readKaerProp() {        
        // A new dictionary on each call drops earlier totals, so repeated calls never add stats
        // twice; addToDictionary needs this dictionary to exist first.
        kaerProp = new Dictionary<string, BattleKaerProp>();
        if (isEnemy) {
            if (BattleConst.instKaer != null) {
                readBaseAndKaerData(BattleConst.instKaer);
            }
            if (BattleConst.kaerEqipList != null && BattleConst.kaerEqipList.Count > 0) {
                readKaerEquipAddProp(BattleConst.kaerEqipList);
            }
        } else {
            if (DataLogic.instKaer != null) {
                readBaseAndKaerData(DataLogic.instKaer);
            }
            if (DataLogic.kaerEqipList != null && DataLogic.kaerEqipList.Count > 0) {
                readKaerEquipAddProp(DataLogic.kaerEqipList);
            }
        }
    }

    /// <summary>
    /// Sets the side's use flag only in series battles, under auto fight, or for the enemy, and
    /// only when loading has reached state 2, all three slots are filled and the cooldown is 0 or
    /// less. kareSkill clears both flags.
    /// </summary>
    public void kaerAutoFight() {
        if ((BattleHandler.battleType == (int)BattleEnum.BATTLE_SERIES || GlobalDataManager.isAutoFight) || isEnemy) {
            if (BattleHandler.loadFinish == 2 && kare1Id > 0 && kare2Id > 0 && kare3Id > 0 && kaerSkillCd <= 0) {
                if (isEnemy) {
                    BattleLogic.isEnemyUseKareSkill = true;
                } else {
                    BattleLogic.isUseKareSkill = true;
                }
                
            }
        }
    }

    /// <summary>
    /// Works as a three-slot shift queue: when the counts already total 3, the oldest slot's type
    /// is uncounted before the shift drops it. For example, with slots 1,2,3 and counts 1,1,1,
    /// setKare(1) lowers bingNum to 0, shifts to 2,3,1, then raises bingNum back to 1. A type
    /// outside 1 to 3, such as 0, takes a slot but adds to no count.
    /// </summary>
    public void setKare(int type) {
        if ((bingNum + leiNum + huoNum) >= 3) {
            if (kare1Id == 1) {
                bingNum--;
            } else if(kare1Id == 2) {
                leiNum--;
            }else if(kare1Id == 3) {
                huoNum--;
            }
        }
        kare1Id = kare2Id;
        kare2Id = kare3Id;
        kare3Id = type;
        if (type == 1) {
            bingNum++;
        } else if(type == 2) {
            leiNum++;
        } else if(type == 3) {
            huoNum++;
        }
        if (!isEnemy) {
            setTypeChange();
        }
    }

    /// <summary>
    /// Spawns the type effect at pos under the battle object and moves it linearly over 3 seconds
    /// toward the head icon, mapped into battle-camera space by change; iTween then calls moveEnd
    /// with the effect as its parameter.
    /// </summary>
    public void showTypeEff(int type, Vector3 pos) {
        GameObject eff = NGUITools.AddChild(battle.gameObject, ResManager.getRes("battle/eff/Efc_UI_kaer_zhandou_" + type));
        eff.transform.localPosition = pos;

        Vector3 targetPos = change(kaerHead.gameObject, eff);
        iTween.MoveTo(eff, iTween.Hash("position", targetPos, "time", 3f, "oncomplete", "moveEnd", "oncompletetarget", gameObject, "easetype", iTween.EaseType.linear, "oncompleteparams", eff));
    }

    /// <summary>
    /// 坐标转换
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="targetObject"></param>
    /// <returns></returns>
    private Vector3 change(GameObject obj, GameObject targetObject) {
        // Projects obj from the UI camera to screen space, then back into the world through the
        // battle camera at depth 1, and flattens y to 0. It returns Vector3.zero when either
        // camera is missing.
        Camera targetCamera = GameObject.Find("battleCamera").GetComponent<Camera>();
        Camera camera = GlobalDataManager.gameUI;

        if (targetCamera == null || camera == null) {
            return Vector3.zero;
        }

        Vector3 v = camera.WorldToScreenPoint(obj.transform.position);
        v.z = 1f;
        v = targetCamera.ScreenToWorldPoint(v);
        v.y = 0;
        return new Vector3(v.x, v.y, v.z);
    }

    public void moveEnd(GameObject eff) {
        Destroy(eff, 0.1f);
    }

    private void setTypeChange() {
        // Once all three are filled, the skill row whose bing, lei and huo counts match exactly
        // picks the head texture; the first matching row wins.
        if (kare1Id != 0 && kare2Id != 0 && kare3Id != 0) {  //3个之不能再添加
            if (Efc_UI_kaer_qiman == null && kaerSkillCd <= 0) {
                Efc_UI_kaer_qiman = NGUITools.AddChild(kaerHead.gameObject, ResManager.getRes("battle/eff/Efc_UI_kaer_qiman"));
            }
            ArrayList kaerSkillList = DictManager.findData<DictKaerSkill>(new string[] { "bingNum", "leiNum", "huoNum" }, new object[] { bingNum, leiNum, huoNum });
            if (kaerSkillList != null && kaerSkillList.Count > 0) {
                DictKaerSkill dictkaerSkill = kaerSkillList[0] as DictKaerSkill;
                kaerHead.GetComponent<UITexture>().mainTexture = ResManager.getRes(UrlManager.KaerSkill + dictkaerSkill.id) as Texture;
            }

        } else {
            kaerHead.GetComponent<UITexture>().mainTexture = ResManager.getRes(UrlManager.BattlePhoto + "kaernu") as Texture;
        }

        // Sprite names follow the slot ids, so kareType0 is the empty look.
        kare1.GetComponent<UISprite>().spriteName = "kareType" + kare1Id;
        kare2.GetComponent<UISprite>().spriteName = "kareType" + kare2Id;
        kare3.GetComponent<UISprite>().spriteName = "kareType" + kare3Id;
        // Teaching guide for checkpoint 3, while the player's last finished checkpoint is "2": the
        // battle is paused until GuideResult runs.
        if (kare1Id != 0 && kare2Id != 0 && kare3Id != 0 && !BattleLogic.isOver && GlobalDataManager.player.lastFinishCheckPointId == "2" 
                                                && (BattleHandler.choosePointId == 3 && BattleHandler.battleType  == (int)BattleEnum.BATTLE_TEACH)) {
            BattleLogic.isPause = true;
            GuideHandler.guideEndHandler += GuideResult;
            GuideHandler.showGuide(new string[] { "guideTalkPanel/talkBg,0", "guideTalkPanel/talkBg,0", "BattleUI/bottom/kareItem,0" },
                new string[] { CharConfig.Instance.useKaerSkill1, CharConfig.Instance.useKaerSkill, "" }, new ArrayList(){null, null, null}, (int)GuideType.GUIDE_KAER);
        }
    }

    /// <summary>
    /// Unsubscribes itself first so the handler fires once per guide, then unpauses the battle.
    /// </summary>
    private void GuideResult() {
        GuideHandler.guideEndHandler -= GuideResult;
        if (BattleLogic.isPause) {
            BattleLogic.isPause = false;
        }
    }

    /// <summary>
    /// 释放卡尔技能
    /// </summary>
    public void kareSkill() {
        // The cooldown is set before the skill lookup, so it starts even when no skill row matches
        // the counts.
        Common.netRequest("160", null, false, "8");
        kaerSkillCd = BattleConst.kaerSilllCd;
        ArrayList dictkaerSkillList = DictManager.findData<DictKaerSkill>(new string[] { "bingNum", "leiNum", "huoNum" }, new object[] { bingNum, leiNum, huoNum });
        if ((dictkaerSkillList != null && dictkaerSkillList.Count > 0)||BattleHandler.isTestBattle) {
            if(BattleHandler.isTestBattle){
                kaerSkillId = GameObject.Find("battle").GetComponent<TestStarter>().kaerSkillID;
            }else{
                DictKaerSkill dictkaerSkill = dictkaerSkillList[0] as DictKaerSkill;
                kaerSkillId = int.Parse(dictkaerSkill.id);
            }
            // Clearing the counts before setKare(0) means no decrement happens; the call only
            // shifts zeros in and, for the player, refreshes the HUD to its empty state.
            kare1Id = 0;
            kare2Id = 0;
            kare3Id = 0;
            bingNum = 0;
            leiNum = 0;
            huoNum = 0;
            Destroy(Efc_UI_kaer_qiman);
            Efc_UI_kaer_qiman = null;
            setKare(0);
            BattleLogic.isUseKareSkill = false;
            BattleLogic.isEnemyUseKareSkill = false;
            // Stays true until kareSkillFinish has applied every grow-up row.
            BattleLogic.isPlayingKareSkill = true;

            Camera c = battle.battleCamera;
            c.enabled = false;
            // Both battle cameras are off while the skill camera prefab plays; showSkillEff_1's
            // caller turns them back on.
            battle.battleUICamera.enabled = false;

            // Skills 1, 4 and 7 share the prefab with suffix 11; every other id uses its own.
            if(kaerSkillId == 1 || kaerSkillId == 4 || kaerSkillId == 7) {
                kareCamera = NGUITools.AddChild(battle.gameObject, ResManager.getRes("battle/KaerSkill" + 11));
            } else {
                kareCamera = NGUITools.AddChild(battle.gameObject, ResManager.getRes("battle/KaerSkill" + kaerSkillId));
            }
                   //音效
        SoundManager.play("KaerSkill/KS_" + kaerSkillId+"A",(int)BattleSoundEnum.KAER_SKILL);
            // Placed at 1000,1000,1000, away from the battle objects, so the skill camera prefab
            // plays on its own.
            kareCamera.transform.position = new Vector3(1000, 1000, 1000);
            kaerDemo = kareCamera.GetComponentInChildren<KaerDemo>();
            kaerDemo.playSkill();
            // Hands off to the KaerDemo timings: showKareSkill waits totalTime, and
            // kareSkillFinish then waits showHpTime before damage.
            StartCoroutine(showKareSkill());
        }
    }

    public IEnumerator kareSkillFinish() {
        if (isEnemy) {
            attackTeam = 1;
        }
        DictKaerSkill dictKaerSkill = DictManager.getDataById<DictKaerSkill>("" + kaerSkillId);
        // The first target list comes from the skill's own scope and target type, with the first
        // hero item passed as the reference.
        List<BattleHeroHandler> targetList = PositionHandler.getAttackTarget(attackTeam, dictKaerSkill.scopeId, battle.getTarget(attackTeam, dictKaerSkill.skillTargetId), battle.heroItems[0]);

        //按抠的技能特效
        battle.battleCamera.enabled = true;
        battle.battleUICamera.enabled = true;

        showSkillEff_1(targetList);
                        

        yield return new WaitForSeconds(kaerDemo.showHpTime);
        ArrayList growUpList = DictManager.findData<DictKaerSkillGrowUp>(new string[] { "kaerSkillId" }, new object[] { dictKaerSkill.id });

        foreach (DictKaerSkillGrowUp grop in growUpList) {
            // For whole-team, team-center and no-position-one scopes the target list is left
            // unchanged for this row, so it keeps whatever the row before it used; other scopes
            // build a new list from the row's own scope and target ids.
            if (grop.skillScopeId == (int)BattleHitAreaEnum.ALL_TEAM || grop.skillScopeId == (int)BattleHitAreaEnum.ALL_TEAM_CENTER || grop.skillScopeId == (int)BattleHitAreaEnum.NO_POSITION_ONE) {

            } else {
                targetList = PositionHandler.getAttackTarget(attackTeam, grop.skillScopeId, battle.getTarget(attackTeam, grop.skillTargetId), null);
            }
            
            showSkillEff_2(targetList);
            KaerSkillLogic.attack(dictKaerSkill, targetList, grop, isEnemy);
        }
        // The end-of-battle check comes after every row has been applied, then the playing flag is
        // cleared.
        battle.checkIsOver();
        BattleLogic.isPlayingKareSkill = false;
    }

    /// <summary>
    /// Destroys the skill camera prefab whether or not the effect resource exists; the effect, when
    /// there is one, is placed at the center of the targets and lives for 3 seconds.
    /// </summary>
    private void showSkillEff_1(List<BattleHeroHandler> targetList) {
        DictKaerSkill dictKaerSkill = DictManager.getDataById<DictKaerSkill>("" + kaerSkillId);
        Object eff = ResManager.getRes("battle/kaer/GC_effect_kaer_" + kaerSkillId);
        Object.Destroy(kareCamera);
        kareCamera = null;
        if (eff != null) {
            //音效
            SoundManager.play("KaerSkill/KS_" + kaerSkillId+"B",(int)BattleSoundEnum.KAER_SKILL);
            GameObject effectObject = Object.Instantiate(eff) as GameObject;
            if (BattleHandler.battleType == (int)BattleEnum.BATTLE_DEMO) { //演示用
                effectObject.transform.localRotation = GameObject.Find("battleCamera").GetComponent<Transform>().localRotation;
            }
            effectObject.transform.parent = GameObject.Find("battle/ps").transform;
            effectObject.transform.localPosition = PositionHandler.getAttackMoveToPosition(attackTeam, (int)BattlePositionConstType.IS_CENTER_POSITION, targetList, dictKaerSkill.scopeId, false, BattleHandler.chooseSceneId, 0);
            if (isEnemy) {
                // The enemy's effect gets the inverse rotation so it faces the other way.
                effectObject.transform.rotation = Quaternion.Inverse(effectObject.transform.rotation);
            }
            // Skill 10 (outside demo battles) and skill 5 are shifted along x, by 5 and 1.5 units,
            // with the sign flipped between enemy and player.
            if (kaerSkillId == 10 && BattleHandler.battleType != (int)BattleEnum.BATTLE_DEMO) {
                if (isEnemy) {
                    effectObject.transform.localPosition = new Vector3(effectObject.transform.localPosition.x + 5, effectObject.transform.localPosition.y, effectObject.transform.localPosition.z);
                } else {
                    effectObject.transform.localPosition = new Vector3(effectObject.transform.localPosition.x - 5, effectObject.transform.localPosition.y, effectObject.transform.localPosition.z);
                }
            }

            if (kaerSkillId == 5) {
                if (isEnemy) {
                    effectObject.transform.localPosition = new Vector3(effectObject.transform.localPosition.x + 1.5f, effectObject.transform.localPosition.y, effectObject.transform.localPosition.z);
                } else {
                    effectObject.transform.localPosition = new Vector3(effectObject.transform.localPosition.x - 1.5f, effectObject.transform.localPosition.y, effectObject.transform.localPosition.z);
                }
            }

            Object.Destroy(effectObject, 3f);

        }
    }

    private void showSkillEff_2(List<BattleHeroHandler> targetList) {
        DictKaerSkill dictKaerSkill = DictManager.getDataById<DictKaerSkill>("" + kaerSkillId);

        Object eff2 = ResManager.getRes("battle/kaer/GC_effect_kaer_" + kaerSkillId + "_2");

        Object eff3 = ResManager.getRes("battle/Efc_Tongyong_beiji");

        // With the All play type, one copy of the hit effect is attached to each target for 2
        // seconds; otherwise a single copy goes to the boss position of the team for 5 seconds.
        bool isManyPepole = dictKaerSkill.hitEffPlayType == (int)BattleHitEffType.All;

        if (isManyPepole) {
            if (eff2 != null) {
                foreach (BattleHeroHandler bhh in targetList) {
                    GameObject drop1 = Object.Instantiate(eff2) as GameObject;
                    drop1.transform.localRotation = this.transform.localRotation;
                    drop1.transform.parent = bhh.gameObject.transform;
                    drop1.transform.localPosition = Vector3.zero;
                    Object.Destroy(drop1, 2f);
                    if (bhh.hitHp < 0) {   //防止加血时播放动作
                        //背景
                        GameObject bei = Object.Instantiate(eff3) as GameObject;
                        bei.transform.localRotation = this.transform.localRotation;
                        bei.transform.parent = GameObject.Find("battle/ps").transform;
                        bei.transform.localPosition = bhh.transform.localPosition;
                        Object.Destroy(bei, 3f);
                    }
                }
            }
        } else {
            if (eff2 != null) {
                Vector3 pos = Vector3.zero;
                GameObject drop1 = Object.Instantiate(eff2) as GameObject;
                drop1.transform.localRotation = this.transform.localRotation;
                drop1.transform.parent = GameObject.Find("battle/ps").transform;
                // Team is 1 for the enemy and 0 for the player, the same values as attackTeam.
                int team = 0;
                if (isEnemy) {
                    team = 1;
                }
                pos = PositionHandler.getAttackMoveToPosition(team, (int)BattlePositionConstType.IS_BOSS_POSITION, targetList, dictKaerSkill.scopeId, false, BattleLogic.sceneId, 0);
                drop1.transform.localPosition = pos;
                Object.Destroy(drop1, 5f);
            }
        }
    }

    /// <summary>
    /// 技能停止
    /// </summary>
    /// <returns></returns>
    public IEnumerator showKareSkill() {
        //技能特效结束
        yield return new WaitForSeconds(kaerDemo.totalTime);

        //伤害
        StartCoroutine(kareSkillFinish());
    }

    /// <summary>
    /// 卡尔时间
    /// </summary>
    public void kaerTime() {
        // Called once per tick: while the cooldown is above 0 it lowers it and greys the head;
        // after that it restores the white head, hides the label and, if the slots are full,
        // spawns the full effect that kareSkill destroyed.
        if (kaerSkillCd > 0) {
            setKaerCdTime();
            if (!isEnemy) {
                kaerHead.GetComponent<UITexture>().color = Color.gray;
            }
        } else {
            if (!isEnemy) {
                if (Efc_UI_kaer_qiman == null && kare1Id > 0 && kare2Id > 0 && kare3Id > 0) {
                    Efc_UI_kaer_qiman = NGUITools.AddChild(kaerHead.gameObject, ResManager.getRes("battle/eff/Efc_UI_kaer_qiman"));
                }
                if (kaerCdLabel != null) {
                    kaerCdLabel.enabled = false;
                }
                if (kaerHead != null) {
                    kaerHead.GetComponent<UITexture>().color = Color.white;
                }
            }
        }
    }

    public void setKaerCdTime() {
        // The decrement comes first, so the shown number and fill are what is left: with a
        // cooldown of 5, the first call shows 4 and fillAmount 0.8.
        kaerSkillCd--;
        if (!isEnemy) {
            if (kaerCdLabel != null) {
                kaerCdLabel.enabled = true;
                // The number is wrapped in NGUI color tags.
                kaerCdLabel.text = "[FFDE00]"+kaerSkillCd+"[-]";
            }

            if (kaerCdsp != null) {
                kaerCdsp.fillAmount = (float)kaerSkillCd / (float)BattleConst.kaerSilllCd;
            }
        }
    }

    public void showKaerItem(bool isShowKaerItem) {
        kaerItem.SetActive(isShowKaerItem);
        kaerItemVisible = isShowKaerItem;
    }

    /// <summary>
    /// Adds level props whose description matches the fixed label as percentage values and the rest
    /// as flat values, all on the FRONT_LINE_FIRST line.
    /// </summary>
    public void readBaseAndKaerData(InstKaer instKaer) {
        ArrayList kaerPropList = DictManager.findData<DictKaerProp>(new string[] { "level" }, new object[] { instKaer.nowLevel });
        foreach (DictKaerProp prop in kaerPropList) {
            if (prop.description.Equals("百分比")) {  //按百分比
                addToDictionary("" + prop.propId, prop.fightValue, true, (int)BattlePositionLineType.FRONT_LINE_FIRST);
            } else {
                addToDictionary("" + prop.propId, prop.fightValue, false, (int)BattlePositionLineType.FRONT_LINE_FIRST);
            }
        }

    }

    /// <summary>
    /// For each item, base props come from its type and rpId, and growth props from its type and
    /// level. The scope of the first base row sets the line for every prop of that item.
    /// </summary>
    public void readKaerEquipAddProp(List<InstKaerEquip> kaerEqipList) {
        DictKaerEquip dictEquip;
        foreach (InstKaerEquip kaerEquip in kaerEqipList) {
            dictEquip = DictManager.getDataById<DictKaerEquip>(kaerEquip.equipId);

            ArrayList baseEquipPropList = DictManager.findData<DictKaerEquipBaseProp>(new string[] { "equipTypeId", "rpId" }, new object[] { dictEquip.equipTypeId, kaerEquip.rpId });
            DictSkillScope dictSkillScope = DictManager.getDataById<DictSkillScope>("" + (baseEquipPropList[0] as DictKaerEquipBaseProp).scopeId);
            foreach (DictKaerEquipBaseProp prop in baseEquipPropList) {
                addToDictionary("" + prop.propId, prop.fightValue, false, int.Parse(dictSkillScope.id));
            }
            ArrayList growEquipPropList = DictManager.findData<DictKaerEquipProp>(new string[] { "equipTypeId", "level" }, new object[] { dictEquip.equipTypeId, kaerEquip.level });
            foreach (DictKaerEquipProp prop in growEquipPropList) {
                addToDictionary("" + prop.propId, prop.fightValue, false, int.Parse(dictSkillScope.id));
            }
        }
    }

    /// <summary>
    /// Returns the hurt value for one grow-up row. If a level prop with id 51 is found (the last
    /// match wins), hurtValue is scaled by 1 plus that prop's fightValue divided by 100; otherwise,
    /// or with no kaer data, it is used as is.
    /// </summary>
    public static float GetKaerSkillDescript(DictKaerSkillGrowUp growUp, bool isEnemy) {
        List<InstKaerElement> kaerElementList = null;
        InstKaer instKaer = null;
        if (isEnemy) {
            kaerElementList = BattleConst.kaerElementList;
            instKaer = BattleConst.instKaer;
        } else {
            kaerElementList = DataLogic.kaerElementList;
            instKaer = DataLogic.instKaer;
        }

        float baseValue = 0;
        DictKaerProp growHurt = null;
        if (instKaer != null) {
            ArrayList kaerPropList = DictManager.findData<DictKaerProp>(new string[] { "level" }, new object[] { instKaer.nowLevel });
            foreach (DictKaerProp prop in kaerPropList) {
                if (prop.propId == 51) {
                    growHurt = prop;
                }
            }
            if (growHurt != null) {
                if (growUp.hurtValue != 0) {
                    baseValue += growUp.hurtValue * (1f + growHurt.fightValue / 100);
                }
            } else {
                if (growUp.hurtValue != 0) {
                    baseValue += growUp.hurtValue;
                }
            }
        } else {
            baseValue += growUp.hurtValue;

        }
        if (kaerElementList != null && kaerElementList.Count > 0) {
            foreach (InstKaerElement ke in kaerElementList) {
                // The level factor uses integer division in (level + 7) / 8: levels 1 to 8 give 1,
                // so factor 1; level 9 gives 2, so 1²/2+1 = 1.5; level 17 gives 3, so 2²/2+1 = 3.
                // Each element adds hurtGrowUpValue × bingAddPre × level × factor.
                baseValue += growUp.hurtGrowUpValue * (float)growUp.bingAddPre * int.Parse(ke.level) * (Mathf.Pow(Mathf.Floor((float)((int.Parse(ke.level) + 7) / 8)) - 1, 2) / 2 + 1);
            }
        }

        return baseValue;
    }

    /// <summary>
    /// Merges by prop id: percentage values add into prePorpValue and flat values into propValue.
    /// The line is set only when the entry is created, so a later add with another line keeps the
    /// first one.
    /// </summary>
    public void addToDictionary(string propId, float propValue, bool isPre, int line) {
        if (kaerProp.ContainsKey(propId)) {
            if (isPre) {
                kaerProp[propId].prePorpValue += propValue;
            } else {
                kaerProp[propId].propValue += propValue;
            }
        } else {
            BattleKaerProp temp = new BattleKaerProp();
            temp.propId = propId;
            if (isPre) {
                temp.prePorpValue = propValue;
            } else {
                temp.propValue = propValue;
            }
            temp.line = line;

            kaerProp.Add("" + propId, temp);
        }
    }
    /// <summary>
    /// Logs every entry at error level, so it shows even when ordinary logs are filtered.
    /// </summary>
    public void printKaerProp() {
        Dictionary<string, BattleKaerProp>.ValueCollection valueCol = kaerProp.Values;
        foreach (BattleKaerProp prop in valueCol) {
            Debug.LogError(prop.propId + "  v: " + prop.propValue + " pre v :" + prop.prePorpValue);
        }
    }

}
