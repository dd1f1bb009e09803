/*
 * Drives a test scene for browsing NPC models, their skills and their animations. AfterStart fills
 * two dropdown grids, one with two type entries and one with every distinct DictFightNpc id.
 * Picking an id either asks the object named battle to load that hero and labels the skill
 * buttons, or instantiates the model from resources and labels one button per animation clip. The
 * skill and action radio buttons set curType, which also decides whether Update moves the camera
 * with WASD. heroId, heroObj and heroAnim are shared across these handlers, so a model must be
 * loaded before its action buttons are filled or played.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Y4;

public class CheckEditor : MonoBehaviour {

    public Animation heroAnim;
    public List<UILabel> skillTextList;
    public List<UILabel> actionTextList;

    public GameObject heroTypeObj;
    public UIGrid typeGrid;
    public UILabel selectHeroTypeLabel;

    public GameObject heroIdItem;
    public UIGrid heroIdsGrid;
    public UILabel selectHeroIdLabel;
    public UILabel selectHeroName;


    public UILabel tips;

    public GameObject actionbtns;
    public GameObject skillbtns;

    public Transform mainCam;
    public Transform targetCube;
    private string heroId;
    private GameObject heroObj;
    /// <summary>
    /// Set in Awake; the last instance to wake replaces any earlier one.
    /// </summary>
    public static CheckEditor Instance;
    private enum skillOrAction
    {
        skill = 0,
        action = 1,
    }
    /// <summary>
    /// Defaults to skill (0), so Update's WASD camera control is on until the action radio button
    /// is clicked.
    /// </summary>
    private skillOrAction curType;

    /// <summary>
    /// Per-frame step factors: A and D move speed units, W and S move speed*speed2 of the
    /// camera-to-target vector, 0.005 with these defaults.
    /// </summary>
    public float speed = 0.01f;
    public float speed2 = 0.5f;
    private Vector3 bornPos = new Vector3(0, -5, 0);
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Runs only when iterated, for example through StartCoroutine; AfterStart then waits until the
    /// end of the current frame.
    /// </summary>
    public IEnumerator OnStart()
    {
        yield return new WaitForEndOfFrame();
        AfterStart();
    }

    void AfterStart()
    {
        // Replaces the global player with a fresh team whose level is the string "100".
        GlobalDataManager.player = new InstPlayerTeam();
        GlobalDataManager.player.level = "100";

        //HeroType
        Common.ClearChildren(typeGrid.gameObject);
        // Two type entries are built from the same template, each calling OnHeroTypeClick with its
        // label text when clicked.
        GameObject heroTypeTemp = GameObject.Instantiate(heroTypeObj) as GameObject;
        heroTypeTemp.GetComponent<UILabel>().text = "英雄人物";
        heroTypeTemp.GetComponent<HeroTypeSelect>().SetItemInfo(OnHeroTypeClick);
        Common.AddChild(typeGrid.gameObject, heroTypeTemp, false);
        heroTypeTemp = GameObject.Instantiate(heroTypeObj) as GameObject;
        heroTypeTemp.GetComponent<UILabel>().text = "小怪人物";
        heroTypeTemp.GetComponent<HeroTypeSelect>().SetItemInfo(OnHeroTypeClick);
        Common.AddChild(typeGrid.gameObject, heroTypeTemp, false);
        typeGrid.Reposition();
        // The grid's grandparent is the dropdown panel; it starts hidden and OnHeroTypeSelect
        // toggles it.
        typeGrid.transform.parent.parent.gameObject.SetActive(false);

        //HeroId
        List<int> heroIds = new List<int>();
        List<DictFightNpc> npcList = DictManager.GetObjcetListByClass<DictFightNpc>();
        if (null != npcList)
        {
            foreach (DictFightNpc item in npcList)
            {
                // int.Parse throws on an id that is not an integer, and the Contains check drops
                // repeated ids, so each NPC id is listed once.
                int id = int.Parse(item.id);
                if (!heroIds.Contains(id))
                {
                    heroIds.Add(id);
                }                
            }
        }
        // Numeric sort: ids 9 and 10 list as 9, 10, not the string order 10, 9.
        heroIds.Sort();
        Common.ClearChildren(heroIdsGrid.gameObject);
        foreach (int item in heroIds)
        {
            heroTypeTemp = GameObject.Instantiate(heroIdItem) as GameObject;
            string name = DictManager.getDataById<DictFightNpc>(item.ToString()).npcName;
            // Label text is id-name, for example 1001-name; OnHeroIdItemClick splits it back apart
            // on '-'.
            heroTypeTemp.GetComponent<UILabel>().text = item + "-" + name;
            heroTypeTemp.GetComponent<HeroIdItem>().SetItemInfo(item, OnHeroIdItemClick);
            Common.AddChild(heroIdsGrid.gameObject, heroTypeTemp, false);
        }
        heroIdsGrid.Reposition();
        heroIdsGrid.transform.parent.parent.gameObject.SetActive(false);        
    }

    public void OnHeroTypeClick(string text)
    {
        selectHeroTypeLabel.text = text;
        typeGrid.transform.parent.parent.gameObject.SetActive(false);
    }
    public void OnHeroIdItemClick(int id, string text)
    {
        heroId = id.ToString();
        selectHeroIdLabel.text = text;
        // Index 1 is the part between the first and any second '-'; for 1001-name it is name.
        string name = text.Split('-')[1];
        selectHeroName.text = name;
        heroIdsGrid.transform.parent.parent.gameObject.SetActive(false);
        // Each branch runs only when its button panel is visible; the skill path hands loading to
        // battle's loaderHero, while the action path loads the model here.
        if (skillbtns.activeInHierarchy)
        {
            GameObject.Find("battle").SendMessage("loaderHero", heroId);
            //Skill btns
            SetSkillBtnsText(heroId);
        }
        if (actionbtns.activeInHierarchy)
        {
            LoadModelFromRes(heroId);
            //Action btns
            SetActionBtnsText();
        }
    }

    public void OnActionRadioBtnClick()
    {
        // Action mode turns off Update's camera keys; the loaded model carries RotateModelCamera
        // instead, and battle is told SwitchPanel false.
        curType = skillOrAction.action;
        LoadModelFromRes(heroId);
        SetActionBtnsText();
        GameObject.Find("battle").SendMessage("SwitchPanel", false);
    }
    public void OnSkillRadioBtnClick()
    {
        // Skill mode turns Update's camera keys back on and hands the current heroId to battle's
        // loaderHero.
        curType = skillOrAction.skill;
        GameObject.Find("battle").SendMessage("loaderHero", heroId);
        SetSkillBtnsText(heroId);
        GameObject.Find("battle").SendMessage("SwitchPanel", true);
    }

    //设置目前选择的英雄或小怪的所有动作按钮
    public void SetActionBtnsText()
    {
        ClearLabelText();
        List<string> aniNameList = new List<string>();
        // Animation enumerates its AnimationState entries, one per clip.
        IEnumerator iEn = heroAnim.GetEnumerator();
        while(iEn.MoveNext())
        {
            AnimationState item = iEn.Current as AnimationState;
            if (null != item)
            {
                if (string.IsNullOrEmpty(item.name))
                {
                    // An empty state name is renamed Die on the state itself, so it is listed
                    // under that name.
                    item.name = "Die";
                }
                if (!aniNameList.Contains(item.name))
                {
                    aniNameList.Add(item.name);
                }
            }
        }
        int i = 0;
        foreach (string item in aniNameList)
        {
            // Label i takes name i and its parent button is shown again after ClearLabelText hid
            // it; actionTextList needs at least as many labels as there are distinct names.
            actionTextList[i].transform.parent.gameObject.SetActive(true);
            actionTextList[i].text = item;
            i++;
        }
    }

    public void OnExitClick()
    {
       Application.Quit();
    }

    public void OnActionBtnClick(GameObject go)
    {
        // The animation name is the clicked button's child label text, as written by
        // SetActionBtnsText.
        string Ani_name = go.GetComponentInChildren<UILabel>().text;

        if (!string.IsNullOrEmpty(Ani_name))
        {
            PlayAnim(Ani_name);
        }
    }

    private void PlayAnim(string aniName)
    {
        if (null != heroAnim)
        {
            // GetClip returns null when the model has no clip of that name, and the tip is shown
            // instead of playing.
            AnimationClip ani_clip = heroAnim.GetClip(aniName);
            if (ani_clip == null)
            {
                SetTips("模型无该动画");
                return;
            }
            heroAnim.Play(aniName);
        }
    }

    public void SetTips(string tip)
    {
        tips.text = tip;
        // Fades the tip's alpha to 0 over 2 seconds; setting from after Begin restarts each fade
        // at full opacity even if an earlier fade had finished.
        TweenAlpha tweenAlpha = TweenAlpha.Begin(tips.gameObject, 2, 0);
        tweenAlpha.from = 1;
    }

    private void LoadModelFromRes(string heroId)
    {
        if (null != heroObj)
        {
            // The previous model is destroyed before loading, so only one model is shown at a
            // time.
            Destroy(heroObj);
        }
        // Models are looked up under hero/ plus the id, for example hero/1001.
        Object tempObj = ResManager.getRes("hero/" + heroId);
        if (tempObj != null)
            heroObj = GameObject.Instantiate(tempObj) as GameObject;

        if (null == heroObj)
        {
            return;
        }
        heroObj.transform.localPosition = bornPos;
        heroObj.transform.localScale = Vector3.one;
        Common.ChangeLayer(heroObj, 5);
        // RotateModelCamera lets swipes orbit the camera around this model and W/S move toward it.
        heroObj.AddComponent<RotateModelCamera>();
        heroObj.animation.Play("Idle1");

        // heroAnim now points at the new model, so SetActionBtnsText and PlayAnim read its clips;
        // callers fill the action labels only after this.
        heroAnim = heroObj.GetComponent<Animation>();
    }

    public void SetSkillBtnsText(string heroId)
    {
        ClearLabelText();
        // Fetches every DictFightNpcSkill row whose fightNpcId equals heroId.
        ArrayList skillList = DictManager.findData<DictFightNpcSkill>(
                                new string[1] { "fightNpcId" },
                                new object[1] { heroId });

        foreach (DictFightNpcSkill item in skillList)
        {
            DictSkill skillInfo = DictManager.getDataById<DictSkill>(item.skillId + string.Empty);
            // The button is found by the name btn_ plus the skill type id, and SkillViewBtn strips
            // that prefix to send the id back as attack_type; GameObject.Find sees only active
            // objects, and of two skills with one type the later name stays on the button.
            GameObject.Find("btn_" + skillInfo.skillTypeId).GetComponentInChildren<UILabel>().text = skillInfo.skillName;
        }
    }

    private void ClearLabelText()
    {
        // Skill labels are only emptied, while action buttons are emptied and hidden, so only the
        // current model's animations reappear.
        foreach (UILabel item in skillTextList)
        {
            item.text = string.Empty;
        }
        foreach (UILabel item in actionTextList)
        {
            item.text = string.Empty;
            item.transform.parent.gameObject.SetActive(false);
        }
    }

    public void OnHeroTypeSelect()
    {
        // Toggles the type dropdown panel, the same grandparent hidden in AfterStart and
        // OnHeroTypeClick.
        GameObject o = typeGrid.transform.parent.parent.gameObject;
        if (!o.activeInHierarchy)
        {
            o.SetActive(true);
        }
        else
        {
            o.SetActive(false);
        }
    }
    public void OnHeroIdSelect()
    {
        GameObject o = heroIdsGrid.transform.parent.parent.gameObject;
        if (!o.activeInHierarchy)
        {
            o.SetActive(true);
        }
        else
        {
            o.SetActive(false);
        }
    }

    void Update()
    {
        // In action mode the camera belongs to RotateModelCamera, so these keys do nothing.
        if (curType == skillOrAction.action)
        {
            return;
        }
        // W and S move a fixed fraction of the remaining distance each frame: at distance 10 with
        // the defaults a W frame moves 0.05. A and D strafe speed units per frame along the
        // camera's right axis.
        Vector3 vecA = targetCube.position - mainCam.position;
        if (Input.GetKey(KeyCode.W))
        {
            mainCam.Translate(vecA * speed * speed2, Space.World);
        }
        if (Input.GetKey(KeyCode.S))
        {
            mainCam.Translate(-vecA * speed * speed2, Space.World);
        }
        if (Input.GetKey(KeyCode.A))
        {
            mainCam.Translate(-mainCam.right * speed, Space.World);
        }
        if (Input.GetKey(KeyCode.D))
        {
            mainCam.Translate(mainCam.right * speed, Space.World);
        }
    }
}
