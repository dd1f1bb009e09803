/*
 * Closes the panel a click lands in. It climbs from this object to the ancestor sitting directly
 * under the game UI root and removes that ancestor through GameUiHandler.
 */
using UnityEngine;

/// <summary>
/// 点击 (一般放在面板背景上) 关闭所在的面板; 关闭此组件后点击不再关闭
/// </summary>
public class PanelCloseHandler : MonoBehaviour
{
    void OnClick()
    {
        if (!enabled)
            return;
        SoundManager.clickSound();
        Transform panel = transform;
        Transform root = GameUiHandler.instance != null ? GameUiHandler.instance.transform : null;
        while (panel.parent != null && panel.parent != root)
        {
            panel = panel.parent;
        }
        // With no game UI root, or for an object outside it, the loop has climbed to the top of
        // the hierarchy, and that whole object is destroyed.
        if (root != null && panel.parent == root)
        {
            GameUiHandler.instance.RemoveToGameUi(panel.gameObject);
            // 主城里关掉面板后没有别的面板时, 如返回按钮一样让新手引导继续
            if (GameUiHandler.instance.uiList.Count == 0 && Application.loadedLevelName == SceneName.town.ToString())
                GuideTownMoveHelper.CheckOpenFunction();
        }
        else
            Destroy(panel.gameObject);
    }
}
