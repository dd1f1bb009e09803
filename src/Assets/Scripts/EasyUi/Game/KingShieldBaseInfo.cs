/*
 * Shows the king shield's level, experience bar, lit indicators and sacrifice counter, using
 * GuildHandler.kingShield and the faction level dictionary. Start caches the child labels and the
 * progress bar, then fills everything through initKingShieldInfo. It also subscribes to
 * ResetKingShieldInfo so the same refresh runs whenever that event fires, and OnDestroy removes
 * the subscription. The level button opens the sacrifice purchase panel.
 */
using Y4;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using I10NLibrary.Extensions;
public class KingShieldBaseInfo : ExtendedMonoBehaviour
{
    public UILabel levelLabel;
    public GameObject progressBarGo;
    public GameObject levelUpBtn;

    private UILabel baseInfoExpLabel;
    private UILabel levelUpBtnLabel;

    private UIProgressBar progressBar;

    private void Start()
    {
        // initKingShieldInfo uses these cached references, so it must not run before Start.
        baseInfoExpLabel = progressBarGo.transform.FindChild("expLabel").GetComponent<UILabel>();
        levelUpBtnLabel = levelUpBtn.transform.FindChild("Label").GetComponent<UILabel>();
        progressBar = progressBarGo.GetComponent<UIProgressBar>();
        initKingShieldInfo();
        EventManager.RegisterHandler(EventName.ResetKingShieldInfo, ResetKingShieldInfo);
    }

    void ResetKingShieldInfo(CustomEvent obj)
    {
        initKingShieldInfo();
    }

    public void initKingShieldInfo()
    {
        setLightInfo();
        // Takes the first dictionary row for the current level. If there is no row, daaList[0]
        // throws.
        ArrayList daaList = DictManager.findData<DictFactionShield>(new string[] { "level" }, new object[] { GuildHandler.kingShield.level });
        DictFactionShield shield=daaList[0] as DictFactionShield;
        levelLabel.text = shield.name + " " + GuildHandler.kingShield.level;
        
        baseInfoExpLabel.text = "[EAE0B5]" + GuildHandler.kingShield.exp + "/" + shield.maxExp; 
        progressBar.value = int.Parse(GuildHandler.kingShield.exp) / shield.maxExp;

        List<DictFactionLevel> levelList = DictManager.FindData<DictFactionLevel>(new string[] {"factionLevel" }, new object[] { GuildHandler.myFaction.factionLevel });
        // Each matching entry overwrites the button label, so the last one decides the limit
        // shown.
        foreach(DictFactionLevel factionLevel in levelList)
        {
            levelUpBtnLabel.text = string.Format(_("献祭荣誉 {0}/{1}"), GuildHandler.KingShieldDueTime, factionLevel.xianJiTimes);
        }

        // Assigned with =, so each refresh replaces the handler instead of adding another.
        UIEventListener.Get(levelUpBtn).onClick = levelBtnClick;
    }
    void setLightInfo()
    {
        KingShieldLightItem[] kingShieldLightItems = transform.FindChild("lightContainer").GetComponentsInChildren<KingShieldLightItem>();
        foreach(KingShieldLightItem kingShieldLightItem in kingShieldLightItems)
        {
            Transform subGo = kingShieldLightItem.gameObject.transform.FindChild("subLight");
            // indexOrder is zero-based. At level 3, the items with indexOrder 0, 1 and 2 are lit
            // with the sprite "Light" plus the shield state, and the rest are hidden.
            if(kingShieldLightItem.indexOrder+1<=int.Parse(GuildHandler.kingShield.level))
            {
               subGo.GetComponent<UISprite>().spriteName = "Light" + GuildHandler.kingShield.state;
               subGo.gameObject.SetActive(true);
            }
            else
            {
                subGo.gameObject.SetActive(false);
            }
        }
    }

    private void levelBtnClick(GameObject obj)
    {
        SoundManager.clickSound();
        GameObject kingShieldBuyPanelGo = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/guild/shieldBuyalert") as GameObject, 3, false);
        kingShieldBuyPanelGo.GetComponent<KingShieldBuyPanel>().setData();
    }
    private void OnDestroy()
    {
        EventManager.UnRegisterHandler(EventName.ResetKingShieldInfo, ResetKingShieldInfo);
    }

}
