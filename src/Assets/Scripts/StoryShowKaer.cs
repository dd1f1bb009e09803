/*
 * Plays a full-screen skill sequence triggered by a click on the object named kareItem. action
 * does not run the sequence itself: it adds a second StoryShowKaer to kareItem, removes that
 * object's BattleBtnHandler, copies its settings onto the copy and shows a click prompt there. The
 * copy's OnClick hides the prompt and starts the startShow coroutine. startShow turns off the
 * scene cameras while a separate skill prefab plays for KaerDemo.totalTime seconds, then restores
 * them, applies the hits, resets the kare1 to kare3 sprites and calls the base action on the copy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StoryShowKaer : StoryHeroShowBase
{
    public int skillId;
    public List<string> targets = new List<string>();//施放对象
    public List<int> hitNum = new List<int>();//伤害值
    public List<int> addPower = new List<int>();//改变能量值的数量
    public int addBuffType;
    public float addBuffTime;
    /// <summary>
    /// Added to the first target's position to place the impact effect.
    /// </summary>
    public Vector3 offset;
    private List<Transform> targetList = new List<Transform>();
    /// <summary>
    /// On the original this holds the copy; on the copy it refers to itself.
    /// </summary>
    private StoryShowKaer com;
    /// <summary>
    /// Guards startShow so repeated clicks run the sequence only once.
    /// </summary>
    private bool isShow;
    /// <summary>
    /// Static, so the UI camera found by the latest sequence is shared by every instance.
    /// </summary>
    public static Camera uiCamera;
    private GameObject clickItem;

    public override void action()
    {
        GameObject obj = GameObject.Find("kareItem");
        com = obj.AddComponent<StoryShowKaer>();
        Destroy(obj.GetComponent<BattleBtnHandler>());
        com.skillId = skillId;
        com.targets = targets;
        com.hitNum = hitNum;
        com.addPower = addPower;
        com.addBuffTime = addBuffTime;
        com.addBuffType = addBuffType;
        // waitTime and startNewStoryIndex come from the base class; copying them means the copy
        // carries this step's values when it calls the base action.
        com.waitTime = waitTime;
        com.offset = offset;
        com.com = com;
        com.setClickState(true);
        com.startNewStoryIndex = startNewStoryIndex;
    }
    /// <summary>
    /// NGUI click callback on kareItem: it removes the prompt and then starts the sequence.
    /// </summary>
    private void OnClick()
    {
        setClickState(false);
        StartCoroutine(startShow());
    }
    IEnumerator startShow()
    {
        if (!isShow)
        {
            // Normal speed is restored first, because WaitForSeconds below runs in scaled time.
            Time.timeScale = 1;
            isShow = true;
            //添加目标
            for (int i = 0; i < targets.Count; i++)
            {
                string targetStr = targets[i];
                GameObject target = GameObject.Find(targetStr);
                if (target != null)
                {
                    targetList.Add(target.transform);
                }
            }

            GameObject kareCamera = Instantiate(ResManager.getRes("battle/KaerSkill" + skillId)) as GameObject;
            // The skill prefab is moved to (10000,10000,10000), away from the battle scene, while
            // the main camera w and the UI camera are turned off.
            kareCamera.transform.position = new Vector3(10000, 10000, 10000);
            Camera mainCamera = GameObject.Find("w").GetComponent<Camera>();
            uiCamera = GameObject.Find("gameUI/UICamera").GetComponent<Camera>();
            mainCamera.enabled = false;
            uiCamera.enabled = false;
            KaerDemo kaerDemo = kareCamera.GetComponentInChildren<KaerDemo>();
            kaerDemo.playSkill();
            SoundManager.play("KaerSkill/KS_" + skillId + "A", 5);
            // The coroutine resumes after totalTime seconds; the second sound then plays as the
            // battle view comes back.
            yield return new WaitForSeconds(kaerDemo.totalTime);
            SoundManager.play("KaerSkill/KS_" + skillId + "B", 5);
            mainCamera.enabled = true;
            uiCamera.enabled = true;
            // Damage is applied only when this impact effect resource exists; without it, targets
            // take no hits.
            Object effObj = ResManager.getRes("battle/kaer/GC_effect_kaer_" + skillId);
            Destroy(kareCamera);
            if (effObj != null)
            {
                GameObject eff = Instantiate(effObj) as GameObject;
                eff.transform.parent = GameObject.Find("battle").transform;
                // With no targets, the effect stays where Instantiate put it.
                if (targetList.Count > 0)
                    eff.transform.position = targetList[0].transform.position + offset;
                Destroy(eff, 3);
                for (int i = 0; i < targetList.Count; i++)
                {
                    StoryHeroVo vo = targetList[i].GetComponent<StoryHeroVo>();
                    vo.setBuff(addBuffType, addBuffTime);
                    vo.blood -= hitNum[i];
                    vo.power += addPower[i];
                    vo.setHit(hitNum[i] + "");
                }
                // Yields once before the UI cleanup.
                yield return new WaitForSeconds(0);
            }
            Destroy(DIYStoryHeroItem.efc_UI_kaer_qiman);//卡尔技能释放点击关掉特效
            // All three kare sprites return to kareType0 after the skill.
            GameObject.Find("kare1").GetComponent<UISprite>().spriteName = "kareType0";
            GameObject.Find("kare2").GetComponent<UISprite>().spriteName = "kareType0";
            GameObject.Find("kare3").GetComponent<UISprite>().spriteName = "kareType0";
            // The click effect is added as a child of kareItem and removed after 2 seconds.
            GameObject Efc_UI_kaer_qiman_dianji = NGUITools.AddChild(gameObject, ResManager.getRes("battle/eff/Efc_UI_kaer_qiman_dianji"));
            Destroy(Efc_UI_kaer_qiman_dianji,2);
            base.action();
        }
    }
    /// <summary>
    /// Passing false destroys the prompt and sets the kaerHead texture from UrlManager.BattlePhoto
    /// plus kaernu. Passing true creates SkillClickItem for kareItem at local origin with scale
    /// 384. Unlike the skill class, neither case calls the base action.
    /// </summary>
    public void setClickState(bool state)
    {
        switch (state)
        {
            case false:
                Destroy(clickItem);
                GameObject.Find("kaerHead").GetComponent<UITexture>().mainTexture = ResManager.getRes(UrlManager.BattlePhoto + "kaernu") as Texture;
                break;
            case true:
                clickItem = Common.Instantiate(GameObject.Find("kareItem"), ResManager.getRes("battle/story/SkillClickItem"), true);
                clickItem.transform.localScale = new Vector3(384, 384, 384);
                clickItem.transform.localPosition = new Vector3(0, 0, 0);
                break;
        }
    }
}
