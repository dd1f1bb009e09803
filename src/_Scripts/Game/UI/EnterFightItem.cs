/*
 * One entry tile. SetInfo loads the title and background textures by function id, reads the
 * opening level from the function dictionary, and decides whether the tile is locked. OnClick and
 * AddRedPoint both depend on that locked state. Function 27 is gated by time since first login;
 * every other function is gated by player level.
 */
using UnityEngine;
using System;
using I10NLibrary.Extensions;

public class EnterFightItem : ExtendedMonoBehaviour
{
    public UITexture title;
    public UITexture img;
    public UILabel timeLb;
    public GameObject timeObj;
    public UILabel infoLb;
    private int function;
    private int level;
    /// <summary>
    /// Only SetInfo sets this flag, and it stays false unless a lock condition is met.
    /// </summary>
    private bool notOpen;

    void OnClick()
    {
        SoundManager.clickSound();
        // For function 27 only the login-time lock is checked, not the player level.
        if (function == 27)
        {
            if (notOpen)
            {
                SystemManager.ShowWarnInfo(CharConfig.Instance.nextDayOpen);   
            }
            else 
            {
                FunctionManager.open(function); 
            }
        }
        else
        {
            // Checks the player level again on each click, so a level gained after SetInfo already
            // allows entry.
            if (int.Parse(GlobalDataManager.player.level) < level)
            {
                SystemManager.ShowWarnInfo(string.Format(CharConfig.Instance.levelCannotEnouth ,level));
                return;
            }
            FunctionManager.open(function);
        }
    }

    public void SetInfo(int functionId)
    {
        function = functionId;
        title.mainTexture = ResManager.getRes("img/enterFight/title" + functionId) as Texture;
        img.mainTexture = ResManager.getRes("img/enterFight/bg" + functionId) as Texture;
        timeObj.SetActive(false);
        infoLb.text = string.Empty;
        // openLevel drives both the locked label below and the click check.
        level = DictManager.getDataById<DictFunction>(functionId.ToString()).openLevel;
        if(functionId == 27)
        {
            // If no first-login time is recorded, the label stays empty and notOpen stays false,
            // so the tile behaves as open.
            if (!string.IsNullOrEmpty(GlobalDataManager.player.firstLoginTime))
            {
                DateTime createTime = DateTime.Parse(GlobalDataManager.player.firstLoginTime);
                DateTime now = DateTime.Now;
                // The threshold counts the hours left in the first-login day, using whole hours
                // only. First login at 20:00 gives 24 - 20 = 4, so the tile opens once more than 4
                // hours have passed.
                if((now - createTime).TotalHours > (24 - createTime.Hour))
                {
                    infoLb.text = string.Empty;
                }
                else
                {
                    infoLb.text = _("第二天开启");
                    notOpen = true;
                }
            }
        } else if (int.Parse(GlobalDataManager.player.level) < level)
        {
            infoLb.text = _("级开启") + "  " + level;
            notOpen = true;
        }

        title.MakePixelPerfect();
    }

    internal void AddRedPoint(int num)
    {
        // A locked tile never shows a red point.
        if (notOpen)
        {
            return;
        }
        Common.AddRedPoint(gameObject, num);
    }
}
