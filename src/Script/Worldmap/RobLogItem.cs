/*
 * Fills one rob log row from a guild trial record and a robot hero, and forwards the rob button
 * click to the callback passed in SetInfo.
 */
using UnityEngine;
using Y4;

public class RobLogItem : MonoBehaviour {

    public UITexture img;
    public UILabel levelLbl;
    public UILabel nameLbl;
    public UILabel powerLbl;
    public UILabel activityNameLbl;
    public UILabel countLbl;
    public UILabel tipsLbl;
    public GameObject robBtn;

    System.Action<RobLogItem> OnRob_Click;

    internal void SetInfo(InstFactionLiLian GE, InstHeroRobot heroInfo,System.Action<RobLogItem> onRobClick)
    {
        OnRob_Click = onRobClick;
        img.mainTexture = Resources.Load(UrlManager.ArenaHeroSmallHead + heroInfo.heroId) as Texture;
        levelLbl.text = string.Format("{0}级", heroInfo.level);
        nameLbl.text = GE.name;
        powerLbl.text = string.Format("战力 {0}",GE.fightValue);

        string activityName = string.Empty;
        string thingname = string.Empty;
        // liLianType values 1 to 3 pick the activity title and loot name; any other value leaves
        // both empty.
        if (GE.liLianType == "1")
        {
            activityName = "金矿守卫战";
            thingname = "金币";
        }
        else if (GE.liLianType == "2")
        {
            activityName = "消耗守卫战";
            thingname = "消耗品";
        }
        else if (GE.liLianType == "3")
        {
            activityName = "钻石守卫战";
            thingname = "钻石";
        }

        activityNameLbl.text = activityName;

        // The loot amount shown is fixed at 1.
        countLbl.text = string.Format("掠夺{0} {1}", thingname, 1);

        // State 0 keeps the button as the prefab has it; states 1 and 2 hide the button and show a
        // result tip.
        if (GE.qiangJieState == "0")
        {
            
        }
        else if (GE.qiangJieState == "1")
        {
            robBtn.SetActive(false);
            tipsLbl.text = "已抢夺";
        }
        else if (GE.qiangJieState == "2")
        {
            robBtn.SetActive(false);
            tipsLbl.text = "抢夺失败";
        }

    }

    public void OnRobClick()
    {
        SoundManager.clickSound();
        OnRob_Click(this);
    }
}
