/*
 * Plays one scripted attack by a story hero. action looks up the skill, collects target transforms
 * by object name and stores this component on the hero's StoryHeroVo as its attackHandler. If
 * goPosition is nonzero, the hero tweens there and starts the attack in moveFinished; otherwise it
 * attacks in place at once. attackHandler then applies damage, power and buffs to the targets, or
 * for playPosition 2 creates a DIYStoryAttackFire. havePlayEnd either tweens the hero back or ends
 * the step. The flags isAttacked and isMoveFinished let each of those two callbacks act only once
 * per component.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryHeroShowAttack : StoryHeroShowBase, IStoryAttack
{
    public int skillId;//技能ID
    public string playName;//播放的动作
    public Vector3 goPosition; //移动到的位置
    public Vector3 backPosition; //移动之后返回的位置
    public float time;//移动时间
    /// <summary>
    /// Its absolute value is added to the hero's power when the step ends, and only a positive
    /// value also shows the gain text.
    /// </summary>
    public int selfMagic;
    public List<string> targets = new List<string>();//施放对象
    /// <summary>
    /// Indexed in step with targetList: entry i is subtracted from target i's blood, so it needs at
    /// least as many entries as targets found, and addPower uses the same index.
    /// </summary>
    public List<float> hitNum = new List<float>();//伤害值
    public List<int> addPower = new List<int>();//改变能量值的数量
    /// <summary>
    /// Passed with addBuffTime to setBuff on every target.
    /// </summary>
    public int addBuffType;
    /// <summary>
    /// Zero shows every hit through setHit; any other value alternates, with even target indices
    /// using setHitBao.
    /// </summary>
    public int isBaoji;
    public float addBuffTime;
    /// <summary>
    /// Filled in action from the names in targets; a name with no matching object is skipped.
    /// </summary>
    public List<Transform> targetList = new List<Transform>();
    /// <summary>
    /// Set only when the hero moved away, telling havePlayEnd to tween back to backPosition.
    /// </summary>
    private bool isNeedMoveBack;
    public DictSkill dictSkill;

    private bool isAttacked;
    private StoryHeroVo vo;
    private bool isMoveFinished;
    public override void action()
    {
        vo = GetComponent<StoryHeroVo>();
        // The skill id is looked up as a string and the result may be null; later methods check
        // for null before reading skill fields.
        dictSkill = DictManager.getDataById<DictSkill>("" + skillId);

        //添加目标
        for (int i = 0; i < targets.Count; i++)
        {
            string targetStr = targets[i];
            // GameObject.Find returns only active objects, so an inactive or absent target is
            // dropped without error.
            GameObject target = GameObject.Find(targetStr);
            if (target != null)
            {
                targetList.Add(target.transform);
            }
        }

        // Stored on the hero's StoryHeroVo so that it refers to this attack while the step runs.
        transform.GetComponent<StoryHeroVo>().attackHandler = this;

        // An all-zero goPosition means attack in place; any nonzero axis, for example (0,0,3),
        // makes the hero move first.
        if (goPosition.x != 0 || goPosition.z != 0 || goPosition.y != 0)
        {
            // An all-zero backPosition defaults to the hero's current position, so the return
            // tween ends where the move started.
            if (backPosition.x == 0 && backPosition.z == 0 && backPosition.y == 0)
            {
                backPosition = this.transform.position;
            }

            // iTween moves linearly over time seconds and then sends moveFinished to this object.
            // On this path the base action waits until the hero has come back.
            iTween.MoveTo(gameObject, iTween.Hash("position", goPosition, "easetype", iTween.EaseType.linear, "oncomplete", "moveFinished", "oncompletetarget", gameObject, "time", time));
            isNeedMoveBack = true;
        }
        else
        {
            // Without a move, the attack starts and the base action runs right away instead of
            // after the animation.
            startAttackAAA();
            base.action();
        }
    }
    /// <summary>
    /// The animation name is sent with SendMessage, so every component on this object with a
    /// playerAnimation method receives it. The skill name is added only when skill data exists and
    /// its skillTypeId is not 5.
    /// </summary>
    private void startAttackAAA()
    {
        SoundManager.play("skill/" + skillId, 10);
        SendMessage("playerAnimation", playName);
        showSkillEff();
        if (dictSkill != null && dictSkill.skillTypeId != 5)
        {
            vo.addSkillName(skillId, dictSkill.skillName);
        }
    }

    /// <summary>
    /// iTween completion callback; the attack starts only after the hero has arrived.
    /// </summary>
    private void moveFinished()
    {
        startAttackAAA();
    }

    /// <summary>
    /// Called when the attack animation ends. It does nothing without skill data or for
    /// playPosition 2. Otherwise, once only, it either tweens back and lets backFinished end the
    /// step, or grants the power itself and ends the step here.
    /// </summary>
    public void havePlayEnd()
    {
        if (dictSkill == null || dictSkill.playPosition == 2)//普通攻击或者射击类无返回动画
        {
            return;
        }

        if (isMoveFinished)
        {
            return;
        }

        isMoveFinished = true;

        if (isNeedMoveBack)
        {
            // No oncompletetarget is given, so iTween sends backFinished to the moved object,
            // which is this one.
            iTween.MoveTo(gameObject, iTween.Hash("position", backPosition, "time", time, "oncomplete", "backFinished"));
        }
        else
        {
            // Mathf.Abs means a negative selfMagic still adds power: both -50 and 50 add 50.
            GetComponent<StoryHeroVo>().power += Mathf.Abs(selfMagic);
            if (selfMagic > 0)
            {
                GetComponent<StoryHeroVo>().showText("[2DABFF]" + CharConfig.Instance.battleKillGetMagic + "+300", 40);
            }

            base.action();
        }
    }
    /// <summary>
    /// Return-tween callback. It gives the same power gain and text as the in-place branch of
    /// havePlayEnd, then ends the step.
    /// </summary>
    private void backFinished()
    {
        GetComponent<StoryHeroVo>().power += Mathf.Abs(selfMagic);
        if (selfMagic > 0)
        {
            GetComponent<StoryHeroVo>().showText("[2DABFF]" + CharConfig.Instance.battleKillGetMagic + "+300", 40);
        }
        base.action();
    }

    /// <summary>
    /// Spawns the caster-side effect only if a resource exists at battle/skill/&lt;skillId&gt;. An
    /// empty object at the hero's position gets an AttackEff that loads the effect by id, and every
    /// such object is named AttackEff1.
    /// </summary>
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
    /// Applies the hit once. Null skill data is replaced by a default with playPosition 1, so the
    /// damage branch runs. Positions 1 and 3 show hit effects and hurt each target directly,
    /// position 2 creates a DIYStoryAttackFire holding this hero, and any other value does nothing.
    /// </summary>
    public void attackHandler()
    {
        if (isAttacked)
        {
            return;
        }
        isAttacked = true;
        if (dictSkill == null)
        {
            dictSkill = new DictSkill();
            dictSkill.playPosition = 1;
        }            
        switch (dictSkill.playPosition)
        {
            case 1:
            case 3:
                
                if (dictSkill != null)
                {
                    if (dictSkill.playPosition == 1 || dictSkill.playPosition == 3)
                    {
                        showSkillEff_2();
                    }
                }

                for (int i = 0; i < targetList.Count; i++)
                {
                    StoryHeroVo target = targetList[i].GetComponent<StoryHeroVo>();
                    // The impact sound key joins the weapon type and the target's npcTypeId; for
                    // example, weaponTypeId 3 hitting npcTypeId 2 plays armor/3_2.
                    SoundManager.play("armor/" + dictSkill.weaponTypeId + "_" + target.npcTypeId, 1);
                    StoryHeroVo vo = targetList[i].GetComponent<StoryHeroVo>();
                    vo.setBuff(addBuffType, addBuffTime);
                    // Target i takes hitNum[i] and addPower[i]. With isBaoji set, targets 0 and 2
                    // use setHitBao while target 1 uses setHit.
                    vo.blood -= hitNum[i];
                    vo.power += addPower[i];
                    if (isBaoji == 0)
                    {
                        vo.setHit(hitNum[i] + "");
                    }
                    else
                    {
                        if (i % 2 == 0)
                        {
                            vo.setHitBao(hitNum[i] + "");
                        }
                        else
                        {
                            vo.setHit(hitNum[i] + "");
                        }
                    }
                }
                break;
            case 2:
                GameObject hitEffObj = new GameObject();
                DIYStoryAttackFire attackFire = hitEffObj.AddComponent<DIYStoryAttackFire>();
                attackFire.name = "attackFire";
                attackFire.hero = this;
                attackFire.startAttackFire();
                break;
        }
    }

    /// <summary>
    /// Shows two impact effects: the skill's own &lt;id&gt;_eff_2 if it exists, then the shared
    /// Efc_Tongyong_beiji. With hitEffPlayType 2 each target gets a copy; otherwise one copy goes
    /// to the first target, or to the world origin if there are no targets. Copies are parented
    /// under the object named battle and destroyed after 3 seconds.
    /// </summary>
    public void showSkillEff_2()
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
                    // Rotation is set before parenting, and assigning transform.parent keeps world
                    // rotation, so the effect keeps the hero's local rotation as its world
                    // rotation.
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
                eff.transform.localRotation = transform.localRotation;
                eff.transform.parent = GameObject.Find("battle").transform;
                if (targetList.Count > 0)
                    hitPos = targetList[0].transform.position;
                eff.transform.position = hitPos;
                Destroy(eff, 3);
            }

        }
        // Placed by the same massive-or-single rule as the skill effect above.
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
    /// Ends the step through the base action, with no return move and no power gain.
    /// </summary>
    public void finishAction()
    {
        base.action();
    }
}
