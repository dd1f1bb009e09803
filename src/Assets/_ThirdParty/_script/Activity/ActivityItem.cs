/*
 * A clickable activity entry that sets its name sprite, background texture and object name from
 * either a comma-separated index string or an activity type record. It adds a red-point badge when
 * the pending count is above zero. A click runs the base ClickObject handling and then the
 * callback given to SetInfo, which receives this item so the owner can read itemType or
 * activityType.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Y4;

public class ActivityItem : ClickObject
{
    public UISprite nameSprite;                 //活动名字图片
    public UITexture img;                       //活动图片
    [NonSerialized]
    public Y4.ActivityType activityType;         //活动类型

    public Action<ActivityItem> OnItem_Click;
    [NonSerialized]
    public ActivityType_Enum itemType;

    /// <summary>
    /// Expects indexOrder as "id,count". The first field becomes ItemId and picks the sprite and
    /// texture, and the second is the badge count. For example, "31,2" gives texture
    /// img/activity/bg31, object name fun_31, sprite t01 and a badge of 2. Fewer than two fields
    /// makes sp[1] throw, and non-numeric fields make int.Parse throw.
    /// </summary>
    internal void SetInfo(SingleParam item, Action<ActivityItem> onItemClick)
    {
        var sp = item.indexOrder.Split(new char[] { ',' });

        ItemId = int.Parse(sp[0]);
        OnItem_Click = onItemClick;
        img.mainTexture = ResManager.getRes("img/activity/bg" + ItemId) as Texture;
        gameObject.name = "fun_" + ItemId;
        // An ItemId outside 30 to 33 leaves the sprite and itemType as they were.
        switch (ItemId)
        {
            case 31:
                itemType = ActivityType_Enum.SevenDayLogin;
                nameSprite.spriteName = "t01";
                break;
            case 32:
                itemType = ActivityType_Enum.LevelGift;
                nameSprite.spriteName = "t02";
                break;
            case 33:
                nameSprite.spriteName = "t03";
                break;
            case 30:
                nameSprite.spriteName = "t04";
                break;
        }
        int count = int.Parse(sp[1]);

        if (count > 0)
        {
            UILabel label = Common.AddRedPoint(gameObject, count);
        }
    }

    public void SetInfo(ActivityType actType, Action<ActivityItem> onItemClick, List<InstPlayerFlag> flagList)
    {
        activityType = actType;
        OnItem_Click = onItemClick;

        int id = 0;
        // Maps the type string to the numeric id used for the sprite, texture and object name. An
        // unlisted type keeps id 0, which gives sprite t0 and texture bg0.
        switch (activityType.type)
        {
            case "1":
                id = 49;
                itemType = ActivityType_Enum.SevenDayRecharge;
                break;
            case "3":
                id = 55;
                itemType = ActivityType_Enum.PowerIncrease;
                break;
            case "4":
                id = 53;
                itemType = ActivityType_Enum.HeroChens;
                break;
            case "5":
                id = 54;
                itemType = ActivityType_Enum.HeroCollect;
                break;
            case "6":
                id = 51;
                itemType = ActivityType_Enum.ArenaRank;
                break;
            case "7":
                id = 50;
                itemType = ActivityType_Enum.WealthRank;
                break;
            default:
                break;
        }

        gameObject.name = "fun_" + id;
        nameSprite.spriteName = string.Format("t{0}", id);

        img.mainTexture = ResManager.getRes("img/activity/bg" + id) as Texture;

        // The badge count comes from the flag whose funstionId equals this activity's pid. With no
        // match, the item gets no badge.
        var flag = flagList.Find(a => a.funstionId.Equals(activityType.pid));

        if (object.Equals(flag, null))
        {
            return;
        }

        int count = int.Parse(flag.state);

        if (count > 0)
        {
            Common.AddRedPoint(gameObject, count);
        }
    }

    public override void OnClick()
    {
        base.OnClick();
        if (OnItem_Click != null)
        {
            OnItem_Click(this);
        }
    }
}
