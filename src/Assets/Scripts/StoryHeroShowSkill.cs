/*
 * Plays a story skill that waits for the player. action runs only once: it shows a click prompt on
 * the hero's UI object named <hero name>_ui and lets that DIYStoryHeroItem use the skill, with
 * this component as its skillHandler. skillShowFinish then resolves the skill and targets, and
 * either runs to goPosition and casts in moveFinished or casts in place. attackHandler applies
 * damage, power and buffs once, and havePlayEnd only resets Time.timeScale to 1. The step ends
 * through setClickState(false), which calls the base action and removes the prompt.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryHeroShowSkill : StoryHeroShowBase, IStoryAttack
{
    public int skillId;//技能ID
    public string playName;//播放的动作
    public Vector3 goPosition; //移动到的位置
    public Vector3 backPosition; //移动之后返回的位置
    public float time;//移动时间
    public List<string> targets = new List<string>();//施放对象
    /// <summary>
    /// Integer amounts indexed like targetList; odd indices show through setHitBao and even ones
    /// through setHit.
    /// </summary>
    public List<int> hitNum = new List<int>();//伤害值
    public List<int> addPower = new List<int>();//改变能量值的数量
    public int addBuffType;
    public float addBuffTime;
    /// <summary>
    /// Filled in skillShowFinish rather than action, so targets are looked up when the skill is
    /// used.
    /// </summary>
    private List<Transform> targetList = new List<Transform>();

    private StoryHeroVo vo;
    private bool isNeedMoveBack;
    private DictSkill dictSkill;
    private bool isAttacked;//是否已经attack过
    /// <summary>
    /// Prompt created by setClickState(true) and destroyed by setClickState(false).
    /// </summary>
    private GameObject clickItem;
    /// <summary>
    /// Guards action so that a second call neither creates another prompt nor re-registers the UI
    /// item.
    /// </summary>
    private bool isShowed;
    public override void action()
    {
        if (isShowed)
        {
            return;
        }

        isShowed = true;

        this.setClickState(true);

        transform.GetComponent<StoryHeroVo>().attackHandler = this;

        // GameObject.Find must return the UI object, so <hero name>_ui has to exist and be active
        // when the step starts.
        DIYStoryHeroItem it = GameObject.Find(transform.name + "_ui").GetComponent<DIYStoryHeroItem>();
        it.isCanUse = true;
        it.skillHandler = this;
    }
    public void skillShowFinish()
    {
        // Reverses the isCanUse set by action before the cast begins.
        GameObject.Find(transform.name + "_ui").GetComponent<DIYStoryHeroItem>().isCanUse = false;
        dictSkill = DictManager.getDataById<DictSkill>("" + skillId);
        //添加目标
        for (int i = 0; i < targets.Count; i++)
        {
            string target = targets[i];
            GameObject t = GameObject.Find(target);
            if (t != null)
            {
                targetList.Add(t.transform);
            }
        }

        transform.GetComponent<StoryHeroVo>().attackHandler = this;
        vo = GetComponent<StoryHeroVo>();
        // dictSkill is read here without a null check, so skillId must resolve in DictManager.
        if (dictSkill.skillTypeId != 5)
        {
            vo.addSkillName(skillId, dictSkill.skillName);
        }

        // The all-zero goPosition again means cast in place; any nonzero axis makes the hero run
        // there first.
        if (goPosition.x != 0 || goPosition.z != 0 || goPosition.y != 0)
        {
            if (backPosition.x == 0 && backPosition.z == 0 && backPosition.y == 0)
            {
                backPosition = this.transform.position;
            }

            // Run plays during the move, and the skill animation follows in moveFinished.
            SendMessage("playerAnimation", "Run");
            iTween.MoveTo(gameObject, iTween.Hash("position", goPosition, "easetype", iTween.EaseType.linear, "oncomplete", "moveFinished", "oncompletetarget", gameObject, "time", time));
            isNeedMoveBack = true;
        }
        else
        {
            showSkillEff();
            SendMessage("playerAnimation", playName);
            SoundManager.play("skill/" + skillId, 10);
            showSkillEff_2();
        }
    }

    /// <summary>
    /// Called by iTween on arrival; it starts the same cast as the in-place branch, with the
    /// animation sent before the effect.
    /// </summary>
    private void moveFinished()
    {
        SendMessage("playerAnimation", playName);
        showSkillEff();
        SoundManager.play("skill/" + skillId, 10);
        showSkillEff_2();
    }

    private void showSkillEff()
    {
        if (ResManager.getRes("battle/skill/" + skillId) != null)
        {
            GameObject obj = new GameObject();
            obj.transform.position = transform.transform.position;
            obj.AddComponent<AttackEff>();
            AttackEff eff = obj.GetComponent<AttackEff>();
            eff.transform.localRotation = transform.localRotation;
            obj.name = "AttackEff" + 1;
            eff.loader("" + skillId);
        }
    }

    /// <summary>
    /// Applies the hit once. Unlike the attack class, it has no playPosition branches and does not
    /// read skill data.
    /// </summary>
    public void attackHandler()
    {
        if (isAttacked)
        {
            return;
        }
        isAttacked = true;
        for (int i = 0; i < targetList.Count; i++)
        {
            StoryHeroVo vo = targetList[i].GetComponent<StoryHeroVo>();
            vo.setBuff(addBuffType, addBuffTime);
            vo.blood -= hitNum[i];
            vo.power += addPower[i];
            // The alternation starts at index 1: with three targets, targets 0 and 2 use setHit
            // and target 1 uses setHitBao.
            if (i % 2 == 1)
            {
                vo.setHitBao(hitNum[i] + "");
            }
            else
            {
                vo.setHit(hitNum[i] + "");
            }
        }
    }

    /// <summary>
    /// There is no return move here; this only sets Time.timeScale back to 1.
    /// </summary>
    public void havePlayEnd()
    {
        Time.timeScale = 1;
    }

    /// <summary>
    /// Same two-effect layout as the attack class, except that a single skill effect goes to the
    /// average of all target positions and is not parented under battle.
    /// </summary>
    private void showSkillEff_2()
    {
        Object hitEff = ResManager.getRes("battle/skill/" + dictSkill.id + "_eff_2");
        bool isMassive = dictSkill.hitEffPlayType == 2;

        if (hitEff != null)
        {
            if (isMassive)
            {
                foreach (Transform target in targetList)
                {
                    GameObject eff = Instantiate(hitEff) as GameObject;
                    eff.transform.localRotation = transform.localRotation;
                    eff.transform.parent = GameObject.Find("battle").transform;
                    eff.transform.position = target.transform.position;
                    Destroy(eff, 3);
                }
            }
            else
            {
                Vector3 hitPos = Vector3.zero;
                GameObject eff = Instantiate(hitEff) as GameObject;
                // The effect is kept inactive while it is positioned, then activated at the centre
                // point.
                eff.SetActive(false);
                Vector3 v = Vector3.zero;
                foreach (Transform target in targetList)
                {
                    v += target.position;
                }
                // Mean position: targets at (0,0,0) and (4,0,2) give (2,0,1).
                hitPos = v / targetList.Count;
                eff.transform.position = hitPos;
                eff.SetActive(true);
                Destroy(eff, 3);
            }
        }
        // The shared hit effect still goes to the first target, or to the origin when there are no
        // targets.
        Object hit = ResManager.getRes("battle/Efc_Tongyong_beiji");
        if (isMassive)
        {
            foreach (Transform target in targetList)
            {
                GameObject hited = Instantiate(hit) as GameObject;
                hited.transform.localRotation = transform.localRotation;
                hited.transform.parent = GameObject.Find("battle").transform;
                hited.transform.position = target.transform.position;
                Destroy(hited, 3);
            }
        }
        else
        {
            Vector3 hitPos = Vector3.zero;
            GameObject hited = Instantiate(hit) as GameObject;
            hited.transform.localRotation = transform.localRotation;
            hited.transform.parent = GameObject.Find("battle").transform;
            if (targetList.Count > 0)
                hitPos = targetList[0].transform.position;
            hited.transform.position = hitPos;
            Destroy(hited, 3);
        }
    }
    /// <summary>
    /// Passing false calls the base action and destroys the prompt. Passing true creates
    /// battle/story/SkillClickItem through Common.Instantiate with the hero's UI object, sets local
    /// position (0,60,0) and scale 384, and does not end the step.
    /// </summary>
    public void setClickState(bool state)
    {
        GameObject obj = GameObject.Find(transform.name + "_ui");

        switch (state)
        {
            case false:
                base.action();
                Destroy(clickItem);
                break;
            case true:
                clickItem = Common.Instantiate(obj, ResManager.getRes("battle/story/SkillClickItem"), true);
                clickItem.transform.localPosition = new Vector3(0, 60f, 0);
                clickItem.transform.localScale = new Vector3(384, 384, 384);
                break;
        }
    }
}
