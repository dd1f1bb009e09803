/*
 * Launches projectile effects from an attacking hero toward its current targets, then resolves the
 * attack and cleans up. loader copies the hero's target list and tags each target with the
 * attacker's key. It then fires either one effect per target or a single effect toward a position
 * computed for the whole group. show parents and aims each effect, then moves it with iTween or
 * the Shoot coroutine. attackEnd, reached from a 0.5 second Invoke or an iTween completion
 * callback, plays hit effects, untags targets, calls BattleLogic.attack and checkIsOver, and
 * destroys the effects and this object.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class AttackFire : MonoBehaviour {

    public BattleHeroHandler attackHero;
    public List<BattleHeroHandler> targetlist;

    public Vector3 attackPosition;
    System.Collections.ArrayList effTransforms;
    DictSkill dictSkil;

    public void loader(string url) {

        // With no targets the object destroys itself and nothing else happens.
        if(this.attackHero.NowTargetList == null || this.attackHero.NowTargetList.Count == 0 ){
            Destroy(this.gameObject);
            return;
        }
       
        targetlist = new List<BattleHeroHandler>();
        effTransforms = new System.Collections.ArrayList ();

        // A copy is kept because attackEnd later sets NowTargetList to null but still needs the
        // targets for hit effects and damage.
        this.attackHero.NowTargetList.ForEach(delegate(BattleHeroHandler o) {
            this.targetlist.Add(o);
        });

        dictSkil = this.attackHero.attackingSkill.dictSkil;


        transform.localPosition = attackHero.transform.localPosition;

        foreach (BattleHeroHandler target in this.targetlist) {
            // The key is id and positionId joined by an underscore, so hero 7 at position 3 adds
            // "7_3"; attackEnd removes the same key.
            target.markNum.Add (attackHero.HeroInfo.id + "_" + attackHero.HeroInfo.positionId );
        }

        // Play type 2 fires one projectile per target, each at that target's slot shifted 0.9 on
        // x: negative for team 0 attackers, positive otherwise.
        if (dictSkil.hitEffPlayType == 2) {
        
            for (int i = 0; i < this.targetlist.Count; i++) {
                UnityEngine.Object p = ResManager.getRes("battle/skill/" + url + "_eff_1");
                if (p == null) {
                    p = ResManager.getRes("Sphere");
                }
                GameObject g;
                if (p != null) {
                    g = Instantiate (p) as GameObject;
                } else {
                    g = new GameObject ();
                }
                // attackPosition is a shared field that show reads immediately, so it must be set
                // before each show call.
                this.attackPosition = PositionHandler.positions [this.targetlist [i].Team, this.targetlist [i].Postion];
                if (attackHero.Team == 0) {
                    this.attackPosition.x -= 0.9f;
                } else {
                    this.attackPosition.x += 0.9f;
                }
                this.show (g, "singleAttackEnd");
            }
           
        } else {
            UnityEngine.Object p = ResManager.getRes ("battle/skill/" + url + "_eff_1");
            if (p == null) {
                p = ResManager.getRes("Sphere");
            }
            GameObject g;
            if (p != null) {
                g = Instantiate(p) as GameObject;
            }else{
                g = new GameObject();
            }
            // Otherwise a single effect flies to a group position derived from the whole list,
            // using the first target's team.
            attackPosition = PositionHandler.getAttackMoveToPosition(
                this.targetlist[0].Team,
                2,
                this.targetlist,
                this.dictSkil.scopeId,
                false,
                0,
                this.attackHero.Postion
                );
            if (attackHero.Team == 0) {
                attackPosition.x -= 0.9f;
            } else {
                attackPosition.x += 0.9f;
            }
            this.show(g, "attackEnd");
        }

        // This timer runs attackEnd after 0.5 seconds even if the projectile has not arrived.
        Invoke("attackEnd", 0.5f);

    }

	void show(GameObject eff, string oncomplete){
		effTransforms.Add (eff);
        
		// Every effect starts at the attacker's local position under "battle/ps", so
		// attackPosition is in that parent's local space.
		eff.transform.parent = GameObject.Find ("battle/ps").transform;
        eff.transform.localRotation = attackHero.transform.localRotation;
		eff.transform.localPosition = attackHero.transform.localPosition;

		
		// This temporary marker at attackPosition only gives LookAt a target and is destroyed
		// after 0.2 seconds.
		GameObject emptyObject = new GameObject();
		emptyObject.transform.parent = eff.transform.parent;
		emptyObject.transform.localPosition = attackPosition;
		eff.transform.LookAt(emptyObject.transform);
		Destroy(emptyObject, 0.2f);
		
		// Play type 2 flies an arc via Shoot; otherwise a linear iTween move sends the oncomplete
		// message to this object.
		if(dictSkil.fireAttackPlayType ==2) {
			
			StartCoroutine(Shoot( eff,emptyObject));
			
		}else{
				
			iTween.MoveTo(eff,iTween.Hash("position",attackPosition,"time",BattleLogic.getMoveTime(this.transform.localPosition,attackPosition),"oncomplete",oncomplete,"oncompletetarget",gameObject,"easetype",iTween.EaseType.linear,"islocal",true));
				
		}	
		
	}

	System.Collections.IEnumerator Shoot( GameObject eff , GameObject target) {

		// The marker's world position is captured once, so its later destruction doesn't stop the
		// flight.
		Vector3 targetPos = target.transform.position;
		
		float distanceToTarget = Vector3.Distance (eff.transform.position, targetPos);
		
		bool move = true;
		while (move && eff !=null) {
			
			eff.transform.LookAt(targetPos);
			
			// The tilt shrinks as the effect closes in: halfway gives 0.5 * 45 = 22.5 degrees, and
			// the start gives 45, clamped to 42 below.
			float angle = Mathf.Min(1, Vector3.Distance(eff.transform.position, targetPos) / distanceToTarget)*45;
			
			eff.transform.rotation *= Quaternion.Euler(Mathf.Clamp (-angle, -42,42), 0, 0);
			
			float currentDist = Vector3.Distance(eff.transform.position,targetPos);
			
			if(currentDist < 0.1f) {   
				
				
				move = false;
			}
			
			// The effect moves 8 units per second, never more than the remaining distance, and the
			// loop ends once it is within 0.1 or destroyed.
			eff.transform.Translate(Vector3.forward * Mathf.Min(8 * Time.deltaTime, currentDist));
			
			yield return 0;     
		}  
	}

	void attackEnd(){

		// This stops the pending 0.5 second call from running again when iTween reached here
		// first.
		CancelInvoke ("attackEnd");


		// The hit effect is looked up by the skill id, not by the url passed to loader.
		UnityEngine.Object q = ResManager.getRes ("battle/skill/" + dictSkil.id + "_eff_2");

		bool playtWithHit = dictSkil.hitEffPlayType == 2;

		UnityEngine.Object u = ResManager.getRes ("battle/Efc_Tongyong_beiji");

			foreach (BattleHeroHandler target in this.targetlist) {
			//播放击中效果


			target.markNum.Remove (attackHero.HeroInfo.id + "_" + attackHero.HeroInfo.positionId );

			// Dead targets are untagged but get no effects.
			if (target.isDead) {

			} else {
				if (q != null && playtWithHit ) {
					
					GameObject g  = Instantiate(q) as GameObject;
					g.transform.parent = GameObject.Find("battle/ps").transform;
					g.transform.localPosition = target.transform.localPosition;
					g.transform.localRotation = attackHero.transform.localRotation;
					Destroy(g, 3);
				}

                GameObject d = Instantiate(u) as GameObject;
                d.transform.localRotation = transform.localRotation;
                d.transform.parent = GameObject.Find("battle/ps").transform;
                d.transform.localPosition = target.transform.localPosition;
                Destroy(d, 3);


			}
		}

		Vector3 movetarget = Vector3.zero;
		// When hits aren't played per target, one hit effect is placed at the last attackPosition
		// instead.
		if (!playtWithHit && q != null) {
			GameObject g  = Instantiate(q) as GameObject;
            g.transform.localRotation = transform.localRotation;
			g.transform.parent = GameObject.Find("battle/ps").transform;
			movetarget = attackPosition;
			g.transform.localPosition = movetarget;
			Destroy(g, 3);
		}
        

		// Damage is applied only after effects are spawned, and the hero's target list is cleared
		// afterwards.
		BattleLogic.attack (attackHero, targetlist);

		attackHero.NowTargetList = null;
		attackHero.initLookAt ();

		BattleLogic.checkIsOver ();


		// This removes projectiles that still exist.
		foreach (GameObject trans in effTransforms) {
            if (trans)
            {
                Destroy(trans);
            }
		}

		Destroy (gameObject, 0.5f);

	}
}
