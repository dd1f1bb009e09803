/*
 * Shows the swamp damage rankings, grouped by abyss type. Request 88 returns the player's rank,
 * the player's group number and every group's entries. Each toggle is labelled with a level range
 * from the abyss type table. Clicking a group button rebuilds the grid with only that group's
 * entries, numbered in the order the server sent them.
 */
using UnityEngine;
using I10NLibrary.Extensions;
using System.Collections.Generic;

public class SwampRank : ExtendedMonoBehaviour {
  public UIGrid grid;
  public GameObject rankItem;
  public UILabel myRankLbl;
  public List<UIToggle> toggleList;
  public UILabel rank;
  public UILabel name;
  public UILabel fight;
  public UILabel myrank;
  public UILabel time;
  private int myRank;

  private List<Y4.InstAbyss> rankList;

  void Start() {
    rank.GetComponentInChildren<UILabel>().text = _("名次");
    name.GetComponentInChildren<UILabel>().text = _("名称");
    fight.GetComponentInChildren<UILabel>().text = _("伤害量");
    myrank.GetComponentInChildren<UILabel>().text = _("我的排名:");
    time.GetComponentInChildren<UILabel>().text = _("每日21:00点进行结算并发放奖励");
    Common.netRequest("88", OpenSwampRank_Handler, true);
  }

  void OpenSwampRank_Handler(Y4.ReponseBody data) {
    if (data.flag == 0) {
      return;
    }

    if (data.singleParam != null && data.singleParam.Count > 0) {
      // The first single parameter is shown as the player's rank. The second is read as the
      // player's group number, from 1 to 4, and selects which group is shown first.
      myRankLbl.text = data.singleParam[0].indexOrder;
      myRank = int.Parse(data.singleParam[1].indexOrder);
    }
    rankList = data.instAbyss;

    List<DictAbyssType> abyssTypes = DictManager.GetObjcetListByClass<DictAbyssType>();

    List<DictAbyssType> groupList = new List<DictAbyssType>();
    // Toggle i is labelled from the i-th abyss type as "min-max". This assumes the table lists the
    // types in the same order as the toggles.
    for (int i = 0; i < toggleList.Count; i++) {
      DictAbyssType at = abyssTypes[i];
      groupList.Add(at);
      toggleList[i].GetComponentInChildren<UILabel>().text = string.Format("{0}-{1}", at.minLevel, at.maxLevel);
    }

    // If no single parameters came back, `myRank` stays 0, and `BindGrid("0")` would use toggle
    // index -1.
    BindGrid(myRank.ToString());
  }

  public void OnFirstGroupClick() {
    BindGrid("1");
  }

  public void OnSecondGroupClick() {
    BindGrid("2");
  }

  public void OnThirdGroupClick() {
    BindGrid("3");
  }

  public void OnFourthGroupClick() {
    BindGrid("4");
  }

  void BindGrid(string seq) {
    SoundManager.clickSound();
    // The group number is 1-based, while the toggle list is 0-based. For example, "2" selects
    // `toggleList[1]` and keeps the entries whose `abyssTypeId` is "2".
    int toggleIndex = int.Parse(seq) - 1;
    toggleList[toggleIndex].value = true;
    List<Y4.InstAbyss> grouplist = rankList.FindAll(a => a.abyssTypeId.Equals(seq));
    Common.ClearChildren(grid.gameObject);
    // Positions start at 1 and follow the server's order within the group. No sorting happens
    // here.
    int i = 1;
    foreach (Y4.InstAbyss item in grouplist) {
      GameObject go = Instantiate(rankItem) as GameObject;
      Common.AddChild(grid.gameObject, go);
      go.GetComponent<SwampRankItem>().SetInfo(i, item.name, item.hitNum);
      i++;
    }
    grid.Reposition();
  }

  public void OnToggleValueChange(UIToggle to) {
    if (to.value) {
      // The selected tab's label turns white, and the unselected tab's label gets a beige tint.
      to.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(1f, 1f, 1f);
    }
    else {
      to.transform.FindChild("Label").GetComponent<UILabel>().color = new Color(0.91764706f, 0.8784314f, 0.70980394f);
    }
  }
}
