/*
 * Spawns the skill's effect prefab as a child at this object's origin and rotation, then destroys
 * this object, and the effect with it, after lifeTime seconds.
 */
using UnityEngine;

/// <summary>
/// 技能释放时在施法者位置播放的特效 (battle/skill/技能ID), 播完后自行销毁
/// </summary>
public class AttackEff : MonoBehaviour
{
    /// <summary>
    /// 特效存在的时间 (秒)
    /// </summary>
    public float lifeTime = 3f;

    public void loader(string skillId)
    {
        Object res = ResManager.getRes("battle/skill/" + skillId);
        if (res != null)
        {
            GameObject eff = Instantiate(res) as GameObject;
            eff.transform.parent = transform;
            eff.transform.localPosition = Vector3.zero;
            eff.transform.localRotation = Quaternion.identity;
        }
        // This runs even when the prefab is not found, so the empty holder is still removed.
        Destroy(gameObject, lifeTime);
    }
}
