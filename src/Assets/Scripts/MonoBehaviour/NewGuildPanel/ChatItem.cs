/*
 * Fills one chat row, from a received message or from the local player's own just-sent text. It
 * shows an age such as hours or minutes ago, then sizes the background and collider to the content
 * label's height. The row is placed at -offset, and the caller's ref offset is advanced so rows
 * stack one under another.
 */
using UnityEngine;
using System;
using I10NLibrary.Extensions;

public class ChatItem : ExtendedMonoBehaviour
{
    public UITexture img;
    public GameObject vipFlag;
    public UILabel nameLbl;
    public UILabel timeLbl;
    public UILabel contentLbl;
    public BoxCollider boxCollider;
    public UISprite bg;
		/// <summary>
		/// Background height from the prefab, read in Awake; each resize is measured against it.
		/// </summary>
		private float oldHeight;
		[System.NonSerialized]
		public float NewHeight;
    [System.NonSerialized]
    public DateTime time;
    /// <summary>
    /// Fixed padding added to the content label's height to give the row height.
    /// </summary>
    private float _offset=82;

		void Awake ()
    {
        oldHeight = bg.height;
    }

    public void SetInfo(Y4.ChatMessage chatMessage, ref float offset)
    {
        gameObject.SetActive(true);
        img.mainTexture = ResManager.getRes(UrlManager.ArenaHeroSmallHead + chatMessage.headPhotoId) as Texture;
        string str = string.Empty;
        if (chatMessage.userId.Equals(GlobalDataManager.player.userId))
        {
            str = "(自己)".@_ ();//------文字工具---1
        }
		nameLbl.text = string.Format ("{0}[ffde00]{1}  {2}级[-]".@_(), str, chatMessage.playerName, chatMessage.level);//------文字工具---2
        vipFlag.SetActive(!chatMessage.vipId.Equals("1"));
        contentLbl.text = chatMessage.chatMsg;
        string timeStr = string.Empty;
        // DateTime.Parse throws if timeMillion cannot be parsed as a date.
        DateTime msgTime = DateTime.Parse(chatMessage.timeMillion);
        time = msgTime;
        DateTime nowTime = DateTime.Now;
        TimeSpan tim = nowTime - msgTime;
        // Whole hours, truncated: 90 minutes gives 1 hour. 45 minutes falls through to the minute
        // branch, and under a minute shows the last text.
        int hour = (int)tim.TotalHours;
        if (hour >= 1)
        {
            timeStr = string.Format("{0}小时前".@_(), hour);//------文字工具---3
        }
        else
        {
            int miniute = tim.Minutes;
            if (miniute >= 1)
            {
				timeStr = string.Format ("{0}分钟前".@_(), miniute);//------文字工具---4
            }
            else
            {
				timeStr = "刚刚".@_ ();//------文字工具---5
            }
        }
        timeLbl.text = timeStr;
		NewHeight = (contentLbl.height) + _offset;
		// With a content height of 40, NewHeight is 122; against an oldHeight of 100 the change is
		// 22, which is added to the collider height.
		float offsetChange = NewHeight - oldHeight;
		bg.height = (int)NewHeight;
        boxCollider.size = new Vector3(boxCollider.size.x, boxCollider.size.y + offsetChange, 0);
        // Moving the center down by half the growth keeps the collider's top edge in place while
        // it extends downward.
        boxCollider.center = new Vector3(-33, -offsetChange / 2f, 0);
        transform.localPosition = new Vector3(33, -offset, 0);
		// Moves the caller's offset past this row plus an 8-unit gap, so the next row goes below
		// it.
		offset += boxCollider.size.y + 8;
    }

    public void SetInfo(string msg, ref float offset)
    {
        gameObject.SetActive(true);
        // Built from the local player's own data for a message just sent, so time is now and the
        // age text is fixed.
        img.mainTexture = ResManager.getRes(UrlManager.ArenaHeroSmallHead + GlobalDataManager.player.headPhotoId) as Texture;
		string str = "(自己)".@_();
		nameLbl.text = string.Format("{0}[ffde00]{1}  {2}级[-]".@_(), str, GlobalDataManager.player.name, GlobalDataManager.player.level);//------文字工具---6
        vipFlag.SetActive(!GlobalDataManager.player.vipId.Equals("1"));
        contentLbl.text = msg;
        time = DateTime.Now;
		timeLbl.text = "刚刚".@_ ();//------文字工具---7
		NewHeight = (contentLbl.height) + _offset;
		float offsetChange = NewHeight - oldHeight;
		bg.height = (int)NewHeight;
		boxCollider.size = new Vector3(boxCollider.size.x, boxCollider.size.y + offsetChange, 0);
		boxCollider.center = new Vector3(-33, -offsetChange / 2f, 0);
        transform.localPosition = new Vector3(33, -offset, 0);
        offset += boxCollider.size.y + 8;
    }

}
