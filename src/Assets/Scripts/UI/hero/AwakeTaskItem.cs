/*
 * Row for one awakening task of a hero. SetInfo stores the task, its DictHeroAwakenTaskType and
 * the hero, then draws progress through UpdateHandler. UpdateHandler also runs on every
 * AwakeUpdate event and restarts AwakePanel.instance.SetInfo. The enter button routes by task type
 * id: type "1" loads the target checkpoint into ThingSourceItem and opens function 1, type "2"
 * opens a function and may switch scenes, and other types do nothing.
 */
using Y4;
using System.Collections;
using UnityEngine;

public class AwakeTaskItem : MonoBehaviour 
{
    public UILabel nameLb;
    public UILabel rateLb;
    public UILabel introduceLb;
    public UISprite rank;

    public GameObject enterBtn;

    DictHeroAwakenTaskType taskType;
    VoInstHero voInstHero;
    DictHeroAwakenTask dictTask;
	void Start ()
    {
        UIEventListener.Get(enterBtn).onClick = ClickHandler;

        EventManager.RegisterHandler(EventName.AwakeUpdate, UpdateHandler);
	}

    void OnDestroy()
    {
        EventManager.UnRegisterHandler(EventName.AwakeUpdate, UpdateHandler);
    }

    /// <summary>
    /// SetInfo calls this with null, so obj is never used. Before SetInfo runs, voInstHero is null
    /// and the event is ignored.
    /// </summary>
    void UpdateHandler(CustomEvent obj)
    {
        if (voInstHero != null)
        {
            InstHeroAwakenTask heroTask = voInstHero.awakenTaskList.Find(vo =>
            {
                return vo.awakenTaskId == dictTask.id && vo.heroId == voInstHero.heroId;
            });
            if (heroTask != null)
            {
                // finishNum is a string parsed as an int. For example, 3 against needNum 5 shows a
                // red (3/5), and 5 or more shows green. With no matching record, a red 0 is shown.
                if (int.Parse(heroTask.finishNum) >= dictTask.needNum)
                {
                    rateLb.text = "([61EA17]" + heroTask.finishNum + "[-]/" + dictTask.needNum + ")";
                }
                else
                {
                    rateLb.text = "([FF0000]" + heroTask.finishNum + "[-]/" + dictTask.needNum + ")";
                }
            }
            else
            {
                rateLb.text = "([FF0000]" + 0 + "[-]/" + dictTask.needNum + ")";
            }

            // This restarts the main awakening panel, so AwakePanel.instance must exist whenever a
            // row is set or updated.
            StartCoroutine(AwakePanel.instance.SetInfo(DataLogic.getHeroById(this.voInstHero.heroId)));
        }
    }

    public void SetInfo(DictHeroAwakenTask task,VoInstHero instHero,int index)
    {
        this.taskType = DictManager.getDataById<DictHeroAwakenTaskType>(task.targetTypeId.ToString());
        this.voInstHero = instHero;
        this.dictTask = task;
        // Progress is drawn before the labels; it needs dictTask and voInstHero, which are set
        // just above.
        UpdateHandler(null);
        nameLb.text = "[FFCC66]" + this.taskType.name;
        introduceLb.text = "[EAE0B5]"+ task.description;
        // The rank sprite is one-based: index 0 uses awakeTask1.
        rank.spriteName = "awakeTask" + (index + 1);
    }

    void ClickHandler(GameObject obj)
    {
        if (taskType.id == 1 + "")
        {
            // For type "1", targetConditionA is a checkpoint id. Its chapter id and the level are
            // stored in ThingSourceItem statics, and isHeroEnterFight is set before function 1
            // opens.
            DictCheckPoint chekPoint = DictManager.getDataById<DictCheckPoint>(dictTask.targetConditionA + "");
            DictChapter chapter = DictManager.getDataById<DictChapter>(chekPoint.chapterId + "");
            ThingSourceItem.chapterId = int.Parse(chapter.id);
            ThingSourceItem.levelId = dictTask.targetConditionA;
            GlobalDataManager.isHeroEnterFight = true;
            FunctionManager.open(1, null,0);
        }else if(taskType.id == 2+""){
            StartCoroutine(EnterFunction());
        }
    }

    IEnumerator EnterFunction()
    {
        // For type "2", targetConditionA is a function id, and nothing happens when isOpen returns
        // false.
        bool isOpen = FunctionManager.isOpen(dictTask.targetConditionA, true);
        if (isOpen)
        {
            FunctionManager.open(dictTask.targetConditionA);
            // In the zhaohuanshi scene, the kaerPanel and upStar UI children are removed if
            // present.
            if (Application.loadedLevelName == "zhaohuanshi")
            {//如果在tarven中
                GameObject hero = GameUiHandler.instance.GetClidByName("kaerPanel",false);
                GameObject upStarpanel = GameUiHandler.instance.GetClidByName("upStar",false);
                if (hero != null)
                {
                    GameUiHandler.instance.RemoveToGameUi(hero,0);
                }
                if (upStarpanel != null)
                {
                    GameUiHandler.instance.RemoveToGameUi(upStarpanel,0);
                }
            }
            // Town is loaded asynchronously unless it is already the current level. The coroutine
            // ends once loading completes.
            if (Application.loadedLevelName != "town")
            {
                AsyncOperation opera = Application.LoadLevelAsync("town");
                yield return opera;
            }
        }
    }
}
