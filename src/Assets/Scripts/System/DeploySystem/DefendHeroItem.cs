/*
 * Extends the deploy-list hero cell with a three-way state: SetInfo stores it and toggles the gray
 * overlay, and UpHero blocks heroes in the disabled state.
 */
using UnityEngine;

/// <summary>
/// 设置军团守卫的布阵列表中的英雄: 已守卫 (上阵), 可选, 或在别处守卫中 (置灰, 不可选)
/// </summary>
public class DefendHeroItem : DeployHeroItem
{
    /// <summary>
    /// 置灰GameObject
    /// </summary>
    public GameObject disabledGo;

    private HeroItemState state;

    public void SetInfo(VoInstHero instHero, HeroItemState itemState)
    {
        state = itemState;
        disabledGo.SetActive(state == HeroItemState.disabled);
        // The base SetInfo marks the hero as up only for the selected state.
        SetInfo(instHero, state == HeroItemState.selected, null);
    }

    public override void UpHero(bool autoUp = true, bool createModel = false)
    {
        if (state == HeroItemState.disabled)
        {
            SystemManager.ShowWarnInfo(_("该英雄守卫中  不可操作"));
            return;
        }
        base.UpHero(autoUp, createModel);
    }
}
