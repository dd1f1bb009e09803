/*
 * Builds and filters a scrollable NGUI table of hero items. Start wires four filter toggles and
 * their labels, then a coroutine creates one item per entry in HeroInfoThread.HeroInfoList and
 * keeps each item's handler in heroList. A toggle click sets typeHero and shows only the matching
 * items. An item click opens the hero panel for an owned hero, sends request "102" when the hero
 * can be obtained, or otherwise opens the up-star panel. A successful request rebuilds the list
 * and loads the zhaohuan scene to show the new hero.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class HeroListPanelHandler : MonoBehaviour
{
    public UITable table;

    public UIToggle allBtn;
    public UIToggle powerBtn;
    public UIToggle sharpBtn;
    public UIToggle memoryBtn;
    public UILabel all_Lb;
    public UILabel all_Lb1;
    public UILabel power_Lb;
    public UILabel power_Lb1;
    public UILabel sharp_Lb;
    public UILabel sharp_Lb1;
    public UILabel memory_Lb;
    public UILabel memory_Lb1;


    /// <summary>
    /// 0 shows every item; 1 to 3 are compared with each item's dictHero.heroTypeId in
    /// ShowHeroItem.
    /// </summary>
    public int typeHero;

    public GameObject resItemObj;

    /// <summary>
    /// LoadItem fills this in list order, and ShowHeroItem filters only the items it holds so far.
    /// </summary>
    private List<HerosListItemHandler> heroList = new List<HerosListItemHandler>();

    void Start()
    {
        UIEventListener.Get(allBtn.gameObject).onClick = ButtonHandler;
        UIEventListener.Get(powerBtn.gameObject).onClick = ButtonHandler;
        UIEventListener.Get(sharpBtn.gameObject).onClick = ButtonHandler;
        UIEventListener.Get(memoryBtn.gameObject).onClick = ButtonHandler;

        
        // The first label of each pair gets an NGUI colour tag before the name; the second shows
        // the plain name.
        all_Lb.text = "[EAE0B5]" + CharConfig.Instance.btnName_all;
        all_Lb1.text = CharConfig.Instance.btnName_all;
        power_Lb.text = "[EAE0B5]" + CharConfig.Instance.btnName_power;
        power_Lb1.text = CharConfig.Instance.btnName_power;
        sharp_Lb.text = "[EAE0B5]" + CharConfig.Instance.btnName_shape;
        sharp_Lb1.text = CharConfig.Instance.btnName_shape;
        memory_Lb.text = "[EAE0B5]" + CharConfig.Instance.btnName_memory;
        memory_Lb1.text = CharConfig.Instance.btnName_memory;

        SetInfo();
    }

    private void SetInfo()
    {
        StartCoroutine(LoadItem());
    }

    private void ButtonHandler(GameObject obj)
    {
        SoundManager.clickSound();

        // Springs the table's parent panel back to the origin, so each new filter is shown from
        // its start.
        SpringPanel.Begin(table.transform.parent.gameObject, new Vector3(0, 0, 0), 1.0f);

        // A click from any other object leaves typeHero and the shown items unchanged.
        if (obj == allBtn.gameObject)
        {
            typeHero = 0;
            ShowHeroItem();
        }
        else if (obj == powerBtn.gameObject)
        {
            typeHero = 1;
            ShowHeroItem();
        }
        else if (obj == sharpBtn.gameObject)
        {
            typeHero = 2;
            ShowHeroItem();
        }
        else if (obj == memoryBtn.gameObject)
        {
            typeHero = 3;
            ShowHeroItem();
        }
    }


    public IEnumerator LoadItem()
    {
        List<HeroInfoThread.HeroInfo> heroInfoList = HeroInfoThread.HeroInfoList;
        // Clearing both the table and heroList lets LoadItem run again, as GetHeroResult does,
        // without duplicating items.
        GameUiHandler.instance.RemoveTableAllChild(table);
		heroList.Clear();
        int index = 0;

        foreach (HeroInfoThread.HeroInfo heroInfo in heroInfoList)
        {
            // The index is incremented before the test, so a frame is yielded before items 19, 38,
            // 57 and so on. That gives 18 items in the first batch and 19 in each batch after it.
            if (++index > 18)
            {
                table.Reposition();
                index = 0;
                yield return 0;
            }

			GameObject gam = NGUITools.AddChild(table.gameObject, resItemObj);
			HerosListItemHandler handler = gam.GetComponent<HerosListItemHandler>();
			UIEventListener.Get(gam).onClick = ClickItemHandler;
			gam.name = "heroItem" + heroInfo.dictHero.id;

            handler.setInfo(heroInfo);
			heroList.Add(handler);

			table.Reposition();
        }

        // While a guide object exists, scrolling stays disabled once every item is built.
        if (GuideHandler.guideObj != null)
        {
            this.transform.GetComponentInChildren<UIScrollView>().enabled = false;
        }
    }

    private void ClickItemHandler(GameObject obj)
    {
        SoundManager.clickSound();

        HerosListItemHandler handler = obj.GetComponent<HerosListItemHandler>();

        // A hero counts as owned when instHero exists and its heroId is not empty; this panel is
        // removed before the hero panel opens.
        if (handler.heroInfo.instHero != null && handler.heroInfo.instHero.heroId != string.Empty)
        {
            GameUiHandler.instance.RemoveToGameUi(this.gameObject, 0.2f);
            GameObject herosPanel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/hero/herosPanel") as GameObject, 0, true);
            HerosPanelHandler panelHandler =  herosPanel.GetComponent<HerosPanelHandler>();
            panelHandler.SetInfo(handler.heroInfo.dictHero.id, 0);
        }
        else
        {
            if (handler.canGet)
            {
                // The hero id goes with the request, and GetHeroResult receives the response.
                Common.netRequest("102", GetHeroResult, true, new string[] { handler.heroInfo.dictHero.id });
            }
            else
            {
                // Unlike the owned case, this panel is not removed, so the up-star panel opens on
                // top of it.
                GameObject herosPanel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/hero/upStar/upStar") as GameObject, 0, true);
                UpstarPanelHandler panelHandler = herosPanel.GetComponent<UpstarPanelHandler>();
                panelHandler.SetInfo(handler.heroInfo.dictHero.id, 0);
            }
        }
    }

    private void ShowHeroItem()
    {
		for (int i = 0; i < heroList.Count; i++)
		{
			// An item without a dictHero stays hidden under every filter except 0.
			heroList[i].gameObject.SetActive(false);

            if (typeHero == 0)
            {
                heroList[i].gameObject.SetActive(true);
            }
            else
            {
				if (heroList[i].heroInfo.dictHero != null && heroList[i].heroInfo.dictHero.heroTypeId == typeHero)
                {
                    heroList[i].gameObject.SetActive(true);
                }
                else
                {
                    heroList[i].gameObject.SetActive(false);
                }
            }
        }
        table.Reposition();
    }

    private void GetHeroResult(Y4.ReponseBody data)
    {
        // Any flag other than 1 is ignored.
        if (data.flag == 1)
        {
            // LoadItem runs as a coroutine, so only its first batch exists when the loop below
            // starts.
            StartCoroutine(LoadItem());
            List<HeroInfoThread.HeroInfo> heroInfoList = HeroInfoThread.HeroInfoList;

            for (int u = 0; u < data.instHero.Count; u++)
            {
                for (int i = 0; i < heroInfoList.Count; i++)
                {
                    // Each returned hero whose id matches a list entry sets the new-hero flags and
                    // loads the zhaohuan scene.
                    if (heroInfoList[i].dictHero.id == data.instHero[u].heroId)
                    {
                        PubController.isOnlyShowHero = true;
                        PubController.newHeroId = "" + data.instHero[u].heroId;
                        SceneManager.LoadScene(SceneName.zhaohuan, null, true, true);
                    }
                }
            }
        }
    }
}
