/*
 * Gates a guild-management button by the local member's duty. When the numeric dutyType of
 * GuildHandler.myMember is in applyMemberDuty, the collider is enabled and the "btnBg" sprite is
 * shown; otherwise clicks are blocked and "btnBg2" is shown.
 */
using I10NLibrary.Extensions;
using UnityEngine;
using System.Collections.Generic;
using I10NLibrary;
using System;
using Y4;
public class GuildManagerLimit : MonoBehaviour
{
    public List<int> applyMemberDuty;
    private void Start()
    {
        // A null or empty list disables the button, so a duty is refused unless it is listed.
        if(applyMemberDuty!=null && applyMemberDuty.Count>0)
        {
            if (applyMemberDuty.Contains(int.Parse(GuildHandler.myMember.dutyType)))
            {
                gameObject.collider.enabled = true;
                gameObject.GetComponent<UISprite>().spriteName = "btnBg";
            }
            else
            {
                gameObject.collider.enabled = false;
                gameObject.GetComponent<UISprite>().spriteName = "btnBg2";
            }
        }
        else
        {
            gameObject.collider.enabled = false;
            gameObject.GetComponent<UISprite>().spriteName = "btnBg2";
        }
    }
}
