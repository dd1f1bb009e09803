/*
 * Plays animations by name on the Animation that Awake finds on this object, or else on a child.
 * With playEndToIdle set, Update goes back to BattleConst.Animation_Idle1 once any clip other than
 * idle or "Die" stops playing.
 */
using UnityEngine;

/// <summary>
/// 英雄模型 (hero/英雄ID) 上的动作播放, 收到 playerAnimation 消息时播放该动作
/// </summary>
public class HeroAnimation : MonoBehaviour
{
    /// <summary>
    /// 动作播完后回到待机动作
    /// </summary>
    public bool playEndToIdle;

    private Animation anim;
    private string current;

    void Awake()
    {
        anim = GetComponent<Animation>();
        if (anim == null)
            anim = GetComponentInChildren<Animation>();
    }

    public void playerAnimation(string animName)
    {
        // With no Animation found, every call is ignored.
        if (anim == null)
            return;
        current = animName;
        anim.CrossFade(animName);
    }

    void Update()
    {
        if (playEndToIdle && anim != null && current != null && current != BattleConst.Animation_Idle1 && current != "Die" && !anim.isPlaying)
        {
            playerAnimation(BattleConst.Animation_Idle1);
        }
    }
}
