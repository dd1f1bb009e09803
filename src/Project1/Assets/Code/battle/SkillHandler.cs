/*
 * Sets up a one-hero skill test scene and fires chosen skills. Start loads the dictionary
 * database, and loaderHero builds the hero on team 0 at position 5. On its first call only,
 * loaderHero also builds six copies of hero 25 on team 1 at positions 0 to 5, then labels the
 * skill buttons from dictionary data. attack_type finds the hero's skill by type id, picks targets
 * and calls heroAttack, so it relies on loaderHero having set heroId and heroHandler. SwitchPanel
 * shows or hides every spawned unit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillHandler : MonoBehaviour {

    private string heroId;
    private GameObject heroObj;
    private GameObject npcObj;
    private BattleHeroHandler heroHandler;
    private BattleHeroHandler npcHandler;
    private BattleHandler battleHandler;
    /// <summary>
    /// attack_type searches for skills only while this is 1; loaderHero sets it back to 1.
    /// </summary>
    private int heroType = 1;
    /// <summary>
    /// Enemy handlers added once by loaderHero, used for target selection and toggled by
    /// SwitchPanel.
    /// </summary>
    private List<BattleHeroHandler> npcsList = new List<BattleHeroHandler>();
	// Use this for initialization
	void Start () {
        // Both loaderHero and attack_type query DictManager, so this data has to be loaded first.
        DictManager.ReadDb("dictd.b");
        StartCoroutine(CheckEditor.Instance.OnStart());
	}

    void loaderHero(string heroid)
    {
        battleHandler = GetComponent<BattleHandler>();
        battleHandler.battleCamera = GameObject.Find("battleCamera").GetComponent<Camera>();
        battleHandler.battleUICamera = GameObject.Find("BattleUI").transform.Find("Camera").GetComponent<Camera>();
        heroType = 1;
        // A previous hero is destroyed so that repeated loads replace it rather than stacking
        // heroes.
        if (null != heroObj)
        {
            Destroy(heroObj);
        }        
        heroId = heroid;
        // The prefab path is "hero/" plus the id, so id 12 loads hero/12.
        Object tempObj = ResManager.getRes("hero/" + heroId);
        if (tempObj != null)
            heroObj = GameObject.Instantiate(tempObj) as GameObject;

        // If instantiation gives no object, the method logs and returns before any setup or enemy
        // spawning.
        if (null == heroObj)
        {
            Debug.LogError("Instantiate not success");
            return;
        }
        heroObj.transform.parent = GameObject.Find("battle/ps/heros").transform;
                
        heroHandler = heroObj.AddComponent<BattleHeroHandler>();
        heroObj.AddComponent<HeroAttackHandler>();
        heroHandler.battle = battleHandler;
        // A fresh vo with 5000 blood is built for each load. Team 0 and position 5 are written to
        // both the vo and the handler, and the local position comes from
        // PositionHandler.positions[0, 5].
        BattleHeroVo vo = new BattleHeroVo();
        vo.id = heroid;
        vo.blood = 5000;
        heroHandler.HeroInfo = vo;
        heroHandler.HeroInfo.team = 0;
        heroHandler.HeroInfo.positionId = 5;
        heroObj.transform.localPosition = PositionHandler.positions[0, 5];
        heroHandler.Team = 0;
        heroHandler.Postion = 5;
        heroHandler.initSkill();
        heroObj.transform.localRotation = Quaternion.identity;        
        
        // This is guarded by npcObj, so enemies spawn only on the first load and later loads reuse
        // them. npcObj ends up holding the last enemy, 5_npc, which the hero then faces.
        if (null == npcObj)
        {
            for (int i = 0; i < 6; i++)
            {
                Object tempObj2 = ResManager.getRes("hero/" + 25);
                if (tempObj2 != null)
                    npcObj = GameObject.Instantiate(tempObj2) as GameObject;
                npcObj.transform.parent = GameObject.Find("battle/ps/heros").transform;
                npcHandler = npcObj.AddComponent<BattleHeroHandler>();
                npcHandler.battle = battleHandler;
                BattleHeroVo vo2 = new BattleHeroVo();
                vo2.id = (25).ToString();
                vo2.blood = 5000;
                npcHandler.HeroInfo = vo2;
                npcHandler.HeroInfo.team = 1;
                npcHandler.HeroInfo.positionId = i;
                npcHandler.Team = 1;
                npcHandler.Postion = i;
                npcHandler.initSkill();
                // Enemy slot i uses PositionHandler.positions[1, i], so i from 0 to 5 fills row 1.
                npcObj.transform.localPosition = PositionHandler.positions[1, i];
                npcObj.transform.LookAt(heroObj.transform);
                npcObj.animation.Play("Idle1");
                npcObj.name = i + "_npc";
                npcsList.Add(npcHandler);
            }
        }

        
        heroObj.transform.LookAt(npcObj.transform);
        heroObj.animation.Play("Idle1");
        
        // Each skill's button is named "Skill" plus its type id, so type 3 labels Skill3. Buttons
        // that are not found are skipped.
        ArrayList skillList = DictManager.findData<DictFightNpcSkill>(
                                new string[1] { "fightNpcId" },
                                new object[1] { heroId });
        
        foreach (DictFightNpcSkill item in skillList)
        {
            DictSkill skillInfo = DictManager.getDataById<DictSkill>(item.skillId + string.Empty);
            GameObject skillBtn = GameObject.Find("Skill" + skillInfo.skillTypeId);
            if(null != skillBtn)
                skillBtn.GetComponentInChildren<UILabel>().text = skillInfo.skillName;
        }
    }

    /// <summary>
    /// name is compared to skillTypeId as text, so "3" matches type 3. If several skills share that
    /// type, the last one in the list is used.
    /// </summary>
    private void attack_type(string name)
    {
        DictSkill skillInfo = null;
        if (heroType == 1)
        {
            ArrayList skillList = DictManager.findData<DictFightNpcSkill>(
                                    new string[1] { "fightNpcId" },
                                    new object[1] { heroId });

            foreach (DictFightNpcSkill item in skillList)
            {
                DictSkill tmpInfo = DictManager.getDataById<DictSkill>(item.skillId + string.Empty);
                if ((tmpInfo.skillTypeId + string.Empty) == name)
                {
                    skillInfo = tmpInfo;
                }
            }
        }
        // No match, or a heroType other than 1, shows a tip and ends without attacking.
        if (null == skillInfo)
        {
            Debug.LogError(" 没有技能");
            CheckEditor.Instance.SetTips("没有技能");
            return;
        }        
        BattleSkillVo vo = new BattleSkillVo();
        vo.skillId = skillInfo.id;
        // The level is stored as the text "1".
        vo.level = 1 + string.Empty;
        heroHandler.attackingSkill = vo;
        // The target list is replaced on each call so that earlier targets do not carry over.
        heroHandler.NowTargetList = new List<BattleHeroHandler>();
        // With a target id of 2, enemies are chosen from npcsList using the hero's position and
        // the skill's scopeId. Any other value targets the hero itself.
        if (skillInfo.skillTargetId == 2)
        {
            heroHandler.NowTargetList = PositionHandler.getAttackTarget(heroHandler.HeroInfo.positionId, heroHandler.attackingSkill.dictSkil.scopeId, npcsList, heroHandler);
        }
        else
        {
            heroHandler.NowTargetList.Add(heroHandler);
        }
        heroHandler.heroAttack();
    }

    //活动界面 技能界面 开关
    public void SwitchPanel(bool activeSkillPanel)
    {
        // Passing true shows the hero and enemies and false hides them. A null hero and null list
        // entries are skipped.
        if (null != heroObj)
        {
            heroObj.SetActive(activeSkillPanel);
        }
        foreach (BattleHeroHandler npc in npcsList)
        {
            if (null != npc)
            {
                npc.gameObject.SetActive(activeSkillPanel);
            }
        }
    }
}
