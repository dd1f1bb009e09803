/*
 * Shows one chapter entry in the level-select list: its name, a finished/total star count, a lock,
 * and either a reward box or a claimed mark. SetInfo applies the states in order: box first, then
 * lock, then claimed, so a later block can hide what an earlier one showed. At checkpoint 10, when
 * the guide isn't skipped, it also starts guide step 19 and saves that step under the user id. A
 * click passes levelId and the object to the callback that SetInfo stored. The box opens a reward
 * preview whose confirm sends request "4" and, on success, switches the entry to claimed.
 */
using UnityEngine;
using System.Collections;
using System;
using I10NLibrary.Extensions;

public class LevelItem : ExtendedMonoBehaviour
{
    public UILabel levelName;
    public UILabel starCountLabel;
    public GameObject getRewardGo;
    public UILabel haverece;

    public GameObject zhezhao;
    public GameObject lightGo;
    public GameObject box;
    public GameObject suo;
    public GameObject xing;
    [NonSerialized]
    public int levelId;
    public Action<int, GameObject> LevelItemClick;

    Y4.ChapterStarFinish chapterStarFinish;
    public void SetInfo(int levelId, string name, Y4.ChapterStarFinish chapterStarFinish, bool isOpen, Action<int, GameObject> levelItemClick)
    {
        this.chapterStarFinish = chapterStarFinish;
        this.levelId = levelId;
        levelName.text = name;
        // NGUI color tags: the finished count is drawn in one color and "/ total" in another.
        starCountLabel.text = "[ffcc00]" + chapterStarFinish.finishStarCommon + "[-][eae0b5]/ " + chapterStarFinish.totalStarCommon + "[-]";
        haverece.text = _("已领取");
        // A starCommonReward of "1" marks the box as claimed, and GetBoxReward_Handler sets it
        // after a successful claim; here the box replaces the star count while the finished count
        // is "30" and the box is unclaimed.
        if (chapterStarFinish.finishStarCommon == "30" && chapterStarFinish.starCommonReward != "1")
        {
            box.SetActive(true);
            starCountLabel.gameObject.SetActive(false);
            xing.SetActive(false);
            if (int.Parse(GlobalDataManager.player.lastFinishCheckPointId) == 10 && !GlobalDataManager.isSkipGuide)
            {
                // GuideResult unsubscribes itself, so each guide start adds one handler that runs
                // once.
                GuideHandler.guideEndHandler += GuideResult;
                GuideHandler.currentId = 19;
                //引导步骤存到本地
                PlayerPrefs.SetString("guideIdStr" + GlobalDataManager.player.userId, 19 + "=" + 0);
                GuideTalkHandler.boxEnable = false;
                GuideHandler.showGuide(
                    new string[] { "selectLevel/leftPanel/scrollview/Grid/go0/box,0", "tipsUI/btnok,0", "guideTalkPanel/talkBg,0", "mainUi/returnBtn,0" },
                    new string[] { "", "", _("刚刚战斗我们发现了一个宝箱，快去背包里打开它！看看有什么！|14"), "" },
                    new System.Collections.ArrayList() { null, null, null, null, null },
                    -1
                    );
            }
        }

        // A locked entry hides the star count and the star icon; the box state set above is left
        // as it is.
        suo.SetActive(isOpen == false);
        if (!isOpen)
        {
            starCountLabel.gameObject.SetActive(false);
            xing.SetActive(false);
        }

        if (chapterStarFinish.starCommonReward == "1")
        {
            getRewardGo.SetActive(true);
            xing.SetActive(false);
            box.SetActive(false);
            starCountLabel.gameObject.SetActive(false);
            // Unlike the box branch, this one also needs the guide to be at step 18; it moves the
            // guide to 19 and points only at the return button.
            if (int.Parse(GlobalDataManager.player.lastFinishCheckPointId) == 10 && GuideHandler.currentId == 18 && !GlobalDataManager.isSkipGuide)
            {
                GuideHandler.guideEndHandler += GuideResult;
                GuideHandler.currentId = 19;
                //引导步骤存到本地
                PlayerPrefs.SetString("guideIdStr" + GlobalDataManager.player.userId, 19 + "=" + 0);
                GuideTalkHandler.boxEnable = false;
                GuideHandler.showGuide(
                    new string[] { "mainUi/returnBtn,0" },
                    new string[] { "" },
                    new System.Collections.ArrayList() { null },
                    -1
                    );
            }
        }
        this.LevelItemClick = levelItemClick;
    }

    //引导销毁时监听事件
    void GuideResult()
    {
        GuideMaskPanel.instance.Show(true);
        GuideHandler.guideEndHandler -= GuideResult;
    }

    void OnClick()
    {
        SoundManager.clickSound();
        if (LevelItemClick != null)
        {
            LevelItemClick(levelId, this.gameObject);
            // The entry highlights itself only when a callback is set.
            SetGoActive(true);
        }
    }

    public void Selected()
    {
        SetGoActive(true);
    }

    public void UnSelected()
    {
        SetGoActive(false);
    }
    private void SetGoActive(bool selected)
    {
        // zhezhao covers an unselected entry and lightGo marks the selected one, so they are
        // always opposite.
        zhezhao.SetActive(!selected);
        lightGo.SetActive(selected);
    }

    public void OnBoxClick()
    {
        SoundManager.clickSound();
        // Looks up the rewards for this chapter with checkPointType 1, matching the "1" sent with
        // the claim request.
        var rewards = DictManager.FindData<DictChapterFullStarReward>(
            new string[] { "chapterId", "checkPointType" }, new object[] { levelId, 1 });
        Common.ShowReward().SetInfo(rewards, () =>
        {
            Common.netRequest("4", GetBoxReward_Handler, true, new string[] { levelId.ToString(), "1" });

        }, null, _("领取"), false);
    }
    //领取章节宝箱奖励(1章节，2活动)
    void GetBoxReward_Handler(Y4.ReponseBody data)
    {
        // A flag of 0 means the claim failed, so the box stays shown.
        if (data.flag == 0) { return; }
        chapterStarFinish.starCommonReward = "1";
        //领取
        box.SetActive(false);
        starCountLabel.gameObject.SetActive(false);
        xing.SetActive(false);
        getRewardGo.SetActive(true);
    }
}
