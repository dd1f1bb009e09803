/*
 * Applies damage, power gain and hit numbers to story characters found by name. When skillId is
 * non-zero, it also puts a heal buff effect on each target, then runs the base action.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryCameraAttack : StoryHeroShowBase
{
    public int skillId;
    public List<string> targets = new List<string>();
    public List<int> hitNum = new List<int>();
    public List<int> addPower = new List<int>();
    private List<Transform> targetList = new List<Transform>();
    public override void action()
    {
        for (int i = 0; i < targets.Count; i++)
        {
            string name = targets[i];
            // Names with no matching object are skipped, so hitNum[i] and addPower[i] go with the
            // i-th target that was found, not the i-th name.
            GameObject to = GameObject.Find(name);
            if (to != null)
            {
                targetList.Add(to.transform);
            }
        }
        
        for(int i=0;i<targetList.Count;i++)
        {
            StoryHeroVo vo = targetList[i].GetComponent<StoryHeroVo>();
            vo.blood -= hitNum[i];
            vo.power += addPower[i];
            vo.setHit(hitNum[i] + string.Empty);
        }
        // Any non-zero skillId loads the same "Buff_huixue" effect, so the id's value doesn't
        // matter here.
        if (skillId != 0)
        {
            Object buff = ResManager.getRes("battle/buff/" + "Buff_huixue");
            foreach (Transform skillobj in targetList)
            {
                GameObject skillGO = Object.Instantiate(buff) as GameObject;
                // The rotation is copied before parenting, and each effect is destroyed after
                // three seconds.
                skillGO.transform.localRotation = transform.localRotation;
                skillGO.transform.parent = skillobj;
                skillGO.transform.position = skillobj.transform.position;
                Destroy(skillGO, 3);
            }
        }
        base.action();
    }
}
