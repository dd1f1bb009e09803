/*
 * Battle-win panel. SetViewData stores the response and star count, places and reveals the stars
 * (battle types 23 and 21 show only the win texture), and builds six hero result rows. It then
 * fills the coin, exp and team-exp bar from condition entries of type 1. A background click either
 * exits through the arena handler (type 21) or opens the loot panel with the same data. In both
 * cases it removes this panel and calls BattleConst.clean.
 */
using UnityEngine;
using System.Collections;
using System;
using Y4;
using I10NLibrary.Extensions;

public class FightWinHandler : ExtendedMonoBehaviour
{
    public UILabel coinValueLabel;
    public UILabel expValueLabel;
    public UISlider scorllBar;
    public UILabel scorllBarLabel;
    public UITable Table;
    public GameObject uiBg;
    public ReponseBody _data;
    public int _star;

    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public UITexture fightWin;
    public UILabel expLb;
    public UILabel coinLb;

    /// <summary>
    /// The 1-based step of the star reveal. SetViewData resets it to 1.
    /// </summary>
    private int curPlay = 1;

    void Start()
    {
        expLb.text = _("战队经验值");
        coinLb.text = _("战斗获得金币");
        SoundManager.play("fightWin", gameObject, true, true);
    }


    /// <summary>
    /// PlayAction and OnFinish call each other until curPlay exceeds _star, revealing all stars in
    /// one call. Traced: 1 star shows star2; 2 stars show star3 then star1; 3 stars show star2,
    /// star1, star3.
    /// </summary>
    void PlayAction()
    {
        // A star count of 0 or less reveals nothing.
        if(curPlay > _star)
        {
            return;
        }
        GameObject obj = null;
        if (curPlay == 1)
        {
            if (_star == 2)
            {
                obj = star3;
                star3.SetActive(true);
            }
            else
            {
                obj = star2;
                star2.SetActive(true);
            }
        }
        else if (curPlay == 2)
        {
            obj = star1;
            star1.SetActive(true);
        }
        else if(curPlay == 3)
        {
            obj = star3;
            star3.SetActive(true);
        }
        OnFinish();
    }
    void OnFinish()
    {
        curPlay++;
        PlayAction();
    }
    public void SetViewData(ReponseBody data,int star)
    {
        _data = data;
        _star = star;
        UIEventListener.Get(uiBg).onClick = ClickHandler;
        curPlay = 1;
        star1.SetActive(false);
        star2.SetActive(false);
        star3.SetActive(false);
        // Positions: one star at the center, two stars at x -84 and 75, three stars in an arc with
        // the middle one lower (y 298 against 328).
        if (_star == 1)
        {
            star2.transform.localPosition = new Vector3(0,318,0);
        }
        else if(_star == 2)
        {
            star1.transform.localPosition = new Vector3(-84, 318, 0);
            star3.transform.localPosition = new Vector3(75,318,0);
        }
        else if(_star == 3)
        {
            star1.transform.localPosition = new Vector3(-116, 328, 0);
            star2.transform.localPosition = new Vector3(1, 298, 0);
            star3.transform.localPosition = new Vector3(116, 328, 0);
        }
        if (BattleHandler.battleType == 23 || BattleHandler.battleType == 21)
        {
            showFightWin();
        }
        else
        {
            PlayAction();
        }
        // The labels read "0" unless a matching condition overwrites them below.
        coinValueLabel.text = "0";
        expValueLabel.text = "0";

        // For type 21, the on-team heroes for this function's fight type are appended to
        // _data.instHero, so they get rows too. The same changed data later goes to the loot
        // panel.
        if (BattleHandler.battleType == 21)
        {
            DictFunction dictFunction = DictManager.getDataById<DictFunction>(BattleHandler.battleType + string.Empty);
            ArrayList list = DataLogic.getOnTeamHero(dictFunction.fightTypeId + string.Empty);
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
			    {
                    _data.instHero.Add(list[i] as InstHero);
			    }
                
            }
        }

        // Always six rows. Indexes past the hero count pass null, which shows an empty placeholder
        // row.
        for (int i = 0; i < 6; i++)
        {
            GameObject item = NGUITools.AddChild(Table.gameObject, ResManager.getRes("fightResult/itemResult") as GameObject);
            if (_data != null && i < _data.instHero.Count)
            {
                item.GetComponent<ResultItemHandler>().setInfo(_data.instHero[i], _data);
            }
            else
            {
                item.GetComponent<ResultItemHandler>().setInfo(null, _data);
            }
        }
        Table.Reposition();

        if(_data != null)
        {
            foreach (var item in _data.condition)
            {
                int type = int.Parse(item.conditionTypeId);
                string obj = item.conditionObj;
                string value = item.conditionValue;
                if (type == 1)
                {
                    DictPlayerBaseProp dictPlayerBaseProp = DictManager.getDataById<DictPlayerBaseProp>(obj);
                    // Prop ids are compared as strings: "2" fills the coin label and "1" fills the
                    // team exp.
                    if (dictPlayerBaseProp.id == 2+string.Empty)
                    {
                        coinValueLabel.text = "[FFDE00]" + ((int)float.Parse(value));
                    }
                    else if (dictPlayerBaseProp.id == 1+string.Empty)
                    {
                        expValueLabel.text = "[FFDE00]" + ((int)float.Parse(value));                        
                        DictTeamLevelUp dictTeamLevelUp = DictManager.getDataById<DictTeamLevelUp>(_data.instPlayerTeam[0].level);
                        float oldexp = 0;
                        if (int.Parse(_data.instPlayerTeam[0].level) > 1)
                        {
                            oldexp = DictManager.getDataById<DictTeamLevelUp>((int.Parse(_data.instPlayerTeam[0].level) - 1) + string.Empty).exp;
                        }
                        if (dictTeamLevelUp != null)
                        {
                            // Bar value is current team exp over the exp of the current level's
                            // entry. 150 of 300 gives 0.5 and the label "150/300".
                            scorllBar.value = float.Parse(_data.instPlayerTeam[0].exp) / dictTeamLevelUp.exp;
                            scorllBarLabel.text = (int)(float.Parse(_data.instPlayerTeam[0].exp)) + "/" + dictTeamLevelUp.exp;
                        }
                    }
                }
            }
        }
    }

    private void showFightWin()
    {
        star1.SetActive(false);
        star2.SetActive(false);
        star3.SetActive(false);
        fightWin.enabled = true;
    }

    void ClickHandler(GameObject obj)
    {
        if (BattleHandler.battleType == 21)
        {
            BloodArenaHandler.Instance.ExitBattle();
            GameUiHandler.instance.RemoveToGameUi(gameObject, 0);
        }
        else
        {
            GameObject _obj = GameUiHandler.instance.AddToGameUi(ResManager.getRes("fightResult/fightWinThing") as GameObject);
            _obj.GetComponent<FightWinThingHandler>().SetInfo(_data);
            GameUiHandler.instance.RemoveToGameUi(gameObject, 0);
        }
        // Runs after either branch.
        BattleConst.clean();
    }

}
