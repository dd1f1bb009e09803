/*
 * One answer option in a question. SetInfo clears the visuals, sets ItemId, the text, whether the
 * answer is right, and the click callback. A click shows the highlight and then runs the base
 * click. ShowResult locks the option and swaps its index mark for a right or wrong mark.
 */
using System;
using UnityEngine;

public class SwampAnswerItem:ClickObject
{
    public UILabel contentLbl;

    public GameObject indexGo;//序号，A B C ...
    public GameObject rightGo;//正确
    public GameObject wrongGo;//错误
    public BoxCollider boxCollider;
    public GameObject selectedGo;//玩家选择之后出现的高亮框

    private bool isRight;

    public void SetInfo(string id, string text, bool isRightAnswer, Action<int> OnSelectAnswer)
    {
        Reset();
        // int.Parse throws a FormatException if id is not a number.
        ItemId = int.Parse(id);
        contentLbl.text = text;
        isRight = isRightAnswer;
        OnItemClick = OnSelectAnswer;
    }

    public void ShowResult()
    {
        //玩家在做了选择之后，无法再选择别的答案了
        boxCollider.enabled = false;

        indexGo.SetActive(false);//出现对号 或 错号
        rightGo.SetActive(isRight);//对号
        wrongGo.SetActive(!isRight);//错号
    }

    //重置状态
    private void Reset()
    {
        boxCollider.enabled = true;
        indexGo.SetActive(true);
        rightGo.SetActive(false);//对号
        wrongGo.SetActive(false);//错号
        selectedGo.SetActive(false);
    }

    /// <summary>
    /// The highlight stays on after ShowResult and is cleared only when the next SetInfo calls
    /// Reset.
    /// </summary>
    public override void OnClick()
    {
        selectedGo.SetActive(true);
        base.OnClick();
    }
}
