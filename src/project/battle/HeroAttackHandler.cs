/*
 * For each current target of the attached BattleHeroHandler, shows a fixed 200 as hp text and
 * plays Hurt.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroAttackHandler : MonoBehaviour {

    private void attack(int num) {
        List<BattleHeroHandler> targetList = GetComponent<BattleHeroHandler>().NowTargetList;
        foreach (BattleHeroHandler heroHandler in targetList) {
            heroHandler.showHpText(200);
            heroHandler.play("Hurt", false);
            
        }
    }
}
