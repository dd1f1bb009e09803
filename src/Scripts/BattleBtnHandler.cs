/*
 * Drives several battle UI buttons from one MonoBehaviour, choosing behaviour by the GameObject's
 * name so each button instance gets its own branch. Start sets label text and either the "current"
 * child sprite or the button's own sprite to match global state such as auto fight, speed, sound
 * and guide progress. OnClick then changes static flags on BattleLogic and GlobalDataManager,
 * changes Time.timeScale, or calls into BattleHandler. The "zanting" and "goon" branches work as a
 * pair: the first sets timeScale to 0 and spawns battlePashPanel, and the second destroys that
 * panel and restores timeScale. Buttons share state through static fields and find each other by
 * name, so the objects "BattleUI", "battle", "zanting" and "infos" must exist under those names.
 */
using System;
using UnityEngine;
using Y4;
using I10NLibrary.Extensions;

public class BattleBtnHandler : ExtendedMonoBehaviour {
		
    void Start () {
        if (name == "zidong") {
			GetComponentInChildren<UILabel> ().text =  @_("自动");
            // The auto button is drawn as current when auto fight is on or when battleType is 23,
            // even though OnClick refuses to toggle auto for type 23.
            if (GlobalDataManager.isAutoFight || BattleHandler.battleType == 23) {
                gameObject.transform.Find("current").GetComponent<UISprite>().spriteName = "BattleBtnCurrent"; 
            } else {
                gameObject.transform.Find("current").GetComponent<UISprite>().spriteName = "BattleBtnCurrent2";
            }
        } else if (name == "jiasu") {
			GetComponentInChildren<UILabel> ().text =  @_("加速");
            if (GlobalDataManager.fightScaleTime) {
                gameObject.transform.Find("current").GetComponent<UISprite>().spriteName = "BattleBtnCurrent";
            } else {
                gameObject.transform.Find("current").GetComponent<UISprite>().spriteName = "BattleBtnCurrent2";
            }
        } else if (name == "music") {
            if (SoundManager.BGMOpen || SoundManager.SoundEffectOpen) {
                gameObject.GetComponent<UISprite>().spriteName = "musicon";
            } else {
                gameObject.GetComponent<UISprite>().spriteName = "musicoff";
            }
        } else if (name == "quitout") {
            // Quit is disabled and greyed while a guide step from 1 to 24 is active; currentId 0
            // leaves it usable.
            if (GuideHandler.currentId != 0 && GuideHandler.currentId <= 24) {
                gameObject.GetComponent<BoxCollider>().enabled = false;
                gameObject.GetComponent<UISprite>().color = Color.grey;
            }
        } else if (name == "zanting") {
			GetComponentInChildren<UILabel> ().text = @_("暂停");
		}
    }
	
