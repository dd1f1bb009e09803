/*
 * Builds a scripted story battle from dictionary tables. On Start it resets StoryCtrl's step
 * counter and starts the music. It spawns one hero object for each non-camera DictStoryHeros row
 * of storyId and adds step components to it, parsed from DictStorySteps rows. It then adds camera
 * and scene step components to the object named "w" and calls storyCtrl.startStory. Rows that
 * share a stepId are grouped into one StoryHeroShowSteps component, and every group is appended to
 * a StoryHeroCtrl's allStep list on the same object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StoryLoadInfo : MonoBehaviour
{

    /// <summary>
    /// Selects which DictStoryHeros rows, and through them which DictStorySteps rows, are loaded.
    /// </summary>
    public int storyId = 0;
    /// <summary>
    /// Static copy of storyId, assigned only at the end of Start, after the story has already been
    /// started.
    /// </summary>
    public static int story = 0;
    /// <summary>
    /// Set in loadCameras to the Camera on the object named "w".
    /// </summary>
    public static Camera battleCamera;

    private StoryCtrl storyCtrl;
    private GameObject sound;

    void Start()
    {
        // Reset before loadInfo because loadInfo ends by calling storyCtrl.startStory.
        StoryCtrl.nowStep = 0;
        loadInfo();
        // Story 1 gets 3 needed skills, a moved "Grid" and a "161" request carrying the device's
        // unique identifier; any other storyId gets 5. Both values are set after startStory has
        // already run inside loadInfo.
        if (storyId == 1)
        {
            StoryCtrl.needSkillNum = 3;
            GameObject.Find("Grid").transform.localPosition = new Vector3(0, -156, 0);
            Common.netRequest("161", null, false, SystemInfo.deviceUniqueIdentifier);
        }
        else
        {
            StoryCtrl.needSkillNum = 5;
        }
        story = storyId;
    }

    public void loadInfo()
    {
        // The empty object hosts the looping "battle01Bgm" and is kept in the sound field.
        sound = new GameObject();
        SoundManager.play("battle01Bgm", sound, true, true);
        // Requires a scene object named "StoryCtrl" with a StoryCtrl component; otherwise a
        // NullReferenceException is thrown here.
        storyCtrl = GameObject.Find("StoryCtrl").GetComponent<StoryCtrl>();
        // Heroes load before cameras, so camera steps that call GameObject.Find on hero names
        // (type 9) can find them, and startStory sees both lists filled.
        loadHeros();
        loadCameras();
        storyCtrl.startStory();
    }

    private void loadHeros()
    {
        ArrayList skillList = DictManager.findData<DictKaerSkill>(new string[] { "id" }, new object[] { "1" });
        // The static fires list is cleared so entries from an earlier load do not carry over.
        DIYStoryHeroItem.fires.Clear();
        GameObject battle = GameObject.Find("battle");
        // isCamera 0 picks the hero rows; the isCamera 1 row is read in loadCameras.
        ArrayList list = DictManager.findData<DictStoryHeros>(new string[] { "storyId", "isCamera" }, new object[] { storyId, 0 });
        foreach (DictStoryHeros dict in list)
        {
            // Each hero is loaded from the prefab "hero/" + heroId and parked at (-1000, -1000,
            // -1000).
            GameObject go = Object.Instantiate(ResManager.getRes("hero/" + dict.heroId)) as GameObject;
            go.transform.position = new Vector3(-1000, -1000, -1000);
            // Naming the object "h" + row id lets the attack and skill steps below refer to
            // targets as "h" + id, for example target "3" becomes "h3".
            go.name = "h" + dict.id;
            StoryHeroVo teamVo = go.AddComponent<StoryHeroVo>();
            teamVo.rp = dict.rp;
            teamVo.star = dict.star;
            teamVo.team = dict.team;
            // heroId is turned into a string for the lookup; with no matching DictHero row, index
            // [0] throws ArgumentOutOfRangeException.
            DictHero dictHero = (DictHero)DictManager.findData<DictHero>(new string[] { "id" },
                new object[] { dict.heroId + string.Empty })[0];
            teamVo.npcTypeId = dictHero.heroTypeId;
            teamVo.level = dict.heroLevel;
            teamVo.heroId = dict.heroId;
            teamVo.blood = dict.blood;
            // Health starts full: maxBlood equals the configured blood.
            teamVo.maxBlood = dict.blood;
            StoryHeroCtrl ctrl = go.AddComponent<StoryHeroCtrl>();
            //初始化第几幕和剧情说明
            ArrayList stepList = DictManager.findData<DictStorySteps>(new string[] { "heroId" }, new object[] { dict.id });
            // Maps stepId to its group, so several rows with the same stepId append, in row order,
            // to one StoryHeroShowSteps component's steps list.
            Dictionary<int, StoryHeroShowSteps> storyList = new Dictionary<int, StoryHeroShowSteps>();
            foreach (DictStorySteps steps in stepList)
            {
                int step = steps.stepId;
                StoryHeroShowSteps nowStory = null;
                if (storyList.ContainsKey(step))
                {
                    nowStory = storyList[step];
                }
                else
                {
                    nowStory = go.AddComponent<StoryHeroShowSteps>();
                    nowStory.storyIndex = step;
                    storyList.Add(step, nowStory);
                }
                float waitTime = steps.waitTime;
                // Read as a float and cast to int in each case that sets it; types 7 and 9 to 18
                // never set it.
                float startNewStoryIndex = steps.startNewStoryIndex;
                // Only types 1 to 7 add a step. Any other value adds nothing, but the group for
                // its stepId has already been created.
                switch (steps.type)
                {
                    case 1:
                        StoryHeroShowInBattle createHero = go.AddComponent<StoryHeroShowInBattle>();
                        createHero.waitTime = waitTime;
                        createHero.logClick = steps.logClickId;
                        createHero.logStep = steps.logStepId;
                        createHero.playSoundId = steps.playSoundId;
                        createHero.startNewStoryIndex = (int)startNewStoryIndex;
                        createHero.effName = steps.inEff;
                        createHero.effWaitTime = steps.time;

                        string[] posArray = steps.initPos.Split(new char[] { ',' });//initPos;字段填写成" 1.5 , 0 , 27 "的模式
                        // float.Parse uses the current culture and accepts the surrounding spaces;
                        // fewer than three comma parts throws IndexOutOfRangeException.
                        Vector3 pp = new Vector3(float.Parse(posArray[0]), float.Parse(posArray[1]), float.Parse(posArray[2]));
                        createHero.initPosition = pp;

                        posArray = steps.lookAtPos.Split(new char[] { ',' });
                        // A new empty GameObject is created for each such row, only to act as the
                        // hero's look-at point.
                        GameObject look = new GameObject();
                        look.transform.position = new Vector3(float.Parse(posArray[0]), float.Parse(posArray[1]), float.Parse(posArray[2]));
                        createHero.heroLookAt = look.transform;
                        nowStory.steps.Add(createHero);
                        break;
                    case 2:
                        StoryHeroShowMoveHandler handler = go.AddComponent<StoryHeroShowMoveHandler>();
                        handler.waitTime = waitTime;
                        handler.logClick = steps.logClickId;
                        handler.logStep = steps.logStepId;
                        handler.playSoundId = steps.playSoundId;
                        handler.startNewStoryIndex = (int)startNewStoryIndex;
                        handler.isLookAt = steps.isLookAtTarget;
                        // path holds points split by '|' and coordinates split by ',';
                        // "0,0,0|1,0,2" yields two points, (0,0,0) and (1,0,2).
                        string[] pos = steps.path.Split(new char[] { '|' });
                        List<Vector3> temp = new List<Vector3>();
                        foreach (string p in pos)
                        {
                            string[] v = p.Split(new char[] { ',' });
                            Vector3 v3 = new Vector3(float.Parse(v[0]), float.Parse(v[1]), float.Parse(v[2]));
                            temp.Add(v3);
                        }
                        handler.paths = temp;
                        handler.time = steps.time;
                        handler.playName = steps.playName;
                        nowStory.steps.Add(handler);
                        break;
                    case 3:
                        StoryHeroShowTalk showTalk = go.AddComponent<StoryHeroShowTalk>();
                        // The talk step takes its finish flag from the addBuffType column: 1 gives
                        // true, any other value false.
                        showTalk.isFinish = steps.addBuffType == 1 ? true : false;
                        showTalk.waitTime = waitTime;
                        showTalk.logClick = steps.logClickId;
                        showTalk.logStep = steps.logStepId;
                        showTalk.playSoundId = steps.playSoundId;
                        showTalk.startNewStoryIndex = (int)startNewStoryIndex;
                        showTalk.name = steps.talkName;
                        // The hero id for the talk comes from the float time column as text; 1001
                        // becomes "1001".
                        showTalk.heroId = steps.time + string.Empty;
                        showTalk.text = steps.talkText;
                        nowStory.steps.Add(showTalk);
                        break;
                    case 4:
                        StoryHeroShowAttack attack = go.AddComponent<StoryHeroShowAttack>();
                        attack.waitTime = waitTime;
                        attack.logClick = steps.logClickId;
                        attack.logStep = steps.logStepId;
                        attack.playSoundId = steps.playSoundId;
                        attack.startNewStoryIndex = (int)startNewStoryIndex;
                        attack.skillId = steps.attackSkillId;
                        attack.playName = steps.attackPlayName;
                        // The url column holds the crit flag here: null or the literal text "null"
                        // gives 0, otherwise int.Parse, which throws on non-numeric text.
                        if (steps.url != null && !steps.url.Equals("null")) {
                            attack.isBaoji = int.Parse(steps.url);
                        }
                        else
                        {
                            attack.isBaoji = 0;
                        }
                        attack.selfMagic = steps.selfMagic;
                        attack.addBuffType = steps.addBuffType;
                        attack.addBuffTime = steps.addBuffTime;
                        attack.time = steps.time;
                        // goPosition is set only when attackGoPos is non-empty, and backPosition
                        // is then zeroed.
                        if (steps.attackGoPos != null && steps.attackGoPos != string.Empty)
                        {
                            string[] posArray2 = steps.attackGoPos.Split(new char[] { ',' });
                            attack.goPosition = new Vector3(float.Parse(posArray2[0]), float.Parse(posArray2[1]), float.Parse(posArray2[2]));
                            attack.backPosition = Vector3.zero;
                        }
                        // The three lists are parallel by index: hitNums and addPowers need at
                        // least as many entries as targets, or the loop throws
                        // IndexOutOfRangeException. Example: "2,5" / "1.5,2" / "10,20" adds "h2"
                        // (1.5, 10) and "h5" (2, 20).
                        string[] tar = steps.attackTargets.Split(new char[] { ',' });
                        string[] hit = steps.attackHitNums.Split(new char[] { ',' });
                        string[] addP = steps.attackHitAddPowers.Split(new char[] { ',' });
                        for (int i = 0; i < tar.Length;i++ )
                        {
                            attack.targets.Add("h" + tar[i]);
                            // Attack hit values go through float.Parse; the skill and kaer loops
                            // use int.Parse, so "1.5" is accepted only here.
                            attack.hitNum.Add(float.Parse(hit[i]));
                            attack.addPower.Add(int.Parse(addP[i]));
                        }
                        nowStory.steps.Add(attack);
                        break;
                    case 5:
                        StoryHeroShowSkill skill = go.AddComponent<StoryHeroShowSkill>();
                        skill.waitTime = waitTime;
                        skill.logClick = steps.logClickId;
                        skill.logStep = steps.logStepId;
                        skill.playSoundId = steps.playSoundId;
                        skill.startNewStoryIndex = (int)startNewStoryIndex;
                        skill.skillId = steps.attackSkillId;
                        skill.addBuffType = steps.addBuffType;
                        skill.addBuffTime = steps.addBuffTime;
                        skill.time = steps.time;
                        skill.playName = steps.attackPlayName;
                        string[] tar2 = steps.attackTargets.Split(new char[] { ',' });
                        string[] hit2 = steps.attackHitNums.Split(new char[] { ',' });
                        string[] addP2 = steps.attackHitAddPowers.Split(new char[] { ',' });
                        for (int i = 0; i < tar2.Length; i++)
                        {
                            skill.targets.Add("h" + tar2[i]);
                            skill.hitNum.Add(int.Parse(hit2[i]));
                            skill.addPower.Add(int.Parse(addP2[i]));
                        }
                        if (steps.attackGoPos != null && steps.attackGoPos != string.Empty)
                        {
                            string[] posArray2 = steps.attackGoPos.Split(new char[] { ',' });
                            skill.goPosition = new Vector3(float.Parse(posArray2[0]), float.Parse(posArray2[1]), float.Parse(posArray2[2]));
                            skill.backPosition = Vector3.zero;
                        }
                        nowStory.steps.Add(skill);
                        break;
                    case 6:
                        StoryShowKaer kaerSkill =go.AddComponent<StoryShowKaer>();
                        kaerSkill.waitTime = waitTime;
                        kaerSkill.logClick = steps.logClickId;
                        kaerSkill.logStep = steps.logStepId;
                        kaerSkill.playSoundId = steps.playSoundId;
                        kaerSkill.startNewStoryIndex = (int)startNewStoryIndex;
                        kaerSkill.skillId = steps.attackSkillId;
                        kaerSkill.addBuffType = steps.addBuffType;
                        kaerSkill.addBuffTime = steps.addBuffTime;
                        // The offset is set only when initPos is non-empty.
                        if (steps.initPos != null && steps.initPos != string.Empty)
                        {
                            string[] posArray2 = steps.initPos.Split(new char[] { ',' });
                            kaerSkill.offset = new Vector3(float.Parse(posArray2[0]), float.Parse(posArray2[1]), float.Parse(posArray2[2]));
                        }
                        string[] tar3 = steps.attackTargets.Split(new char[] { ',' });
                        string[] hit3 = steps.attackHitNums.Split(new char[] { ',' });
                        string[] addP3 = steps.attackHitAddPowers.Split(new char[] { ',' });
                        for (int i = 0; i < tar3.Length; i++)
                        {
                            kaerSkill.targets.Add("h" + tar3[i]);
                            kaerSkill.hitNum.Add(int.Parse(hit3[i]));
                            kaerSkill.addPower.Add(int.Parse(addP3[i]));
                        }
                        nowStory.steps.Add(kaerSkill);
                        break;
                    case 7:
                        // The scene-load step uses steps.waitTime directly, and no
                        // startNewStoryIndex is set.
                        StroyLoadScene loadCamera = go.AddComponent<StroyLoadScene>();
                        loadCamera.waitTime = steps.waitTime;
                        loadCamera.logClick = steps.logClickId;
                        loadCamera.logStep = steps.logStepId;
                        loadCamera.playSoundId = steps.playSoundId;
                        loadCamera.sceneName = steps.sceneName;
                        nowStory.steps.Add(loadCamera);
                        break;
                }
            }
            // Groups go into allStep in the dictionary's enumeration order, without sorting by
            // stepId; each group keeps its own storyIndex.
            foreach (int key in storyList.Keys)
            {
                ctrl.allStep.Add(storyList[key]);
            }
            // Registers the hero with StoryCtrl for the story run.
            storyCtrl.heros.Add(go.transform);
        }

    }

    private void loadCameras()
    {
        // Takes the first isCamera 1 row for this storyId; with none, index [0] throws
        // ArgumentOutOfRangeException.
        DictStoryHeros dictCamera = (DictStoryHeros)DictManager.findData<DictStoryHeros>(new string[] { "storyId", "isCamera" }, new object[] { storyId, 1 })[0];
        // Every camera and scene step is added to the object named "w", which must have a Camera
        // component.
        GameObject battle = GameObject.Find("w");

        battleCamera = battle.GetComponent<Camera>();
        StoryHeroCtrl ctrl = battle.AddComponent<StoryHeroCtrl>();
        ArrayList stepList = DictManager.findData<DictStorySteps>(new string[] { "heroId" }, new object[] { dictCamera.id });
        // Grouped by stepId the same way as in loadHeros.
        Dictionary<int, StoryHeroShowSteps> storyList = new Dictionary<int, StoryHeroShowSteps>();
        foreach (DictStorySteps steps in stepList)
        {
            int step = steps.stepId;
            StoryHeroShowSteps nowStory = null;
            if (storyList.ContainsKey(step))
            {
                nowStory = storyList[step];
            }
            else
            {
                nowStory = battle.AddComponent<StoryHeroShowSteps>();
                nowStory.storyIndex = step;
                storyList.Add(step, nowStory);
            }
            float waitTime = steps.waitTime;
            float startNewStoryIndex = steps.startNewStoryIndex;
            // Handles types 8 to 12 and 14 to 18; 13 and any other value add nothing.
            switch (steps.type)
            {
                case 8:
                    StoryCameraHandler cameraHandler = battle.AddComponent<StoryCameraHandler>();
                    cameraHandler.waitTime = waitTime;
                    cameraHandler.logClick = steps.logClickId;
                    cameraHandler.logStep = steps.logStepId;
                    cameraHandler.playSoundId = steps.playSoundId;
                    cameraHandler.startNewStoryIndex = (int)startNewStoryIndex;
                    // paths is set only when path is non-empty; otherwise cameraMove finds it null
                    // or empty, starts no tween and never reaches moveFinish.
                    if (steps.path != null && steps.path != string.Empty)
                    {
                        string[] pos = steps.path.Split(new char[] { '|' });
                        List<Vector3> temp = new List<Vector3>();
                        foreach (string p in pos)
                        {
                            string[] v = p.Split(new char[] { ',' });
                            Vector3 v3 = new Vector3(float.Parse(v[0]), float.Parse(v[1]), float.Parse(v[2]));
                            temp.Add(v3);
                        }
                        cameraHandler.paths = temp;
                    }
                    cameraHandler.time = steps.time;
                    cameraHandler.playName = steps.playName;
                    // When left unset, cameraRot stays all zero, which moveFinish treats as no
                    // rotation.
                    if (steps.cameraFollowRot != null && steps.cameraFollowRot != string.Empty)
                    {
                        string[] rotes = steps.cameraFollowRot.Split(new char[] { ',' });
                        cameraHandler.cameraRot = new Vector3(float.Parse(rotes[0]), float.Parse(rotes[1]), float.Parse(rotes[2]));
                    }
                    nowStory.steps.Add(cameraHandler);
                    break;
                case 9:
                    StoryCamerFollowHandler camerFollowHandler = battle.AddComponent<StoryCamerFollowHandler>();
                    camerFollowHandler.waitTime = waitTime;
                    camerFollowHandler.logClick = steps.logClickId;
                    camerFollowHandler.logStep = steps.logStepId;
                    camerFollowHandler.playSoundId = steps.playSoundId;
                    // Follow steps need cameraFollowPos, cameraFollowFloatPos and cameraFollowRot,
                    // each with three comma parts; a missing one throws here.
                    string[] pos2 = steps.cameraFollowPos.Split(new char[] { ',' });
                    string[] floatpos = steps.cameraFollowFloatPos.Split(new char[] { ',' });
                    string[] rote = steps.cameraFollowRot.Split(new char[] { ',' });
                    // The follow target is resolved once, at load time, so an object with that
                    // name, such as a hero "h" + id, must already exist.
                    camerFollowHandler.t = GameObject.Find(steps.cameraFollowName).transform;
                    camerFollowHandler.pos = new Vector3(float.Parse(pos2[0]), float.Parse(pos2[1]), float.Parse(pos2[2]));
                    camerFollowHandler.floatPos = new Vector3(float.Parse(floatpos[0]), float.Parse(floatpos[1]), float.Parse(floatpos[2]));
                    camerFollowHandler.cameraRot = new Vector3(float.Parse(rote[0]), float.Parse(rote[1]), float.Parse(rote[2]));
                    camerFollowHandler.time = steps.time;
                    nowStory.steps.Add(camerFollowHandler);
                    break;
                case 10:
                    StoryAddObj addObj = battle.AddComponent<StoryAddObj>();
                    addObj.waitTime = waitTime;
                    addObj.logClick = steps.logClickId;
                    addObj.logStep = steps.logStepId;
                    addObj.playSoundId = steps.playSoundId;
                    addObj.time = steps.time;
                    // thingName gives the parent and url gives the object to add.
                    addObj.parentName = steps.thingName;
                    addObj.objName = steps.url;
                    string[] tar4 = steps.initPos.Split(new char[] { ',' });
                    Vector3 pos3 = new Vector3(float.Parse(tar4[0]), float.Parse(tar4[1]), float.Parse(tar4[2]));
                    addObj.initPos = pos3;
                    nowStory.steps.Add(addObj);
                    break;
                case 11:
                    StoryRemoveThingHandler romveThing = battle.AddComponent<StoryRemoveThingHandler>();
                    romveThing.waitTime = waitTime;
                    romveThing.logClick = steps.logClickId;
                    romveThing.logStep = steps.logStepId;
                    romveThing.playSoundId = steps.playSoundId;
                    romveThing.objName = steps.thingName;
                    nowStory.steps.Add(romveThing);
                    break;
                case 12:
                    StoryTalkPop talkPop = battle.AddComponent<StoryTalkPop>();
                    talkPop.waitTime = waitTime;
                    talkPop.logClick = steps.logClickId;
                    talkPop.logStep = steps.logStepId;
                    talkPop.playSoundId = steps.playSoundId;
                    talkPop.thingName = steps.thingName;
                    talkPop.url = steps.url;
                    talkPop.time = steps.time;
                    // initPos is optional, but lookAtPos is always parsed into offSet and must
                    // hold three numbers.
                    if (steps.initPos != null && steps.initPos != string.Empty)
                    {
                        string[] tar5 = steps.initPos.Split(new char[] { ',' });
                        Vector3 pos4 = new Vector3(float.Parse(tar5[0]), float.Parse(tar5[1]), float.Parse(tar5[2]));
                        talkPop.inisPos = pos4;
                    }
                    string[] tar6 = steps.lookAtPos.Split(new char[] { ',' });
                    Vector3 pos5 = new Vector3(float.Parse(tar6[0]), float.Parse(tar6[1]), float.Parse(tar6[2]));
                    talkPop.offSet = pos5;
                    nowStory.steps.Add(talkPop);
                    break;
                case 14:
                    StoryCameraAttack attack = battle.AddComponent<StoryCameraAttack>();
                    attack.waitTime = waitTime;
                    attack.logClick = steps.logClickId;
                    attack.logStep = steps.logStepId;
                    attack.playSoundId = steps.playSoundId;
                    attack.startNewStoryIndex = (int)startNewStoryIndex;
                    attack.skillId = steps.attackSkillId;
                    string[] tar = steps.attackTargets.Split(new char[] { ',' });
                    string[] hit = steps.attackHitNums.Split(new char[] { ',' });
                    string[] addP = steps.attackHitAddPowers.Split(new char[] { ',' });
                    for (int i = 0; i < tar.Length; i++)
                    {
                        attack.targets.Add("h" + tar[i]);
                        attack.hitNum.Add(int.Parse(hit[i]));
                        attack.addPower.Add(int.Parse(addP[i]));
                    }
                    nowStory.steps.Add(attack);
                    break;
                case 15:
                    // The finish step is added with no fields set.
                    StoryFinish finish = battle.AddComponent<StoryFinish>();
                    nowStory.steps.Add(finish);
                    break;
                case 16:
                    StoryItemShow show = battle.AddComponent<StoryItemShow>();
                    show.waitTime = waitTime;
                    show.logClick = steps.logClickId;
                    show.logStep = steps.logStepId;
                    show.playSoundId = steps.playSoundId;
                    show.startNewStoryIndex = (int)startNewStoryIndex;
                    show.time = steps.time;
                    show.name = steps.thingName;
                    // Both positions are set only when attackGoPos is non-empty, and attackBackPos
                    // must then hold three numbers too.
                    if (steps.attackGoPos != null && steps.attackGoPos != string.Empty)
                    {
                        string[] posArray = steps.attackGoPos.Split(new char[] { ',' });
                        string[] posArray2 = steps.attackBackPos.Split(new char[] { ',' });
                        show.initPos = new Vector3(float.Parse(posArray[0]), float.Parse(posArray[1]), float.Parse(posArray[2]));
                        show.targetPos = new Vector3(float.Parse(posArray2[0]), float.Parse(posArray2[1]), float.Parse(posArray2[2]));
                    }
                    nowStory.steps.Add(show);
                    break;
                case 17:
                    StoryRoundHandler round = battle.AddComponent<StoryRoundHandler>();
                    // The round label comes from the playName column.
                    round.nowRound = steps.playName;
                    round.waitTime = waitTime;
                    round.logClick = steps.logClickId;
                    round.logStep = steps.logStepId;
                    round.playSoundId = steps.playSoundId;
                    nowStory.steps.Add(round);
                    break;
                case 18:
                    StoryPlaySoundHandler sound = battle.AddComponent<StoryPlaySoundHandler>();
                    sound.playName = steps.playName;
                    sound.waitTime = waitTime;
                    sound.waitTime = waitTime;
                    sound.logClick = steps.logClickId;
                    sound.logStep = steps.logStepId;
                    nowStory.steps.Add(sound);
                    break;
            }
        }
        // Same ordering as in loadHeros: enumeration order, not sorted by stepId.
        foreach (int key in storyList.Keys)
        {
            ctrl.allStep.Add(storyList[key]);
        }
        // Registers "w" as the story's camera object for StoryCtrl.
        storyCtrl.cameras.Add(battle.transform);

    }
}
