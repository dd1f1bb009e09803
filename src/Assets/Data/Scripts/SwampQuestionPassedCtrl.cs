/*
 * Shows the result screen after the swamp quiz: answer accuracy, the VIP damage bonus and the
 * total damage bonus. It lets the player buy extra bonus through request 101. Entering battle
 * sends request 84. On success it opens the deploy panel. Once deployment finishes, `ArrayHandler`
 * saves the total bonus in `BattleConst.abyssProp` and loads the battle. Every bonus is computed
 * as correct answers times 10 plus the VIP percentage.
 */
using UnityEngine;
using System.Collections;
using System;
using I10NLibrary.Extensions;

public class SwampQuestionPassedCtrl : ExtendedMonoBehaviour {
  public UILabel rightAccuracyLbl;
  public UILabel addHurtLbl;
  public UILabel costLbl;
  public GameObject increaseGo;
  public UILabel vipHurtLbl;
  /// <summary>
  /// `vipHurt` stays 0 until a VIP row is found. After that it keeps its last value across enables,
  /// because it is never reset.
  /// </summary>
  private int vipHurt;
  public UILabel infoLb1;
  public UILabel infoLb2;
  public UILabel infoLb3;
  public UILabel infoLb4;
  public UILabel infoLb5;
  public UILabel infoLb6;
  public UILabel infoLb7;
  void Awake() {
    infoLb1.text = _("纳尼！肉山竟然又复活了，大家快来打盾！");
    infoLb2.text = _("深渊沼泽答题成功率：");
    infoLb3.text = _("当前VIP伤害加成：");
    infoLb4.text = _("获得加成状态");
    infoLb5.text = _("对肉山的伤害增加：");
    infoLb6.text = _("决战肉山");
    infoLb7.text = _("增加伤害：50%");
  }
  void OnEnable() {
    int rightNum = 0;
    rightNum = GlobalDataManager.AnswerRightNum;

    // The purchased bonus answers are subtracted, so the accuracy reflects real answers only. For
    // example, 12 correct with a bonus of 5 gives (12 - 5) * 10 = 70%.
    rightAccuracyLbl.text = (rightNum - GlobalDataManager.AnswerRightNumIncrease) * 10 + "%";
    // The buy button is hidden once the bonus has already been applied or bought.
    if (GlobalDataManager.AnswerRightNumIncrease > 0 || SwampQuestion.Instance.IsBuy) {
      increaseGo.SetActive(false);
    }

    vipHurtLbl.text = "0";
    ArrayList openFuncs = DictManager.findData<DictVIPOpenFunction>(new string[] { "vipId", "vipFunctionId" }, new object[] { GlobalDataManager.player.vipId, 10 });
    if (openFuncs.Count > 0) {
      // The stored value looks like "20%". Replacing '%' with a space gives "20 ", and `int.Parse`
      // accepts the trailing space, which yields 20.
      vipHurt = int.Parse((openFuncs[0] as DictVIPOpenFunction).openTimes.Replace('%', ' '));
      vipHurtLbl.text = string.Format("{0}%", vipHurt);
    }

    // The total includes purchased bonus answers. For example, 12 correct plus a VIP bonus of 20
    // gives 140%.
    addHurtLbl.text = GlobalDataManager.AnswerRightNum * 10 + vipHurt + "%";
  }

  public void OnCostClick() {
    SoundManager.clickSound();
    MessageBox.Show(OnCost, _("确定花费50钻石提升额外50%伤害加成"), string.Empty);
  }

  void OnCost() {
    Common.netRequest("101", SwampBuyHurt_Handler, true);
  }

  void SwampBuyHurt_Handler(Y4.ReponseBody data) {
    if (data.flag == 0) {
      return;
    }

    increaseGo.SetActive(false);
    GlobalDataManager.player = data.instPlayerTeam[0];
    BattleConst.instAbyss = data.instAbyss[0];
    // A purchase fixes the increase at 5 and adds 5 correct answers, which raises the damage bonus
    // by 50 points.
    GlobalDataManager.AnswerRightNumIncrease = 5;
    GlobalDataManager.AnswerRightNum += 5;
    addHurtLbl.text = GlobalDataManager.AnswerRightNum * 10 + vipHurt + "%";
  }

  public void OnEnterGameClick() {
    SoundManager.clickSound();
    Common.netRequest("84", SwampBeforeStartBattle_Handler, true);
  }

  public void ArrayHandler() {
    // The quiz and activity panels are removed here only when a `TaskAchievementSystem` instance
    // exists. The loading callback below removes the quiz panel again if it is still present.
    if (TaskAchievementSystem.Instance != null) {
      GameUiHandler.instance.RemoveToGameUi(SwampQuestion.Instance.gameObject);
      GameUiHandler.instance.RemoveToGameUi(SwampActivityCtrl.Instance.gameObject);
    }
    SoundManager.play("transformBattle");

    // This value is stored before the battle loads, so the battle can read the same bonus that is
    // shown on the label.
    BattleConst.abyssProp = GlobalDataManager.AnswerRightNum * 10 + vipHurt;
    BattleHandler.loadBattle(1, 25, () => {
      if (SwampQuestion.Instance != null) {
        GameUiHandler.instance.RemoveToGameUi(SwampQuestion.Instance.gameObject);
      }
      Common.RemoveTownUI();
    });
  }

  void SwampBeforeStartBattle_Handler(Y4.ReponseBody data) {
    if (data.flag == 0) {
      return;
    }

    GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/DeployPanel") as GameObject, 0, true);
    // `ArrayHandler` is handed to the deploy system as the callback that starts the battle once
    // deployment is done.
    DeploySystem.Instance.SetInfo(25, ArrayHandler, true);
  }
}
