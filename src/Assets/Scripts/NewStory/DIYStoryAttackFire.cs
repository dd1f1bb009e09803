/*
 * Fires a skill effect from the hero toward its first target, then applies the hero's buff, damage
 * and power to every target. startAttackFire loads the effect named from the skill id, places it
 * just above the hero under the "battle" object and tweens it to the target. iTween then calls
 * fireAttackEnd on this object, which updates the targets, ends the hero's action and destroys
 * both the effect and this object.
 */
using UnityEngine;

public class DIYStoryAttackFire : MonoBehaviour
{

    public StoryHeroShowAttack hero;
    private Transform effTransform;
    public void startAttackFire()
    {
        Object fire = ResManager.getRes("battle/skill/" + hero.dictSkill.id + "_eff_1");
        GameObject fireObj = Object.Instantiate(fire) as GameObject;
        effTransform = fireObj.transform;
        fireObj.transform.parent = GameObject.Find("battle").transform;
        effTransform.position = new Vector3(hero.transform.position.x,
            hero.transform.position.y + 0.2f, hero.transform.position.z);
        fireObj.transform.LookAt(hero.targetList[0]);
        // The flight time comes from BattleLogic.getMoveTime over the start and end positions, and
        // oncompletetarget makes iTween call fireAttackEnd on this script's object.
        iTween.MoveTo(fireObj, iTween.Hash("position", hero.targetList[0], "time",
            BattleLogic.getMoveTime(effTransform.position, hero.targetList[0].position),
            "oncomplete", "fireAttackEnd", "oncompletetarget", gameObject, "easetype", iTween.EaseType.easeInOutQuad));
    }
    private void fireAttackEnd()
    {
        hero.showSkillEff_2();
        for (int i = 0; i < hero.targetList.Count; i++)
        {
            StoryHeroVo vo = hero.targetList[i].GetComponent<StoryHeroVo>();
            vo.setBuff(hero.addBuffType, hero.addBuffTime);
            // The i-th entries of hitNum and addPower belong to the i-th target, so those lists
            // need at least as many entries as targetList.
            vo.blood -= hero.hitNum[i];
            vo.power += hero.addPower[i];
            vo.setHit(hero.hitNum[i] + string.Empty);
        }
        hero.finishAction();
        Destroy(gameObject);
        Destroy(effTransform.gameObject);
    }
}
