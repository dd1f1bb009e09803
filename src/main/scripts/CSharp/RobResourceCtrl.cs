/*
 * Lists players whose resources can be raided. Start sends request "183". The handler shows the
 * remaining counts stored by SetNum and creates one RobLogItem per entry that has a matching hero
 * record. The refresh button sends request "224" while refreshes remain, decrements the local
 * count on success and redraws from that reply. Clicking a row opens the deploy panel for battle
 * 95 and removes this panel.
 */
using Y4;
using System;
using UnityEngine;

public class RobResourceCtrl : MonoBehaviour {
	public UIGrid grid;
	public GameObject itemPrefab;
	public UILabel countLbl;
	public UILabel btnLbl;
	int remainRobNum;
	int remainRefreshRobNum;
	static Action me;
	
	void Start() {
		Common.netRequest("183", GetRobList_Handler);
	}
	
	void GetRobList_Handler(ReponseBody data) {
		if (data.flag == 0) {
			return;
		}
		// The counts come from SetNum, not from this reply. They show 0 if SetNum has not run yet.
		countLbl.text = string.Format("今日可抢夺次数: {0}/10", remainRobNum);
		btnLbl.text = string.Format("{0}/10 刷新", remainRefreshRobNum);
		Common.ClearChildren(grid.gameObject);
		
		foreach (var item in data.instFactionLiLian) {
			// Entries are matched on both userId and isRobot. An entry with no match is skipped
			// instead of shown.
			InstHeroRobot hero = data.instHeroRobot.Find(a => a.userId == item.userId && a.isRobot == item.isRobot);
			if (hero == null) {
				continue;
			}
			RobLogItem ctrl = Common.Instantiate<RobLogItem>(grid.gameObject, itemPrefab);
			ctrl.SetInfo(item, hero, OnRobClick);
		}
		
		grid.Reposition();
	}
	
	void OnRobClick(RobLogItem clickItem) {
		GameObject uiItemPrefab = ResManager.getRes("MUI/util/DeployPanel") as GameObject;
        GameUiHandler.instance.AddToGameUi(uiItemPrefab, 0, true);
        // The deploy panel calls this delegate later to load battle 95. This panel is removed
        // right after the setup.
        DeploySystem.Instance.SetInfo(95, delegate() {
			SoundManager.play("transformBattle");
            BattleHandler.loadBattle(0, 95, null);
        }
            , true);

		GameUiHandler.instance.RemoveToGameUi(gameObject);
	}

    internal void SetNum(string remainRobNum, string remainRefreshRobNum)
    {
        // Both strings must parse as ints.
        this.remainRobNum = int.Parse(remainRobNum);
        this.remainRefreshRobNum = int.Parse(remainRefreshRobNum);
    }

    public void OnRefreshClick()
    {
        SoundManager.clickSound();
        // At zero the button is disabled and no request is sent. The button is found by searching
        // up from the label.
        if (remainRefreshRobNum == 0)
        {
            NGUITools.FindInParents<UIButton>(btnLbl.gameObject).isEnabled = false;
            return;
        }
        Common.netRequest("224", RefreshRobList_Handler);
    }

    void RefreshRobList_Handler(ReponseBody data)
    {
        if (data.flag == 0)
        {
            return;
        }
        // Only the local count is decremented. The reply is then drawn by the same path as the
        // first load.
        remainRefreshRobNum--;
        GetRobList_Handler(data);
    }
}
