/*
 * Shows the first-recharge reward panel. UpdateInfo sends request "127", and its reply goes to
 * SetInfo. SetInfo reads the first singleParam entry to choose between a recharge button and a
 * claim button, keeps that choice in type, and fills each goodList slot from the first-recharge
 * reward table. GetAward acts on the type left by the last SetInfo. With 0 it opens function 33.
 * Otherwise it sends request "126" and, on success, hides the button, adds the returned skills and
 * heroes, and opens the award popup.
 */
using Y4;
using UnityEngine;
using I10NLibrary.Extensions;
using System.Collections;
using System.Collections.Generic;

public class FirstRecharge : MonoBehaviour {
    public GameObject getBtn;
    int type;//0 为去充值, 1 为领取奖励

    public FightThingItemHandler[] goodList;

    public void SetInfo(ReponseBody data)
    {
        // The button stays hidden unless indexOrder is "0" or "1". An empty singleParam list or
        // any other value leaves it hidden and leaves type unchanged.
        getBtn.SetActive(false);
        if (data.singleParam.Count > 0)
        {
            // indexOrder is a string, so the number is turned into "1" before comparing.
            if (data.singleParam[0].indexOrder == 1 + string.Empty)
            {
                getBtn.SetActive(true);
                getBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.get;
                type = 1;
            }
            else if (data.singleParam[0].indexOrder == 0 + string.Empty)
            {
                getBtn.SetActive(true);
                getBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.recharge;
                type = 0;
            }
        }

        List<DictFirstRechargeReward> list = DictManager.GetObjcetListByClass<DictFirstRechargeReward>();

        // The reward list is copied so that used rewards can be removed without touching the
        // dictionary's list. Each slot takes the first remaining reward of type 1 or 2. Example:
        // rewards typed [3,2,1] with two slots give slot 0 the type-2 reward and slot 1 the type-1
        // reward. The type-3 reward is skipped but stays in the list. A slot that finds no match
        // keeps its earlier contents.
        ArrayList tempList = new ArrayList(list);
        for (int i = 0; i < goodList.Length; i++)
        {
            for (int j = 0; j < tempList.Count; j++)
            {
                DictFirstRechargeReward item = tempList[j] as DictFirstRechargeReward;
                // Type 2 is shown as a thing with an id and a count. Type 1 is shown as a player
                // property whose value is truncated to int.
                if (item.conditionTypeId == 2)
                {
                    VoThings vo = new VoThings("0");
                    vo.thingId = item.conditionObj + string.Empty;
                    vo.num = item.conditionValue + string.Empty;
                    goodList[i].SetInfo(vo, null, null, 1);

                    // Removing the reward stops it from filling two slots, and the break ends the
                    // search for this slot.
                    tempList.RemoveAt(j);
                    break;
                }
                else if (item.conditionTypeId == 1)
                {
                    VoPlayerProp vo = new VoPlayerProp(item.conditionObj + string.Empty, (int)item.conditionValue);
                    goodList[i].SetInfo(null, null, vo, 0);

                    tempList.RemoveAt(j);
                    break;
                }
            }
        }
    }

    public void UpdateInfo()
    {
        Common.netRequest("127", SetInfo);
    }

    public void GetAward()
    {
        // type starts at 0, so before any SetInfo this opens function 33.
        if (type == 0)
        {
            FunctionManager.open(33,null);
        }
        else
            Common.netRequest("126", (data) =>
                {
                    // Only flag 1 counts as success. Any other flag leaves the button visible and
                    // adds nothing.
                    if (data.flag == 1)
                    {
                        getBtn.SetActive(false);
                        DataLogic.addSkills(data.instHeroSkill, false);
                        if (data.instHero.Count > 0)
                        {
                            DataLogic.addHeros(data.instHero, false);
                        }
                        GameObject panel = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/util/AwardShowView") as GameObject,0,false);
                        AwardShowView temp = panel.GetComponent<AwardShowView>();
                        // isConvet is set only when singleParam has entries. Otherwise the popup
                        // keeps its own value.
                        if (data.singleParam.Count > 0)
                            temp.isConvet = data.singleParam[0].indexOrder;
                        temp.SetInfo(data.condition);
                    }
                }, true);
    }
}
