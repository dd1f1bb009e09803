/*
 * Brings a hero into the battle. For team 0 it first adds a UI list entry, then plays an optional
 * entry effect at initPosition. It then places the hero there and faces heroLookAt, and after a
 * fixed three-second pause hands control to the base story jump.
 */
using UnityEngine;
using System.Collections;

public class StoryHeroShowInBattle : StoryHeroShowBase {
    public string effName = "CJ_efc_cs";//特效名
    public Vector3 initPosition;//最终站的位置
    public float effWaitTime;
    public Transform heroLookAt;

    public override void action()
    {
        // Runs as a coroutine so the effect and pauses can be waited on before the story
        // continues.
        StartCoroutine(heroInBattle());
    }
    IEnumerator heroInBattle()
    {

        StoryHeroVo hero = GetComponent<StoryHeroVo>();
        if (hero.team == 0)
        {
            // Waits one frame before building the list entry.
            yield return 1;
            if (StoryCtrl.TableList != null)
            {
               
                // The entry is named after this object plus "_ui" and filled from the hero data,
                // and the grid is re-laid to include it.
                GameObject it = NGUITools.AddChild(StoryCtrl.TableList, StoryCtrl.heroUiItem);
                it.name = transform.name + "_ui";
                it.GetComponent<DIYStoryHeroItem>().setInfo(hero);
                StoryCtrl.TableList.GetComponent<UIGrid>().Reposition();
            }
        }

        if (effName != null && effName != string.Empty)
        {
            GameObject eff = NGUITools.AddChild(GameObject.Find("battle"), ResManager.getRes("battle/"+effName));
            if (eff != null)
            {
                eff.transform.position = initPosition;
                eff.transform.localRotation = transform.localRotation;
                // The effect is removed after 3 seconds whatever effWaitTime is, while the hero
                // placement waits only effWaitTime.
                Destroy(eff, 3);
                yield return new WaitForSeconds(effWaitTime);
            }
        }
        // Placement, and the story jump below, happen only while the UI list exists.
        if (StoryCtrl.TableList != null)
        {
            transform.position = initPosition;
            if (heroLookAt != null)
            {
                transform.LookAt(heroLookAt);
            }
        }

        yield return new WaitForSeconds(3);
        if(StoryCtrl.TableList != null)
            base.action();
    }
}
