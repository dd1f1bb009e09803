/*
 * Plays an animation and moves the hero through paths with iTween over time seconds. When iTween
 * calls back moveFinish, it returns the hero to idle. Because base.action runs before the move
 * starts, the story may jump on without waiting for the move to end.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryHeroShowMoveHandler : StoryHeroShowBase
{
    public List<Vector3> paths = new List<Vector3>();
    public float time;
    public string playName;
    public int isLookAt;
    private StoryHeroVo vo;
    private GameObject yanEff;
    public override void action()
    {
        // vo must be set before heroMove, which plays the animation on it.
        vo = GetComponent<StoryHeroVo>();
        base.action();
        heroMove();
    }

    private void heroMove()
    {
        vo.Play(playName);
        // A single point moves straight to it with a smoke effect attached, and several points
        // follow them as a path.
        if (paths.Count == 1)
        {
            yanEff = NGUITools.AddChild(gameObject, ResManager.getRes("battle/eff/Efc_tongyong_jiaose_yan"));
            // isLookAt 0 turns the hero along the path; any other value keeps its rotation.
            iTween.MoveTo(gameObject, iTween.Hash("position", paths[0], "time", time, "easetype", iTween.EaseType.linear, "oncomplete", "moveFinish", "orienttopath", isLookAt == 0 ? true : false));
        }
        else
        {
            iTween.MoveTo(gameObject, iTween.Hash("path", paths.ToArray(), "time", time, "easetype", iTween.EaseType.linear, "oncomplete", "moveFinish", "orienttopath", isLookAt == 0 ? true : false));
        }
    }

    /// <summary>
    /// Invoked by name through iTween's oncomplete when the move ends.
    /// </summary>
    private void moveFinish()
    {
        if (vo != null)
        {
            vo.Play("Idle1");
        }
        if (yanEff != null)
        {
            Destroy(yanEff);
        }
    }
}
