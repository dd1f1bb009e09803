/*
 * Drives the entry screen of a timed boss activity. Awake sets the localized button and time
 * labels and stores this object in the static Instance. The enter button sends request "83"; on a
 * non-zero flag the first instAbyss entry is saved in myInstAbyss and handed to a newly opened
 * question panel. The rank, shop and rule buttons each open their own panel, and the rule panel is
 * given its text in one localized string.
 */
using UnityEngine;
using I10NLibrary.Extensions;
using Y4;

public class SwampActivityCtrl : ExtendedMonoBehaviour {

    public static SwampActivityCtrl Instance;

    public UILabel rank;
    public UILabel shop;
    public UILabel rule;
    public UILabel activitytime;

    [System.NonSerialized]
    public InstAbyss myInstAbyss;//今日战斗信息，深渊沼泽只会有一个的

    void Awake()
    {
        rank.text = _("排行榜");
        shop.text = _("沼泽商店");
        rule.text = _("规则说明");
        activitytime.text = _("晚间") + "[FFDE00]" + _("5:00-9:00") + "[FFFFFF]" + _("深渊沼泽开启");
        // Whichever object ran Awake last becomes Instance, and through it other code can reach
        // myInstAbyss.
        Instance = this;
    }

    public void OnEnterClick()
    {
        SoundManager.clickSound();
        //进入深渊沼泽
        Common.netRequest("83", OpenSwamp_Handler, true);
    }




    void OpenSwamp_Handler(ReponseBody data)
    {
        // Only flag 0 is treated as failure here, and it returns without a message; every other
        // flag goes on to read the data.
        if(data.flag == 0)
        {
            return;
        }
        // A null or empty instAbyss list shows a no-data message and opens no panel.
        if (data.instAbyss != null && data.instAbyss.Count > 0)
        {
            myInstAbyss = data.instAbyss[0];

            int finishNum = int.Parse(myInstAbyss.questionFinishNum);        
            GameObject obj = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/swamp/swamp2") as GameObject);
            // Init gets the same entry that was just stored in myInstAbyss.
            obj.GetComponent<SwampQuestion>().Init(data.instAbyss[0]);
        }
        else
        {
            MessageBox.ShowSingle(_("服务器未返回任何数据"));
        }

    }



    //打开排行窗口
    public void OnRankClick()
    {
        SoundManager.clickSound();
        GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/swamp/swampRank") as GameObject, 0, false);
    }

    //打开沼泽商店
    public void OnShopClick()
    {
        SoundManager.clickSound();
        GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/swamp/swampShop") as GameObject); 
    }

    public void OnRuleClick()
    {
        SoundManager.clickSound();
        GameObject obj = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/rulePanel") as GameObject, 0, false);
        // The rules go in as one localized string, with the items kept apart by runs of line
        // breaks.
        obj.GetComponent<RulePanel>().SetInfo(_("1、深渊沼泽只在每天的20点至24点开启，开启时间内，玩家可以随时进入该系统进行战斗；\n\n\n\n2、深渊沼泽每天的战斗次数只有1次，战斗限时5分钟；\n\n\n\n3、不同强度的玩家将会面对不同的肉山大魔王，每个Boss都有自己的特有属性；\n\n\n\n4、系统会用每天的战斗数据将玩家进行排行，根据排行可领取不同的奖励；\n\n\n\n5、排行将针对击杀用时和伤害量两项数据进行排行；\n\n\n\n6、玩家将Boss成功击杀后可领取击杀奖励，奖励将直接发放到玩家的邮箱中；\n\n\n\n7、玩家对Boss造成的伤害将根据不同阶段发放奖励，伤害奖励可以叠加，在战斗完成后可手动领取，并一直保留至手动领取 ；\n\n\n\n8、每日排行奖励将在系统结算时发放到玩家的邮箱中；"));

    }
}
