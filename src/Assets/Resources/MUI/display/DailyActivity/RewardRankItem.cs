/*
 * Shows one rank reward row: the rank, and the reward names joined into one description.
 */
using UnityEngine;
using I10NLibrary.Extensions;
using System.Collections.Generic;

public class RewardRankItem : ExtendedMonoBehaviour
{
	public UILabel seqLbl;
    public UILabel descLbl;
    public UILabel awardLb;

    internal void SetInfo(int seq, List<Y4.ActivityReward> rewards)
    {
        this.seqLbl.text = "第{0}名".i18n(seq);
        this.awardLb.text = "获得奖励".i18n(seq);
        var name = string.Empty;
        // Each reward adds "name*count,". The count is parsed as a float and truncated, so "12.7"
        // becomes 12.
        foreach (var reward in rewards)
        {
            var aName = DictManager.getDataById<DictThing>(reward.conditionObj);
            name += string.Format("{0}*{1},", aName.name,
                (int)float.Parse(reward.conditionValue));
        }
        // Replaces the trailing comma with a period: "A*1,B*2," becomes "A*1,B*2.". With no
        // rewards the description stays empty.
        if (!string.IsNullOrEmpty(name))
        {
            name = name.Remove(name.Length - 1);
            name += ".";
        }
        this.descLbl.text = name;

        // Odd ranks hide the child named "Sprite", so only even ranks keep it.
        if (seq % 2 == 1)
            this.transform.FindChild( "Sprite").gameObject.SetActive( false);
    }
}
