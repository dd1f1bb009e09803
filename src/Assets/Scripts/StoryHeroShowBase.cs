/*
 * A story step that, when run as a coroutine through startWaitTime, waits waitTime seconds,
 * optionally plays a voice clip, then calls action. Subclasses override action and call back into
 * this version to jump the story forward.
 */
using UnityEngine;
using System.Collections;


public class StoryHeroShowBase : MonoBehaviour{
    /// <summary>
    /// Shared by every story step, so only one story voice holder exists at a time.
    /// </summary>
    public static GameObject soundObj;
    public string tip;
    public float waitTime;//此动作之前的延迟时间
    public int startNewStoryIndex;//此动作之后是否需要跳转到下一个动作
    public int playSoundId;

    public int logStep;//打点日志
    public int logClick;//打点日志
    /// <summary>
    /// 初始化数据
    /// </summary>
    public virtual void initInfo()
    {

    }

    /// <summary>
    /// 点击触发前，延迟触发的时间
    /// </summary>
    /// <returns></returns>
    public IEnumerator startWaitTime()
    {
        yield return new WaitForSeconds(waitTime);
        if (logStep != 0 && logClick != 0)
        {
        }
        if (playSoundId != 0)
        {
            // The previous clip's holder is destroyed and replaced before the new clip plays on
            // it.
            Destroy(soundObj);
            soundObj = new GameObject();
            SoundManager.play("storyTalk/" + playSoundId, soundObj, false, true);
        }
        action();
    }
    /// <summary>
    /// 功能动作
    /// </summary>
    public virtual void action()
    {
        // Only jumps forward: with nowStep 3 and startNewStoryIndex 5, nowStep becomes 5 and story
        // 5 starts; a target of 0, or one at or behind nowStep, does nothing.
        if (startNewStoryIndex != 0 && StoryCtrl.nowStep < startNewStoryIndex)
        {
            Debug.Log("nowStep=" + StoryCtrl.nowStep + ", startStroy = " + startNewStoryIndex);
            StoryCtrl.nowStep = startNewStoryIndex;
            GameObject.Find("StoryCtrl").GetComponent<StoryCtrl>().startStory(startNewStoryIndex);
        }
    }
}
