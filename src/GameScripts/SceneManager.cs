/*
 * Routes scene changes through LoadingManager and adjusts the game UI around them. The general
 * path records the target in loadedLevelName, while the battle path hides the UI once loading
 * finishes.
 */
using System;
using UnityEngine;

public class SceneManager
{
    /// <summary>
    /// 加载场景结束后回调此方法
    /// </summary>
    /// <param name="action"></param>
	public static void LoadScene(SceneName name, Action action = null, bool isSelfDestory = true, bool isRemoveAllUI = true)
    {
        LoadScene(name.ToString(), action, isSelfDestory, isRemoveAllUI);
    }

    public static string loadedLevelName = SceneName.logo.ToString();

	public static void LoadScene(string name, Action action = null, bool isSelfDestory = true, bool isRemoveAllUI = true)
    {

            // LoadingManager loads asynchronously, so the UI removal below and the loadedLevelName
            // update run immediately, before the new scene is active.
            LoadingManager.LoadScene(name.ToString(), action, isSelfDestory);

            if (isRemoveAllUI == true)
            {
                Common.RemoveTownUI();
                GameUiHandler.instance.RemoveAllUI();
            }
            else
            {
                GameUiHandler.instance.ShowOrHideUi(true);
            }
	    	loadedLevelName = name;

	}
    /// <summary>
    /// 加载战斗场景
    /// </summary>
    /// <param name="name"></param>
    public static void LoadBattleScene(string name, Action action = null)
    {
        Common.RemoveTownUI();       //加载场景时，删除根镇UI 
        // The caller's action runs first and the UI is hidden afterwards; this path leaves
        // loadedLevelName unchanged.
        LoadingManager.LoadScene(name.ToString(), () => { if (action != null) { action(); } GameUiHandler.instance.ShowOrHideUi(false); }, true);//战斗中隐藏UI
    }



}
