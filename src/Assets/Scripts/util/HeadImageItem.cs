/*
 * ClickObject holds an item id and a callback, and its OnClick calls the callback with that id
 * when one is set. HeadImageItem loads the head texture for the id, stores the id and callback,
 * and OnClickImage calls the callback directly.
 */
using UnityEngine;
using System;

public class HeadImageItem : ClickObject {

    public UITexture img;
    public void SetInfo(int imgId, System.Action<int> onHeadImgClick)
    {
        img.mainTexture = ResManager.getRes(UrlManager.MainPlayerHead + imgId) as Texture;
        ItemId = imgId;
        OnItemClick = onHeadImgClick;
    }

    public void OnClickImage()
    {
        OnItemClick(ItemId);
    }
}
public class ClickObject : MonoBehaviour {
    /// <summary>
    /// 记录itemId
    /// </summary>
    public int ItemId;
    /// <summary>
    /// 点击回调
    /// </summary>
    public System.Action<int> OnItemClick;

    public virtual void OnClick()
    {
        if (OnItemClick != null) OnItemClick(ItemId);
    }

}
