/*
 * Runs a ten-question quiz for the swamp activity, and keeps the answered and correct counts in
 * `GlobalDataManager`. `Init` loads these counts from the server's abyss record. It then picks the
 * remaining questions at random, skipping question ids saved in `PlayerPrefs` under
 * `"answeredIds"`. Each answer updates the counts locally and sends request 85. A successful reply
 * saves the question id, so a reopened quiz won't repeat it. When all questions are done, the
 * question panel is swapped for the passed panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using I10NLibrary.Extensions;

public class SwampQuestion : ExtendedMonoBehaviour {
  public GameObject questionPanel;
  public GameObject passedPanel;
  public UILabel questionLbl;
  public UILabel curAnsweredNumLbl;
  public List<SwampAnswerItem> AnswerItemList;
  private List<DictAbyssQuestion> questionList;
  /// <summary>
  /// Holds indexes into `questionList`, in the order the questions will be asked. `curIndex` walks
  /// through this list.
  /// </summary>
  private List<int> indexs;
  private int curIndex;
  private int resultNum;
  private int count;
  private bool hasAnswered;
  private Y4.InstAbyss abyss;
  /// <summary>
  /// Holds the ids joined with '=', for example "=12=15". Splitting it with `RemoveEmptyEntries` in
  /// `Awake` turns it into ["12","15"].
  /// </summary>
  private string ids;
  [System.NonSerialized]
  public bool IsBuy;

  private List<string> idList;

  public static SwampQuestion Instance;
  public UILabel lb;
  public UILabel jixu;
  void Awake() {
    lb.text = _("共有(10)题");
    jixu.text = _("继续答题");
    Instance = this;
    ids = PlayerPrefs.GetString("answeredIds");
    var temp = ids.Split(new char[] { '=' }, System.StringSplitOptions.RemoveEmptyEntries);
    idList = new List<string>();
    idList.AddRange(temp);
  }

  public void Init(Y4.InstAbyss _abyss) {
    abyss = _abyss;
    IsBuy = abyss.isBuy.Equals("1");
    GlobalDataManager.AnsweredNum = int.Parse(abyss.questionFinishNum);
    GlobalDataManager.AnswerRightNum = int.Parse(abyss.questionCorrectNum);
    // A purchased bonus is modelled as 5 extra correct answers. `SwampQuestionPassedCtrl`
    // subtracts them again when it shows the accuracy.
    GlobalDataManager.AnswerRightNumIncrease = IsBuy ? 5 : 0;
    BattleConst.instAbyss = abyss;
    OnStart();
  }

  void OnStart() {
    // This is the number of questions still to ask. For example, if the server reports 3 already
    // answered, 7 new questions are drawn. If 10 are answered, the passed panel is shown straight
    // away.
    count = 10 - GlobalDataManager.AnsweredNum;
    if (count == 0) {
      questionPanel.gameObject.SetActive(false);
      passedPanel.gameObject.SetActive(true);
      return;
    }

    questionList = DictManager.GetObjcetListByClass<DictAbyssQuestion>();
    indexs = new List<int>();
    // The loop keeps drawing random indexes and rejects duplicates and ids that were already
    // answered. It stops once it has exactly `count` distinct picks.
    while (indexs.Count < count) {
      int index = Random.Range(0, questionList.Count);
      if (!indexs.Contains(index) && !idList.Contains(questionList[index].id)) {
        indexs.Add(index);
      }
    }
    curIndex = 0;
    CreateQuestion();
  }

  void CreateQuestion() {
    hasAnswered = false;
    DictAbyssQuestion question = questionList[indexs[curIndex]];
    questionLbl.text = question.name;
    curAnsweredNumLbl.text = (GlobalDataManager.AnsweredNum + 1).ToString();
    ArrayList aqList = DictManager.findData<DictAbyssQuestionAnswer>(new string[] { "questionId" }, new object[] { question.id });
    resultNum = 0;
    // Answers fill the slots in order. `resultNum` ends as the number of answers shown, and any
    // slots up to the fourth are hidden.
    foreach (DictAbyssQuestionAnswer aq in aqList) {
      AnswerItemList[resultNum].gameObject.SetActive(true);
      AnswerItemList[resultNum].SetInfo(aq.id, aq.answer, aq.isCorrect == 1, OnSelectAnswer);
      resultNum++;
    }
    for (int i = resultNum; i < 4; i++) {
      AnswerItemList[i].gameObject.SetActive(false);
    }
  }

  void OnSelectAnswer(int answerId) {
    SoundManager.clickSound();
    // Every visible answer slot reveals its result, not only the one that was picked.
    for (int i = 0; i < resultNum; i++) {
      AnswerItemList[i].ShowResult();
    }

    DictAbyssQuestionAnswer selectAnswer = DictManager.getDataById<DictAbyssQuestionAnswer>(answerId.ToString());
    if (selectAnswer.isCorrect == 1) {
      // The local counts change before the server replies, so the next question number and the
      // passed panel reflect this answer immediately.
      GlobalDataManager.AnswerRightNum++;
    }

    GlobalDataManager.AnsweredNum++;
    hasAnswered = true;
    // The correctness flag goes to the server as "1" or "0", taken from the answer's `isCorrect`
    // value.
    Common.netRequest("85", SwampAnswerQuestion_Handler, false, selectAnswer.isCorrect.ToString());
  }

  void SwampAnswerQuestion_Handler(Y4.ReponseBody data) {
    if (data.flag == 0) {
      return;
    }

    DictAbyssQuestion question = questionList[indexs[curIndex]];
    // The id is saved only after a successful reply. The saved list therefore holds questions the
    // server has acknowledged.
    ids = ids + "=" + question.id;
    PlayerPrefs.SetString("answeredIds", ids);
    if (data.instAbyss != null && data.instAbyss.Count > 0) {
      BattleConst.instAbyss = abyss = data.instAbyss[0];
    }
  }

  public void OnGoOnAnswerClick() {
    SoundManager.clickSound();
    // `hasAnswered` stays false until an answer is picked, so the player can't skip a question.
    if (!hasAnswered) {
      MessageBox.ShowSingle(_("请先答完当前题目。"));
      return;
    }
    curIndex++;
    if (curIndex >= count) {
      questionPanel.gameObject.SetActive(false);
      passedPanel.gameObject.SetActive(true);

      // The saved ids are cleared once the full set is done, so the next quiz can draw from every
      // question.
      PlayerPrefs.SetString("answeredIds", string.Empty);
    }
    else {
      CreateQuestion();
    }
  }

  void OnDisable() {
    // If the panel is disabled with fewer than 10 questions answered, one more question is
    // counted. It is reported to the server as a wrong answer ("0").
    if (GlobalDataManager.AnsweredNum < 10) {
      GlobalDataManager.AnsweredNum++;
      Common.netRequest("85", SwampAnswerQuestion_Handler, false, "0");
    }
  }
}
