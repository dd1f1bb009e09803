using System;
using System.Collections.Generic;
using UnityEngine;
using Y4;
using I10NLibrary.Extensions;

public class ChallengeEnemy : ExtendedMonoBehaviour
{
    public UILabel nameLbl;
    public UILabel remainLbl;
    public UILabel levelLbl;
    public UILabel challengebtnLbl;
    public UITable grid;
    public GameObject item;
    public GameObject bgItem;
    [NonSerialized]
    public int Level;
    private string userId;
    private bool isOccupied;
    private InstSpaceVoidPVP targetEnemy;
    private List<InstHero> enemyHeros;
    private InstKaer instKaer;
    private List<InstKaerElement> kaerElementList;
    private List<InstKaerEquip> kaerEqipList;
    private List<PlayerPVPHeroInfo> playerPVPHeroInfo;
    private ReponseBody data;
    public UILabel remchall;
    public UILabel chall;

    private void Awake()
    {
        this.remchall.GetComponentInChildren<UILabel>().text = @_("剩余挑战次数：");
        this.chall.GetComponentInChildren<UILabel>().text = @_("挑战");
    }

    private void GetTargetEnemyTeam_Handler(ReponseBody data)
    {
        if (data.flag == 0)
        {
            return;
        }
        this.data = data;
        if (data.instKaer.Count > 0)
        {
            this.instKaer = data.instKaer[0];
        }
        this.kaerElementList = data.instKaerElement;
        this.kaerEqipList = data.instKaerEquip;
        this.enemyHeros = data.instHero;
        this.playerPVPHeroInfo = data.playerPVPHeroInfo;

        List<InstHero> list = new List<InstHero>();
        List<InstHero> list2 = new List<InstHero>();
        List<InstHero> list3 = new List<InstHero>(new InstHero[] { null, null, null, null, null, null });
        foreach (InstHero hero in this.enemyHeros)
        {
            int index = int.Parse(hero.position) - 1;
            list3[index] = hero;
        }
        for (int i = 0; i < 6; i++)
        {
            
            if (i % 2 == 0)
            {
                list2.Add(list3[i]);
            }
            else
            {
                list.Add(list3[i]);
            }
        }
        list2.Reverse();
        list.Reverse();
        list3.Clear();
        list3.AddRange(list2);
        list3.AddRange(list);
        int num2 = 0;
        foreach (InstHero hero2 in list3)
        {
			GameObject obj3;
			
            if (hero2 == null)
            {
                obj3 = UnityEngine.Object.Instantiate(this.bgItem) as GameObject;
            }
            else
            {
                obj3 = UnityEngine.Object.Instantiate(this.item) as GameObject;
                obj3.GetComponent<NonePlaceHeroItem>().SetInfo(hero2);
            }
            obj3.name = num2.ToString();
            num2++;
            Common.AddChild(this.grid.gameObject, obj3, false);
        }
        this.grid.Reposition();
        if (data.instHero.Count == 0)
        {
            this.challengebtnLbl.text = @_("占领");
            this.isOccupied = false;
        }
    }

    private void NonePlaceOccupy_Handler(ReponseBody data)
    {
        if (data.flag != 0)
        {
            if ((data.singleParam.Count > 0) && (data.singleParam[0].indexOrder == "1"))
            {
                InstSpaceVoidPVP tagetEnemy = null;
                if (data.instSpaceVoidPVP.Count > 0)
                {
                    tagetEnemy = data.instSpaceVoidPVP[0];
                }
                EventManager.SendEvent(new HoldPlaceEvent(tagetEnemy));
            }
            else
            {
                MessageBox.ShowSingle(@_("占领失败"));
            }
        }
    }

    private void OnAwake()
    {
        Common.netRequest("99", new Action<ReponseBody>(this.GetTargetEnemyTeam_Handler), true, new string[] { this.userId });
    }

    public void OnChallengeClick()
    {
        SoundManager.clickSound();
        if (this.isOccupied)
        {
            NonePlaceCtrl.Instance.OnChallengePvp(this.playerPVPHeroInfo, this.targetEnemy, this.enemyHeros, this.instKaer, this.kaerElementList, this.kaerEqipList, this.data);
        }
        else
        {
            Common.netRequest("96", new Action<ReponseBody>(this.NonePlaceOccupy_Handler), true, new string[] { this.Level.ToString(), "1" });
        }
        GameUiHandler.instance.RemoveToGameUi(base.gameObject, 0f);
    }

    public void SetInfo(int level, InstSpaceVoidPVP _targetEnemy)
    {
        this.Level = level;
        if (_targetEnemy != null)
        {
            this.targetEnemy = _targetEnemy;
            this.isOccupied = true;
            this.userId = _targetEnemy.userId;
            this.nameLbl.text = _targetEnemy.playerName + @_(" 的领地");
            this.levelLbl.text = _targetEnemy.inLevel + @_("层");
            this.challengebtnLbl.text = @_("挑战");
            this.OnAwake();
        }
        else
        {
            this.isOccupied = false;
            this.levelLbl.text = level + @_("层");
            this.nameLbl.text = @_("无人占领");
            this.challengebtnLbl.text = @_("占领");
            Common.ClearChildren(this.grid.gameObject);
            for (int i = 0; i < 6; i++)
            {
                GameObject obj2 = UnityEngine.Object.Instantiate(this.bgItem) as GameObject;
                Common.AddChild(this.grid.gameObject, obj2, false);
            }
            this.grid.Reposition();
        }
        this.remainLbl.text = NonePlaceCtrl.Instance.remainNum.ToString();
    }
}
