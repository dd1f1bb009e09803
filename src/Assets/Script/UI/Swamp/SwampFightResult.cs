/*
 * Shows the result of a swamp boss fight: rank, damage or kill time, and a progress bar that fills
 * in stages toward the damage percent. SetInfo stores the percent and calls MakeProgress, and each
 * MakeProgress call starts a repeating ProgressBarAdvance tick that runs up to the next threshold.
 * When the tick passes a threshold the player reached, a reward window is opened; otherwise the
 * close button is enabled. The stage index and the current bar value persist between calls, so
 * stages run in threshold order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using I10NLibrary.Extensions;
using Y4;
public class SwampFightResult : ExtendedMonoBehaviour
{
    public UILabel seqLbl;//玩家伤害排名 
    public UILabel timLbl;//击杀用时 或 造成伤害
    public UILabel timeLbl;//具体用时 或 千分比
    public UILabel progressLbl;
    public UIProgressBar progressBar;
    /// <summary>
    /// Acts as the close button and stays disabled until the bar animation has finished.
    /// </summary>
    public UIButton boxCollider;
    public List<Transform> boxList;//4个礼盒，分别代表25 50 75 100%的奖励

    private Vector3 deltaVec;//进度条一共走多长的路，这个向量应该是rightVec-leftVec

    private int hurtPersent;//最终造成的伤害百分比，也是进度条最终要到达的值
    private int curProgress;//进度条的当前值
    private int targetProgress;//进度条下一个阶段时的值
    private Vector3 leftVec = new Vector3(-280f, 0f, 0f);

    private Vector3 rightVec = new Vector3(295f, 0f, 0f);

    private List<int> persentNumList;//百分点百分比（小于100的百分比）
    private int index;//进度条百分比达到多少的时候出现获得奖励的窗口
    private bool showWinThingUI;
    private InstAbyss abyssInfo;
    private List<DictAbyssRewardItem> rewardItems;

    public static SwampFightResult Instance;

    //加label
    public UILabel topLb;
    public UILabel toptimeLb;
    public UILabel getrewardLb;
    /// <summary>
    /// Sets Instance so other UI can reach this panel, and places the reward boxes before SetInfo
    /// runs.
    /// </summary>
    void Awake()
    {
        Instance = this;

        boxCollider.enabled = false;
        this.curProgress = 0;
        deltaVec = rightVec - leftVec;

        persentNumList = new List<int>();
        rewardItems = DictManager.GetObjcetListByClass<DictAbyssRewardItem>();
        foreach (DictAbyssRewardItem item in rewardItems)
        {
            if (item.type == 3)
            {
                if (persentNumList.Count == 4)
                {
                    break;
                }
                if (!persentNumList.Contains(item.limitNum))
                {
                    persentNumList.Add(item.limitNum);
                }
            }
        }
        persentNumList.Sort((int a, int b) => {
            return a.CompareTo(b);
        });
        persentNumList.Clear();
        //服务器数据 当前策划给的数据是 15 30 60 100
        persentNumList.Add(15);
        persentNumList.Add(30);
        persentNumList.Add(60);
        persentNumList.Add(100);

        // Each box sits at its threshold along the bar; for 15, the x position is -280 + 575 *
        // 0.15 = -193.75.
        for (int i = 0; i < 4; ++i)
        {
            boxList[i].localPosition = leftVec + deltaVec * persentNumList[i] / 100f;
        }
		
		//以下为汉化
        topLb.text = _("恭喜你达到：");
        toptimeLb.text = _("战斗时间：");
        getrewardLb.text = _("获得奖励：");
    }

    /// <summary>
    /// 根据伤害百分比来计算应该做几个阶段的进度条动画
    /// </summary>
    public void MakeProgress()
    {
        // Once every threshold has been used, no animation runs and only the close button is
        // enabled.
        if (this.index >= persentNumList.Count)
        {
            boxCollider.enabled = true;
            return;
        }
        //当前百分比 >= 某个挡位的百分比时，出奖励窗口
        showWinThingUI = hurtPersent >= persentNumList[index];
        //当前百分比 和 某个挡位的百分比，谁小用谁作为 终极值
        targetProgress = hurtPersent > persentNumList[index] ? persentNumList[index] : hurtPersent;
        // Ticks every 0.02 seconds after a 0.2-second delay, adding one percent per tick. With a
        // damage percent of 40, stages reach 15 and 30 with rewards, then stop at 40 without one,
        // because 60 is not reached.
        InvokeRepeating("ProgressBarAdvance", 0.2f, 0.02f);
        // Moving to the next threshold here makes index - 1 the threshold of the running stage
        // inside ProgressBarAdvance.
        index++;
    }

    private void ProgressBarAdvance()
    {
        curProgress ++;
        // The tick that passes the target stops the repeat, so the labels show the target value as
        // their last update.
        if (curProgress > targetProgress)
        {
            if (showWinThingUI)
            {
                ArrayList rewardList = null;
                DictAbyssRewardItem chooseItem = null;
                if (index - 1 < 4)
                {
                    foreach (DictAbyssRewardItem item in rewardItems)
                    {
                        // Picks the reward row for this abyss type whose limit equals the
                        // threshold that was just reached.
                        if (abyssInfo.abyssTypeId.Equals(item.abyssTypeId.ToString()) && item.type == 3 && item.limitNum == persentNumList[index - 1])
                        {
                            chooseItem = item;
                            break;
                        }
                    }
                    rewardList = DictManager.findData<DictAbyssReward>(new string[] { "rewardItemId" }, new object[] { chooseItem.id });
                }

                StartCoroutine(OpenRewardUI(rewardList));
            }
            else
            {
                boxCollider.enabled = true;
            }
            CancelInvoke("ProgressBarAdvance");
        }
        else
        {
            progressLbl.text = curProgress + "%";
            progressBar.value = curProgress / 100f;
        }
    }

    /// <summary>
    /// Waits briefly after the bar stops before adding the win window and passing it the reward
    /// rows.
    /// </summary>
    IEnumerator OpenRewardUI(ArrayList rewardList)
    {
        yield return new WaitForSeconds(0.3f);
        GameObject obj = GameUiHandler.instance.AddToGameUi(ResManager.getRes("fightResult/swampFightWin") as GameObject, 0, false);
        obj.GetComponent<SwampFightWin>().SetInfo(rewardList);
    }

    /// <summary>
    /// Leaving this panel also leaves the fight and loads the town scene.
    /// </summary>
    public void OnClose()
    {
        Destroy(this.gameObject);
        SoundManager.clickSound();
        SceneManager.LoadScene(SceneName.town);
    }

    public void SetInfo(int persent, ReponseBody data)
    {
        hurtPersent = persent;
        if (data.singleParam.Count > 0)
        {
            seqLbl.text = string.Format(_("第{0}名"), data.singleParam[0].indexOrder);
        }
        if (data.instAbyss.Count > 0)
        {
            abyssInfo = data.instAbyss[0];
            // A percent of exactly 100 counts as a kill, so the finish time is shown in place of
            // the damage.
            if (hurtPersent != 100)
            {
                timLbl.text = _("造成伤害：");
                timeLbl.text = hurtPersent.ToString() + "%";
            }
            else
            {
                timLbl.text = _("击杀用时：");
                timeLbl.text = abyssInfo.finishTime + _("秒");
            }
        }

        MakeProgress();
    }
}
