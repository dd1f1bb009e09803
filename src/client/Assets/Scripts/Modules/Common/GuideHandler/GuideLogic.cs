/*
 * Hooks that run as the tutorial advances. StepAction locks the level list's scrolling while the
 * next step points into the list, and starts the hero showcase for the first guide.
 * ShowCheckPointGuide shows a single guide step on the win screen of a teaching battle.
 */
using System.Collections;

/// <summary>
/// 新手引导中随步骤进行的处理
/// </summary>
public class GuideLogic
{
    /// <summary>
    /// 新手引导点击了一步之后: 引导指向关卡列表时锁住列表的滑动, 离开时放开
    /// </summary>
    /// <param name="guideId">引导ID</param>
    /// <param name="step">下一步的索引</param>
    public static void StepAction(int guideId, int step)
    {
        GuideHandler handler = GuideHandler.guideObj != null ? GuideHandler.guideObj.GetComponent<GuideHandler>() : null;
        string[] steps = handler != null ? handler.btnNameList : null;
        // A step past the end of the list, or no guide shown, counts as off the list, which turns
        // scrolling back on.
        bool onLevelList = steps != null && step < steps.Length && steps[step].StartsWith("selectLevel/leftPanel");
        if (SelectLevel.Instance != null && SelectLevel.Instance.scrollView != null)
        {
            SelectLevel.Instance.scrollView.enabled = !onLevelList;
        }
        // 引导1: 说话的英雄(18)加入队伍, 如获得英雄时一样在召唤场景中展示, 引导指向其信息面板
        if (guideId == 1 && step == 1)
        {
            PubController.newHeroId = "18";
            PubController.isOnlyShowHero = true;
            SceneManager.LoadScene(SceneName.zhaohuan, null, true, true);
        }
    }

    /// <summary>
    /// 新手引导期间打赢关卡后, 引导玩家点击战利品界面返回
    /// </summary>
    public static void ShowCheckPointGuide()
    {
        if (BattleHandler.battleType != (int)BattleEnum.BATTLE_TEACH)
            return;
        // Skipped outside guide ids 1 to lastGuideId, and while another guide is already on
        // screen.
        if (GuideHandler.currentId <= 0 || GuideHandler.currentId > GuideInfo.lastGuideId || GuideHandler.guideObj != null)
            return;
        // Makes the talk box let clicks through to the win screen target.
        GuideTalkHandler.boxEnable = false;
        GuideHandler.showGuide(new string[] { "fightWinThing/uiBg,0" }, new string[] { string.Empty }, new ArrayList() { null });
    }
}
