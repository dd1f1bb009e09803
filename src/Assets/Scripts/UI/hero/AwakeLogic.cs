/*
 * Static checks for a hero's three awakening conditions: owned materials, completed tasks and
 * passed checkpoints. Each check first fetches the hero through DataLogic.getHeroById. Each
 * returns false when there is no data to check against, so a hero with no configured rows or
 * awaken record never counts as ready.
 */
using Y4;

using System.Collections;


/// <summary>
/// 类描述:觉醒逻辑工具类
/// </summary>
public class AwakeLogic 
{

    /// <summary>
    /// 检测觉醒所需的材料是否足够
    /// </summary>
    /// <param name="heroId"></param>
    /// <returns></returns>
    public static bool isSourceFull(string heroId)
    {
        // Every DictHeroAwaken row for the hero must be met by the owned stack of its
        // conditionObj. For example, rows needing 5 and 3 with 5 and 2 owned fail on the second
        // row. With zero rows the result is false.
        VoInstHero hero = DataLogic.getHeroById(heroId);
        ArrayList arr = DictManager.findData<DictHeroAwaken>(new string[] { "heroId" }, new object[] { hero.heroId });
        bool flag = arr.Count > 0 ? true : false;
        for(int i = 0 ; i < arr.Count ; i++)
        {
            DictHeroAwaken dict = arr[i] as DictHeroAwaken;
            InstPlayerThing playerThing = DataLogic.getThingById(dict.conditionObj+"");
            if (playerThing == null || (playerThing != null && float.Parse(playerThing.num) < dict.conditionValue))
            {
                flag = false;
                break;
            }
        }
        return flag;
    }

    /// <summary>
    /// 检测英雄任务是否都完成
    /// </summary>
    /// <param name="heroId"></param>
    /// <returns></returns>
    public static bool isTaskDone(string heroId)
    {
        // A task counts as done only when a matching InstHeroAwakenTask exists and its state is
        // not "0". The first missing or state-"0" task ends the loop with false.
        VoInstHero hero = DataLogic.getHeroById(heroId);
        ArrayList arr = DictManager.findData<DictHeroAwakenTask>(new string[] { "heroId" },new object[]{hero.heroId});
        bool flag = arr.Count > 0 ? true : false;
        for (int i = 0; i < arr.Count; i++)
        {
            DictHeroAwakenTask awakenTask = arr[i] as DictHeroAwakenTask;
            InstHeroAwakenTask playerTask = hero.awakenTaskList.Find(vo =>
            {
                return vo.awakenTaskId == awakenTask.id && vo.heroId == hero.heroId;
            });
            if (playerTask == null || (playerTask != null && playerTask.state == 0 + ""))
            {
                flag = false;
                break;
            }
        }
        return flag;
    }

    /// <summary>
    /// 检测英雄关卡是否都完成
    /// </summary>
    /// <param name="heroId"></param>
    /// <returns></returns>
    public static bool isCheckPointDone(string heroId)
    {
        // Only the first awaken record is checked. Both checkPointAState and checkPointBState must
        // differ from "0", and having no record gives false.
        VoInstHero hero = DataLogic.getHeroById(heroId);
        bool flag = true;
        if (hero.awakenList.Count > 0)
        {
            InstHeroAwaken awakenInst = hero.awakenList[0];
            if (awakenInst.checkPointAState == 0+"" || awakenInst.checkPointBState == "0")
            {
                flag = false;
            }
        }
        else
        {
            flag = false;
        }
        return flag;
    }
}
