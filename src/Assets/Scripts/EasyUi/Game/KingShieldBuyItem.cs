/*
 * Shows one purchasable shield tier and buys it on click. setData styles the button by tier id,
 * looks up the cost (type 2) and up to two rewards (type 1) in the dictionary tables, fills the
 * labels and keeps plain reward text for later. Clicking sends request "176" with the stored tier
 * id. On success, the reply shows the saved reward text, copies shield, due time, member and
 * faction prop data into GuildHandler's static fields, and raises ResetKingShieldInfoEvent.
 * setData must run before a click, since OnClick reads _xianji.
 */
using I10NLibrary.Extensions;
using System;
using System.Collections;
using UnityEngine;
using Y4;
public class KingShieldBuyItem : ExtendedMonoBehaviour
{
    public UISprite xiaohaoIcon;
    public UILabel xiaohao;
    public UILabel reward1;
    public UILabel reward2;
    /// <summary>
    /// These are plain-text forms of the two rewards, built in setData for the success message.
    /// Each stays null if its reward row is missing.
    /// </summary>
    private String rewardt1Text;
    private String rewardt2Text;

    private DictFactionShieldXianJi _xianji;

    public void setData(DictFactionShieldXianJi xianji)
    {
        _xianji = xianji;
        // Ids other than "1", "2" and "3" fall back to the first-tier sprite.
        switch (xianji.id)
        {
            case "1":
                gameObject.GetComponent<UISprite>().spriteName = "buyFirst";
                break;
            case "2":
                gameObject.GetComponent<UISprite>().spriteName = "buySecond";
                break;
            case "3":
                gameObject.GetComponent<UISprite>().spriteName = "buyThird";
                break;
            default:
                gameObject.GetComponent<UISprite>().spriteName = "buyFirst";
                break;
        }
        // Rows with type 2 give the cost, and only the first such row is used.
        ArrayList xiaohaoList = DictManager.findData<DictFactionShieldXianJiReward>(new string[] { "shieldXianJiId", "type" }, new object[] { xianji.id, 2 });
        if (xiaohaoList != null && xiaohaoList.Count > 0)
        {
            DictFactionShieldXianJiReward reward = xiaohaoList[0] as DictFactionShieldXianJiReward;
            // A conditionObj of 2 picks sprite "2", and any other value picks "3".
            if (reward.conditionObj == 2)
            {
                xiaohaoIcon.spriteName = 2 + "";
            }
            else
            {
                xiaohaoIcon.spriteName = 3 + "";
            }
            xiaohao.text = string.Format("[FFDE00]{0}[-]", reward.conditionValue);
        }
        ArrayList rewardList = DictManager.findData<DictFactionShieldXianJiReward>(new string[] { "shieldXianJiId", "type" }, new object[] { xianji.id, 1 });
        if (rewardList != null && rewardList.Count > 0)
        {
            DictFactionShieldXianJiReward reward = rewardList[0] as DictFactionShieldXianJiReward;
            // A reward row's conditionObj is a DictPlayerBaseProp id, turned into a string for the
            // lookup. For example, conditionObj 5 with conditionValue 100 gives rewardt1Text as
            // that prop's name followed by "100".
            DictPlayerBaseProp pDict = DictManager.getDataById<DictPlayerBaseProp>(reward.conditionObj + "");
            rewardt1Text = pDict.name + reward.conditionValue;
            reward1.text = string.Format("[EAE0B5]{0}[-] [61EA17]{1}[-]", pDict.name, reward.conditionValue);
            // Reward rows beyond the second are ignored.
            if (rewardList.Count > 1)
            {
                reward = rewardList[1] as DictFactionShieldXianJiReward;
                pDict = DictManager.getDataById<DictPlayerBaseProp>(reward.conditionObj + "");
                rewardt2Text = pDict.name + reward.conditionValue;
                reward2.text = string.Format("{0} [FFDE00]{1}[-]", pDict.name, reward.conditionValue);
            }
        }

    }
    private void OnClick()
    {
        Common.netRequest("176", buyResult, true, _xianji.id);
    }
    private void buyResult(ReponseBody data)
    {
        // Any flag other than 1 changes nothing and shows nothing.
        if (data.flag == 1)
        {
            MessageBox.Show((Action)null, string.Format(_("恭喜您获得\n{0}  {1}"), rewardt1Text, rewardt2Text), string.Empty);
            if (data.instFactionShield != null && data.instFactionShield.Count > 0)
            {
                GuildHandler.kingShield = data.instFactionShield[0];
            }
            if (data.singleParam.Count != 0)
            {
                // The due time arrives as text in the first singleParam's indexOrder. When there
                // is no entry, it is reset to 0.
                GuildHandler.KingShieldDueTime = int.Parse(data.singleParam[0].indexOrder);
            }
            else
            {
                GuildHandler.KingShieldDueTime = 0;
            }
            if (data.instFactionMember.Count != 0)
            {
                GuildHandler.myMember = data.instFactionMember[0];
            }
            if (data.instPlayerFactionProp.Count != 0)
            {
                GuildHandler.CurrentPlayerFactionProp = data.instPlayerFactionProp[0];
            }

            // This is sent last, so listeners read GuildHandler only after every field above is
            // updated.
            EventManager.SendEvent(new ResetKingShieldInfoEvent());
        }
    }
}
