/*
 * Sets every material of every renderer below this object, inactive ones included, to the nearest
 * parent UIPanel's startingRenderQueue plus queueOffset. With no panel the base is 3000, so the
 * default offset gives 3010.
 */
using UnityEngine;

/// <summary>
/// 让 UI 中的模型和粒子特效画在所在面板之上: 把其下所有渲染器的渲染队列排到面板之后
/// </summary>
public class UIParticleDepth : MonoBehaviour
{
    /// <summary>
    /// 在面板渲染队列之后的偏移
    /// </summary>
    public int queueOffset = 10;

    void Start()
    {
        Reset();
    }

    /// <summary>
    /// 子物体变化 (换了模型或特效) 后重新设置
    /// </summary>
    public void Reset()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        int queue = (panel != null ? panel.startingRenderQueue : 3000) + queueOffset;
        foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
        {
            foreach (Material m in r.materials)
            {
                if (m != null)
                    m.renderQueue = queue;
            }
        }
    }
}
