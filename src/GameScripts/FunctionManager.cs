/*
 * Gates and opens game features by numeric function id. isOpen looks the id up in the DictFunction
 * table and compares its openLevel with the player's level, and open calls it with warnings on
 * before dispatching. Each recognised id then adds a panel loaded from Resources through
 * GameUiHandler, loads a scene through SceneManager, hands off to GuildHandler or a buy helper, or
 * first sends a Common.netRequest and builds the panel in the reply callback only when the reply's
 * flag is 1. Because those replies arrive later, a true result means the feature was dispatched,
 * not that a panel is already showing.
 */
using System;
using UnityEngine;
using LitJson;
using I10NLibrary.Extensions;
using Y4;

//功能集合
public class FunctionManager : ExtendedMonoBehaviour
{
    /// <summary>
    /// 检查是否开启功能 isTis：是否打印提示
    /// </summary>
    public static bool isOpen(int functionId, bool isTis = false)
    {
        // The dictionary is keyed by the id's decimal string, so id 12 is looked up as "12"; an id
        // with no row counts as closed.
        DictFunction func = DictManager.getDataById<DictFunction>(functionId.ToString());
        if (func == null)
        {
            return false;
        }
        // The player's level is stored as a string and parsed on every call, so a non-numeric
        // level throws FormatException. Example: openLevel 10 with level "8" gives 10 > 8 and the
        // feature stays closed, while level "10" opens it because the check is strictly greater.
        if (func != null && func.openLevel > int.Parse(GlobalDataManager.player.level))
        {
            if (isTis)
            {
                // The warning template receives the feature's name and its required level as
                // format arguments 0 and 1.
                SystemManager.ShowWarnInfo(string.Format(CharConfig.Instance.sysopenLevel, func.name, func.openLevel));
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// 开启功能
    /// </summary>
    public static bool open(int functionId, Action<object> callBack = null, params object[] prs)
    {
        // Warnings are on here, so a locked feature shows the player the required level before
        // open returns false.
        if (!isOpen(functionId, true))
        {
            return false;
        }

        // The method returns false only when isOpen fails or case 27 refuses early; every other id
        // that passes isOpen returns true, whatever the server later replies.
        switch (functionId)
        {
            case 3:  //人物信息
                GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/hero/heroListPanel"), 1);
                break;
            case 12: //背包
                GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/bag/bag"), 0);
                break;
            case 18: //商店
                GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/shop/shop"), 1);
                break;
            case 16: //任务   
                GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/task/task"), 1);
                break;
            case 40: //邮箱

                GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/email"), 1);
                break;
            // Case 1 has no statements and falls through, so ids 1 and 2 open the same
            // level-select panel.
            case 1: //战斗

            case 2: //战斗
                int i = 1;
                // Passing any extra argument switches the second AddToGameUi_res argument from 1
                // to 0; the values inside prs are not read.
                if (prs.Length > 0) i = 0;
                GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/selectLevel/selectLevel"), i);
                break;
            case 23: //竞技场
                GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/arena/arenaPanel"), 0, true);
                break;
            case 13: //抽卡
                SceneManager.LoadScene(SceneName.zhaohuan);
                break;
            case 28: //pve
                GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/pve/pve"), 0);
                break;
            case 42: //红包、

                Common.netRequest("26");
                break;
            case 5: //符文阵
                GameObject heroPanel = GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/hero/herosPanel"), 0, false);
                // SetInfo opens on the first hero of DataLogic.heroList, so this branch requires
                // at least one hero in that list.
                heroPanel.GetComponent<HerosPanelHandler>().SetInfo(DataLogic.heroList[0].heroId, 1);
                break;
            case 43: //灵魂试炼

                GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/soulTry/soulTryPanel"), 0);
                break;

            case 44: //冒险

                GameObject goEnterFightHandler = GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/enterFight/enterFightPanel"), 1);
                goEnterFightHandler.GetComponent<EnterFightHandler>().SetInfo();
                // The first extra argument is turned into text and parsed, so it must print as an
                // integer; only the value 45 sets the static EnterFightHandler.isMove flag, and
                // this method never sets it back to false.
                if (prs.Length > 0 && int.Parse(prs[0] + string.Empty) == 45)
                {
                    EnterFightHandler.isMove = true;
                }
                break;

            case 27: //神殿

                // firstLoginTime must be text that DateTime.Parse accepts, or this branch throws.
                DateTime firstTime = DateTime.Parse(GlobalDataManager.player.firstLoginTime);
                DateTime now = DateTime.Now;
                double hours = (now - firstTime).TotalHours;
                // The threshold is the hours left in the first login day, counted from its whole
                // hour. Example: a first login at 20:30 gives Hour 20 and a 4-hour threshold, so
                // at 23:00 only 2.5 hours have passed and the warning shows, while from 00:30
                // onward the request is sent.
                if (hours < 24 - firstTime.Hour)
                {
                    SystemManager.ShowWarnInfo(CharConfig.Instance.sysOpenDay);
                    // Unlike the other server-gated cases, this refusal is reported to the caller
                    // as false.
                    return false;
                }
                else
                {
                    // The panel is added only when the reply's flag is 1; any other flag opens
                    // nothing and shows nothing here.
                    Common.netRequest("74", (body) =>
                                      {
                        if (body.flag == 1)
                        {
                            GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/Tiamath/Tiamath"), 0);
                        }
                    });

                }
                break;
            case 9: //召唤石
                SceneManager.LoadScene(SceneName.zhaohuanshi);
                break;
            case 25: //酒馆
                GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/swamp/swamp"), 0);
                break;
            case 45: //无名之地
                GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/nonePlace/nonePlace"), 0);
                break;

            case 21: //竞技场

                Common.netRequest("103", (body) =>
                                  {
                    if (body.flag == 1)
                    {
                        SceneManager.LoadScene(SceneName.JJC_xuece);
                    }
                });
                break;
            case 48: //签到

                GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/huodong/bookPanel"), 1, false);
                break;
            case 33: //充值

                GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/huodong/rechargePanel"), 0, false);
                break;
            case 29: //每日签到

                GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/huodong/signedPanel"), 1, false);
                break;

            case 52: //首充

                Common.netRequest("127", (data) =>
                                  {
                    if (data.flag == 1)
                    {

                        GameObject go = GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/huodong/firstRecharge"), 1, false);
                        // The server reply itself is passed to the panel's SetInfo, so the panel
                        // is built from response data.
                        go.GetComponent<FirstRecharge>().SetInfo(data);
                    }
                });

                break;
            case 56: //公会
                (new GameObject()).AddComponent<GuildOpenLogic>();
                break;
            case 57:
                GuildHandler.instance.open(GuildHandler.ActivityType_Enum.guildMember);
                break;
            case 58:
                // Ids 58, 61 and 65 show a single-button message box instead of opening anything.
                MessageBox.ShowSingle(null,
                                      _("暂未开放"),
                                      _("确定"));		
                break;
            case 59:
                GuildHandler.instance.open(GuildHandler.ActivityType_Enum.guildManager);
                break;
            case 60:
                GuildHandler.instance.open(GuildHandler.ActivityType_Enum.Raffle);
                break;
            case 61:
                MessageBox.ShowSingle(null,
                                      _("暂未开放"),
                                      _("确定"));		
                break;
            case 62:
                GuildHandler.instance.open(GuildHandler.ActivityType_Enum.GuildLog);
                break;
            case 63:
                //公会商店
                GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/GuildShop"), 1, false);
                break;
            case 64:
                GuildHandler.instance.open(GuildHandler.ActivityType_Enum.guildInfo);
                break;
            case 65:
                MessageBox.ShowSingle(null,
                                      _("暂未开放"),
                                      _("确定"));		
                break;
            case 66:
                GuildHandler.instance.open(GuildHandler.ActivityType_Enum.KingShield);
                break;
            case 67:
            { GameObject go = GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/huodong/wonderfulActivePanel"), 1, false);
                go.GetComponent<WonderFulPanelHandler>().SetInfo(0);
                break; }
            case 68:
            { GameObject go = GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/huodong/wonderfulActivePanel"), 1, false);
                go.GetComponent<WonderFulPanelHandler>().SetInfo(1);
                break; }
            case 69:
            { GameObject go = GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/huodong/wonderfulActivePanel"), 1, false);
                go.GetComponent<WonderFulPanelHandler>().SetInfo(2);
                break; }
            case 70:
                // This request passes two further arguments, false and the string "8", which the
                // other netRequest calls leave at their defaults.
                Common.netRequest("124", (data) =>
                                  {
                    if (data.flag == 1)
                    {
                        GameObject go = GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/huodong/FCactivity"), 1, false);
                        go.GetComponent<FCActiveHandler>().SetInfo(data);
                    }
                }, false, 8 + string.Empty);
                break;

            case 35: //秒杀
                GameObject gg = new GameObject();
                // Ids 35 and 34 build the same helper; they are the only cases that forward
                // callBack, so every other id ignores it.
                gg.AddComponent<OpenFunction_buy>().setInfo(functionId, callBack);
                break;
            case 34: //超值礼包
                GameObject ggg = new GameObject();
                ggg.AddComponent<OpenFunction_buy>().setInfo(functionId, callBack);
                break;
                
            case 71:
                Common.netRequest("167", (data) =>
                                    {
                                        if (data.flag == 1)
                                        {
                                            GameObject go = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/tt/ttEnterPanel") as GameObject, 0, true);
                                            go.GetComponent<TTEnterHandler>().SetInfo(data);
                                        }
                                    });
                break;
            case 74:
                Common.netRequest("187", (data) =>
                                        {
                                            if (data.flag == 1)
                                            {
                                                GameObject go = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/thoseYear/thoseYear") as GameObject, 1, false);
                                                go.GetComponent<ThoseYearHandler>().SetInfo(data);
                                            }
                                        });
                break;
            case 38: //好友
                Common.netRequest("198", (data) =>
                {
                    if (data.flag == 1)
                    {
                        // The generic AddToGameUi overload returns the FriendHandler component
                        // directly, so no GetComponent call is needed.
                        FriendHandler fh = GameUiHandler.instance.AddToGameUi<FriendHandler>(ResManager.getRes("MUI/friend/friendPanel") as GameObject, 1, false);
                        fh.SetInfo(0, data);
                    }
                });

                break;
            case 94: //排行榜
                Common.netRequest("217", (data) =>
                {
                    if (data.flag == 1)
                    {
                        RankPanelHandler rph = GameUiHandler.instance.AddToGameUi<RankPanelHandler>(ResManager.getRes("MUI/rankPanel") as GameObject, 1, false);
                        rph.SetInfo(RankType.RankFight, data);
                    }
                });


                break;

            case 96: //每日任务
                GameUiHandler.instance.AddToGameUi_res(ResManager.getRes("MUI/huodong/DailytasksPanel"), 1, false);
                break;
            // An id that passes isOpen but has no case here opens nothing and still returns true.
            default:
                return true;
        }
        return true;
    }
}
