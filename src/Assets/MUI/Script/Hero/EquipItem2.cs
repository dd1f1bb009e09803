/*
 * A coroutine for this equipment slot that adds the fumo effect prefab as a child and waits
 * fumoEffectTime seconds. It then destroys the effect and, when both the equip and the hero data
 * are set, refreshes the slot through SetInfo.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 合成和附魔面板上的装备格子, 附魔升级时播放特效
/// </summary>
public class EquipItem2 : EquipItem
{
    /// <summary>
    /// 附魔特效播放的时间 (秒)
    /// </summary>
    public float fumoEffectTime = 1f;

    public IEnumerator PlayFumoEffect()
    {
        GameObject eff = NGUITools.AddChild(gameObject, ResManager.getRes("heros/effect/Efc_UI_fumo_tiao"));
        yield return new WaitForSeconds(fumoEffectTime);
        if (eff != null)
            Destroy(eff);
        if (dictheroEquip != null && instHero != null)
            SetInfo(dictheroEquip, DataLogic.getHeroById(instHero.heroId));
    }
}
