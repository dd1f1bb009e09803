/*
 * Loot panel. SetInfo turns condition entries of type 2 into things and type 3 into heroes, and
 * fills the fixed slot array in order. It hides unused slots and shows the "no loot" label only
 * when nothing was found. It also replaces the global player with the response's first team entry.
 * A background click removes the panel and loads the pre-battle scene; after loading, it clears
 * checkpoint data and sends exit and win events.
 */
using UnityEngine;
using System.Collections;
using Y4;
using I10NLibrary.Extensions;
using System;

public class FightWinThingHandler : ExtendedMonoBehaviour
{
    public FightThingItemHandler[] list;
    public GameObject uiBg;
    public UILabel weiHuodeLabel;

    // Use this for initialization
    void Start()
    {
        weiHuodeLabel.text = _("这场战斗未获得任何战利品");
        if(uiBg != null)
        {
            UIEventListener.Get(uiBg).onClick = ClickHandler;
        }
    }

    public void SetInfo(ReponseBody data)
    {
        // The guide check runs before the null check, so it happens even with no data.
        if (!GlobalDataManager.isSkipGuide)
        {
            GuideLogic.ShowCheckPointGuide();
        }
        // This local list hides the slot-array field, which is reached through this.list below.
        ArrayList list = new ArrayList();
        bool isThing = false;
        if (data == null)
            return;
        foreach (var item in data.condition)
        {
            int type = int.Parse(item.conditionTypeId);
            if(type == 2)
            {
                // Only thingId and num matter here; the constructor id is "0".
                VoThings vo = new VoThings(0 + string.Empty);
                vo.thingId = item.conditionObj;
                vo.num = item.conditionValue;
                list.Add(vo);
                isThing = true;
            }
            else if (type == 3)
            {
                VoInstHero vohero = new VoInstHero(0 + string.Empty);
                vohero.heroId = item.conditionObj;
                vohero.level = item.conditionValue;
                list.Add(vohero);
                isThing = true;
            }
        }
        if(isThing)
        {
            weiHuodeLabel.enabled = false;
        }
        // Extra items are dropped and extra slots are deactivated. Three items in five slots fill
        // slots 0 to 2 and hide slots 3 and 4.
        for (int i = 0; i < this.list.Length; i++)
        {
            if(i < list.Count)
            {
                if (list[i] is VoThings)
                {
                    this.list[i].SetInfo(list[i] as VoThings);
                }
                else if(list[i] is VoInstHero)
                {
                    this.list[i].SetInfo(null, list[i] as VoInstHero);
                }
            }
            else
            {
                this.list[i].gameObject.SetActive(false);
            }
        }

        // Only done when a team entry exists; the first one replaces the global player.
        if(data.instPlayerTeam.Count > 0)
        {
            GlobalDataManager.player = data.instPlayerTeam[0];
        }
    }

    void ClickHandler(GameObject obj)
    {
        GameUiHandler.instance.RemoveToGameUi(gameObject, 0);
        // The callback runs after the scene loads. Type 1045 sends an extra event, and types 43,
        // 77 and 78 show the UI list again.
        SceneManager.LoadScene(BattleConst.oldeSceneName, delegate{
            GlobalDataManager.battleCheckPointData = null;
            EventManager.SendEvent(new BattleExit());
            EventManager.SendEvent(new BattleWinEvent());
            if(BattleHandler.battleType == 1045)
            {
                EventManager.SendEvent(new NonePlacePvpHoldEvent());
            }
            if(BattleHandler.battleType == 43 ||BattleHandler.battleType == 77 || BattleHandler.battleType == 78)
            {
            	GameUiHandler.instance.uiListShowHandler();
            }
        }, true, BattleHandler.battleType != 1045);
    }

}
