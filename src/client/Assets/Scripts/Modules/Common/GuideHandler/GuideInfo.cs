/*
 * Turns the server's saved guide progress into the guide to resume on return to town.
 * ContinueGuide parses "id,step", moves past a finished guide, and drops progress beyond the last
 * guide or above the level cap. It stores the result in the static stepInfo and needContinue.
 * skipStep later reads the running GuideHandler's button list to find which earlier steps were
 * talks.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 服务器记录的新手引导进度 ("引导ID,步骤", 每点一步由 175 协议保存), 登录后回到主城时继续该引导
/// </summary>
public class GuideInfo
{
    /// <summary>
    /// 要继续的引导, 没有时为 null
    /// </summary>
    public static GuideInfo stepInfo;

    /// <summary>
    /// 进入主城时是否需要继续引导
    /// </summary>
    public static bool needContinue;

    /// <summary>
    /// 最后一个新手引导的ID
    /// </summary>
    public const int lastGuideId = 24;

    /// <summary>
    /// 超过此等级不再进行新手引导 (同 GuideTownMoveHelper)
    /// </summary>
    public const int maxGuideLevel = 15;

    /// <summary>
    /// 各新手引导的步骤数 (GuideHandler 中各引导的按钮数), 0 为没有该引导
    /// </summary>
    private static readonly int[] guideSteps = { 0, 2, 12, 9, 6, 5, 23, 4, 8, 4, 5, 3, 5, 5, 19, 4, 4, 7, 4, 6, 4, 4, 0, 0, 2 };

    public int continueGuideId;

    /// <summary>
    /// 上次已经进行到的步骤
    /// </summary>
    public int reachedStep;

    private List<int> skipList;

    /// <summary>
    /// 继续时跳过的步骤: 已经看过的对话; 其余步骤 (界面操作) 重新进行
    /// </summary>
    public List<int> skipStep
    {
        get
        {
            // The list is built on first read and cached, even when it came back empty because no
            // guide handler existed yet, so later reads return that same list.
            if (skipList == null)
            {
                skipList = new List<int>();
                GuideHandler handler = GuideHandler.guideObj != null ? GuideHandler.guideObj.GetComponent<GuideHandler>() : null;
                if (handler == null || handler.btnNameList == null)
                    return skipList;
                for (int i = 0; i < reachedStep && i < handler.btnNameList.Length; i++)
                {
                    // Only talk steps before reachedStep are skipped. Example: reachedStep 3 with
                    // talks at steps 0 and 2 gives [0, 2].
                    if (handler.btnNameList[i].StartsWith("guideTalkPanel/talkBg"))
                        skipList.Add(i);
                }
            }
            return skipList;
        }
    }

    /// <summary>
    /// 设置要继续的引导; 记录的引导已做完时继续下一个, 引导从头开始, 已看过的对话跳过
    /// </summary>
    /// <param name="progress">"引导ID,步骤"</param>
    public static void ContinueGuide(string progress)
    {
        stepInfo = null;
        needContinue = false;
        if (string.IsNullOrEmpty(progress))
            return;
        string[] parts = progress.Split(',');
        int guideId;
        int step = 0;
        // A missing step counts as 0, and an unparsable id or step leaves no guide to continue.
        if (!int.TryParse(parts[0], out guideId) || (parts.Length > 1 && !int.TryParse(parts[1], out step)))
            return;
        // Example with guideSteps: "21,4" has done all 4 steps, so it moves on past the empty
        // guides 22 and 23 to guide 24 at step 0. "24,2" runs on to 25, which the next check
        // rejects.
        if (guideId > 0 && guideId < guideSteps.Length && step >= guideSteps[guideId])
        {
            step = 0;
            do
            {
                guideId++;
            }
            while (guideId < guideSteps.Length && guideSteps[guideId] == 0);
        }
        if (guideId <= 0 || guideId > lastGuideId)
            return;
        int level;
        if (GlobalDataManager.player != null && int.TryParse(GlobalDataManager.player.level, out level) && level > maxGuideLevel)
            return;

        stepInfo = new GuideInfo();
        stepInfo.continueGuideId = guideId;
        stepInfo.reachedStep = step;
        needContinue = true;
        if (GlobalDataManager.player != null)
        {
            // Saved under a key built from the user id, with the value "<guide id>=0".
            PlayerPrefs.SetString("guideIdStr" + GlobalDataManager.player.userId, guideId + "=" + 0);
        }
    }
}