	void OnClick () {
        // Every click on any of these buttons is ignored while the kare skill is playing.
        if (BattleLogic.isPlayingKareSkill) return;
        if (name == "kareItem") {
            // For battleType 1 at choosePointId 3, clicking the skill item also lifts an existing
            // pause before the skill check runs.
            if (BattleHandler.choosePointId == 3 && BattleHandler.battleType == 1 && BattleLogic.isPause) {
                BattleLogic.isPause = false;
            }

            if (BattleHandler.battleType == 23) return;

            BattleKaerHander battleKaerHander = GameObject.Find("BattleUI").GetComponent<BattleKaerHander>();
            // The skill fires only when all three kare ids are above zero and kaerSkillCd has
            // reached zero. The click effect is destroyed after 2 seconds, and isUseKareSkill is
            // left set for BattleLogic to act on.
            if (battleKaerHander != null && battleKaerHander.kare1Id > 0 && battleKaerHander.kare2Id > 0 && battleKaerHander.kare3Id > 0 && battleKaerHander.kaerSkillCd <= 0) {
                GameObject go = NGUITools.AddChild(gameObject, ResManager.getRes("battle/eff/Efc_UI_kaer_qiman_dianji"));
                UnityEngine.Object.Destroy(go, 2.0f);
                BattleLogic.isUseKareSkill = true;
            }
        } else if (name == "zanting") {
            // Pausing is refused once every NPC is dead.
            if (BattleHandler.isNpcAllDead) {
                return;
            }
            BattleLogic.isPause = !BattleLogic.isPause;

            // A timeScale of 0 freezes time-scaled updates until the "goon" branch sets it back to
            // 1.0 or 1.3.
            Time.timeScale = 0;


            gameObject.transform.Find("current").GetComponent<UISprite>().enabled = true;
            NGUITools.AddChild(GameObject.Find("BattleUI"), ResManager.getRes("battle/battlePashPanel"));
            // Queued system messages are cleared, and each non-null object in infoList is
            // destroyed before the pause panel is shown.
            SystemManager.infos.Clear();
            for (int i = 0; i < SystemManager.infoList.Count; i++) {
                if (SystemManager.infoList[i] != null) {
                    UnityEngine.Object.Destroy(SystemManager.infoList[i]);
                }
            }

            GameObject battleInfos = GameObject.Find("infos");
            if (battleInfos != null) {
                Destroy(battleInfos);
            }

        } else if (name == "zidong") {
            // After checkpoint "10" is finished and point 11 is fought in battleType 1, a click
            // lifts any pause. If auto is already on, it returns. Otherwise it shows battleInfo1
            // and falls through to the unlock check below.
            if (GlobalDataManager.player.lastFinishCheckPointId == "10" && BattleHandler.choosePointId == 11 && BattleHandler.battleType == 1) {
                if (BattleLogic.isPause) {
                    BattleLogic.isPause = false;
                }
                if (GlobalDataManager.isAutoFight) return;
				SystemManager.ShowWarnInfo(CharConfig.Instance.battleInfo1);
            }

            // Auto fight is unlocked at finished checkpoint 10 or vipId 3; for example, checkpoint
            // "9" with vip "3" passes. Both strings go through int.Parse, which throws
            // FormatException on non-numeric text.
            if (int.Parse(GlobalDataManager.player.lastFinishCheckPointId) >= 10 || int.Parse(GlobalDataManager.player.vipId) >= 3) {
                if (BattleHandler.battleType != 23) {
                    BattleHandler battleHandler = GameObject.Find("battle").GetComponent<BattleHandler>();
                    battleHandler.autoFight();
                    
                    // The sprite is read back from isAutoFight after autoFight() returns, so it
                    // shows whatever state that call left.
                    if (GlobalDataManager.isAutoFight) {
                        gameObject.transform.Find("current").GetComponent<UISprite>().spriteName = "BattleBtnCurrent";
                    } else {
                        gameObject.transform.Find("current").GetComponent<UISprite>().spriteName = "BattleBtnCurrent2";
                    }
                } else {
					SystemManager.ShowWarnInfo(CharConfig.Instance.battleInfo2);
                }
            } else {
                // Type 23 always gets battleInfo2, whether or not auto is unlocked. Other types
                // that are still locked get battleInfo3.
                if (BattleHandler.battleType == 23) {
					SystemManager.ShowWarnInfo(CharConfig.Instance.battleInfo2);
                } else {
					SystemManager.ShowWarnInfo(CharConfig.Instance.battleInfo3);
                }
            }
        } else if (name == "jiasu") {
            // Speed is unlocked at finished checkpoint 20 or vipId 4; for example, checkpoint "15"
            // with vip "4" passes.
            if (int.Parse(GlobalDataManager.player.lastFinishCheckPointId) >= 20 || int.Parse(GlobalDataManager.player.vipId) >= 4) {
                BattleHandler battleHandler = GameObject.Find("battle").GetComponent<BattleHandler>();
                battleHandler.setFightSpeed();
                
                if (GlobalDataManager.fightScaleTime) {
                    gameObject.transform.Find("current").GetComponent<UISprite>().spriteName = "BattleBtnCurrent";
                } else {
                    gameObject.transform.Find("current").GetComponent<UISprite>().spriteName = "BattleBtnCurrent2";
                }
            } else {
				SystemManager.ShowWarnInfo(CharConfig.Instance.battleInfo4);
            }
        } else if (name == "goon") {
            BattleLogic.isPause = !BattleLogic.isPause;
            GameObject.Find("zanting").transform.Find("current").GetComponent<UISprite>().enabled = false;
            Destroy(GameObject.Find("battlePashPanel"));
            // Resuming restores 1.3 when fightScaleTime is set and 1.0 otherwise, the same two
            // speeds the "jiasu" button switches between.
            if (GlobalDataManager.fightScaleTime) {
                Time.timeScale = 1.3f;
            } else {
                Time.timeScale = 1.0f;
            }
        } else if (name == "music") {
            // The music state is read from the current sprite name, not from SoundManager, so the
            // sprite chosen in Start decides the direction of the first toggle.
            if (gameObject.GetComponent<UISprite>().spriteName == "musicoff") {
                gameObject.GetComponent<UISprite>().spriteName = "musicon";
                SoundManager.BattleAudioCtrl(true);
            } else {
                gameObject.GetComponent<UISprite>().spriteName = "musicoff";
                SoundManager.BattleAudioCtrl(false);
            }
        } else if (name == "quitout") {
            // Quitting removes the battle UI, marks the battle over and shows the fightFailure
            // panel. It resets timeScale to 1.0, since the quit may follow a pause or a speed-up,
            // then raises BattleExit.
            Destroy(GameObject.Find("BattleUI"));
            BattleLogic.isOver = true;
            GameUiHandler.instance.AddToGameUi(ResManager.getRes("fightResult/fightFailure") as GameObject, 0, false);
            Time.timeScale = 1.0f;
            EventManager.SendEvent(new BattleExit());
        }
    }
    
}
