/*
 * Shows one level tile: SetInfo must run first to set its label, image, stars, boss marker, open
 * flag and click callback; OnClick then plays a sound and, only for open tiles, passes the id and
 * this object to that callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 小关卡item.
/// </summary>
public class SmallLevelItem : MonoBehaviour
{
    public UILabel levelName;
    public GameObject zhezhaoGo;
    public GameObject selectBgGo;
    public UITexture img;
    public GameObject bossGo;
    public List <UISprite> xingList;

    [NonSerialized]
    public int smallLevelId;
    [NonSerialized]
    public bool HasBoss;

    private bool isOpen;

    public Action<int, GameObject> SmallLevelClick;

    public void SetInfo(int id, string name, string img, bool isOpen, bool hasBoss, int starNum, Action<int, GameObject> smallLevelClick)
    {
        smallLevelId = id;
        levelName.text = name;
        this.isOpen = isOpen;
        zhezhaoGo.SetActive(!isOpen);
        if (isOpen)
        {
            // Stars are set only when open; a starNum above xingList.Count throws, and stars past
            // starNum keep their old sprite.
            for (int i = 0; i < starNum; i++)
            {
                xingList[i].spriteName = "star30_30";
                xingList[i].MakePixelPerfect();               
            }
        }
        // A result that is not a Texture becomes null through as.
        this.img.mainTexture = ResManager.getRes("img/selectLevel/" + img) as Texture;
        bossGo.SetActive(hasBoss);
        HasBoss = hasBoss;
        SmallLevelClick = smallLevelClick;
    }

    public void OnClick()
    {
        SoundManager.clickSound();
        if (!isOpen)
        {
            return;
        }
        if (SmallLevelClick != null)
        {
            SmallLevelClick(smallLevelId, gameObject);
            // The highlight shows only when SelectLevel.Instance.isSpecified is false.
            Selected(!SelectLevel.Instance.isSpecified);
        }
        
    }

    public void Selected(bool selected)
    {
        selectBgGo.SetActive(selected);
    }
}
