/*
 * Shows a hero's awakening requirements. Tab buttons switch between material, task and fight
 * views, and the side panel lists the hero's stats and how many of the three requirements are met.
 * DataLogic.thingHandler and the AwakeUpdate event redraw this panel and the AwakePanel behind it;
 * both hooks are removed in OnDestroy. The awaken button sends request 192. On success it
 * refreshes the awakePanel object if it is found, then returns to the previous screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Y4;
using I10NLibrary;

public class AwakeChancePanel : MonoBehaviour
{
    public UpLevelHeroItem hero;
    public UILabel heroName;
    public UILabel heroLevel;
    public UILabel heroProp;
    public UILabel heroStateLb;
    public UILabel heroIntroduce;
    public GameObject awakeBtn;
    /// <summary>
    /// btnList, btnInnerList and viewList are matched by index, and a tab's position in btnList
    /// selects its view.
    /// </summary>
    public List<GameObject> btnList;
    public GameObject[] btnInnerList;
    public GameObject[] viewList;
    private VoInstHero voInstHero;

    void Start()
    {
        for (int i = 0; i < btnList.Count; i++)
        {
            UIEventListener.Get(btnList[i]).onClick = ClickHandler;
        }
        DataLogic.thingHandler += UpdateView;
        UIEventListener.Get(awakeBtn).onClick = AwakenHandler;
        EventManager.RegisterHandler(EventName.AwakeUpdate, UpdateHandler);

        awakeBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_awake;
    }

    private void AwakenHandler(GameObject obj)
    {
        Common.netRequest("192", body =>
        {
            if (body.flag == 1)
            {
                var panel = GameObject.Find("awakePanel");
                if (panel != null)
                {
                    var awakePanel = panel.GetComponent<AwakePanel>();
                    awakePanel.StartCoroutine(awakePanel.SetInfo(DataLogic.getHeroById(voInstHero.heroId)));
                }
                GameUiHandler.instance.returnBtnHandler();
            }
        }, true, voInstHero.heroId);
    }

    void ClickHandler(GameObject obj)
    {
        SetIndex(btnList.IndexOf(obj));
    }

    public void SetInfo(int index, VoInstHero vo)
    {
        voInstHero = vo;
        // voInstHero is stored first because SetIndex passes it to the chosen view.
        SetIndex(index);
        UpHeroInfo();
    }

    void SetIndex(int index)
    {
        for (int i = 0; i < viewList.Length; i++)
        {
            if (index == i)
            {
                // Unselected views are moved far off screen rather than deactivated.
                viewList[i].transform.localPosition = new Vector3(205.44f, -41.62f, 0.0f);
                btnInnerList[i].SetActive(true);
            }
            else
            {
                viewList[i].transform.localPosition = new Vector3(9000.0f, 9000.0f, 0.0f);
                btnInnerList[i].SetActive(false);
            }
        }
        // Index 0 is materials, 1 is tasks, and any other index is the fight view.
        if (index == 0)
        {
            viewList[index].GetComponent<AwakeMaterialView>().SetInfo(voInstHero);
        }
        else if (index == 1)
        {
            viewList[index].GetComponent<AwakeTaskView>().SetInfo(voInstHero);
        }
        else
        {
            viewList[index].GetComponent<AwakeFightView>().SetInfo(voInstHero);
        }
    }

    public void UpHeroInfo()
    {
        hero.SetInfo(voInstHero);
        heroName.text = "[" + ColorManager.getQualityColor(ColorManager.getRpColorByRpId(voInstHero.rpId)) + "]" + voInstHero.dictHero.name;
        heroLevel.text = CharConfig.Instance.level + "  " + voInstHero.level;

        heroIntroduce.text = "[869fa6]" + CharConfig.Instance.awakeInfo1;

        var amout = 0;
        
        //素材检测
        var isSource = AwakeLogic.isSourceFull(voInstHero.heroId);
        if (isSource)
        {
            amout += 1;
        }
        
        //任务检测
        var isTask = AwakeLogic.isTaskDone(voInstHero.heroId);
        if (isTask)
        {
            amout += 1;
        }
        
        //关卡检测
        var isCheckPoint = AwakeLogic.isCheckPointDone(voInstHero.heroId);
        if (isCheckPoint)
        {
            amout += 1;
        }
        
        var s = string.Empty;
        var protList = HeroSubPropLogic.GetHeroExtroProp(voInstHero);
        foreach (var vo in protList)
        {
            // Stats with a bonus get a green +value after the base value.
            if (vo.extroValue > 0)
            {
                s += "[EAE0B5]" + vo.propName + ": [-][FFDE00]" + GetNeed(vo.propValue) + "[-][61EA17] +" + GetNeed(vo.extroValue) + "[-]\n";
            }
            else
            {
                s += "[EAE0B5]" + vo.propName + ": [-][FFDE00]" + GetNeed(vo.propValue) + "[-]\n";
            }
        }

        heroProp.text = s;
        // The count is green only when all three checks pass (3/3); 2/3 or less is red.
        heroStateLb.text = CharConfig.Instance.awakeChance + (amout == 3 ? "[61EA17]" + amout : "[FF0000]" + amout) +
                        "/3";
    }

   

    /// <summary>
    /// Rounds up to one decimal, then the int cast drops the decimal: 12.34 gives 12.4 then 12,
    /// while 12.95 gives 13.
    /// </summary>
    private string GetNeed(float num)
    {
        return (int)(Mathf.Ceil(num * 10f) / 10f) + "";
    }

    void OnDestroy()
    {
        DataLogic.thingHandler -= UpdateView;
        EventManager.UnRegisterHandler(EventName.AwakeUpdate, UpdateHandler);
    }

    void UpdateHandler(CustomEvent obj)
    {
        UpdateView();
    }

    public void UpdateView()
    {
        // Skips the work while hidden, so data changes made on other screens do not redraw this
        // panel.
        if (gameObject == null || !gameObject.activeSelf)
        {
            return;
        }
        UpHeroInfo();
        // AwakePanel.instance is also redrawn, using the hero read fresh from DataLogic.
        StartCoroutine(AwakePanel.instance.SetInfo(DataLogic.getHeroById(voInstHero.heroId)));
    }


}
