/*
 * Shows one next-day reward. conditionObj 2 shows the gold amount with the gold box sprite, and 4
 * shows the stamina amount with "box2". Other values leave the label and sprite unchanged.
 */
using UnityEngine;
using I10NLibrary.Extensions;

/* 每日登陆-礼包 */
public class NextDayLoginRewardItem : ExtendedMonoBehaviour
{
	public UILabel countLbl; // 数量
	public UISprite img;

    public void SetInfo(DictSecLoginReward rewardData)
    {
        switch (rewardData.conditionObj)
        {
            case 2:
                countLbl.text = "金币[61ea18]{0}[-]".i18n(rewardData.conditionValie);
                img.spriteName = "boxGold";
                break;
            case 4:
                countLbl.text = "体力[61ea18]{0}[-]".i18n(rewardData.conditionValie);
                img.spriteName = "box2";
                break;                
        }
    }
}
