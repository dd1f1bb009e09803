/*
 * Builds one reward item in the grid for each awakening condition, filling it in a different way
 * for each condition type.
 */
using System.Collections.Generic;
using Y4;
using I10NLibrary;
using UnityEngine;

public class AwakeAwardView : MonoBehaviour
{
    public UIGrid gird;

    public void SetInfo(List<Y4.Condition> list)
    {
        for (var i = 0; i < list.Count; i++)
        {
            // An item is added even for condition types not handled below, and then left without
            // data.
            var itemGo = NGUITools.AddChild(gird.gameObject, ResManager.getRes("fightResult/equipItem") as GameObject);
            var condition = list[i];
            // Type 1 is a player base property whose value is truncated, so "12.7" gives 12; type
            // 2 is an item with its count; type 3 is a hero preview.
            if (condition.conditionTypeId == "1")
            {
                var dict = DictManager.getDataById<DictPlayerBaseProp>(condition.conditionObj);
                var prop = new VoPlayerProp(condition.conditionObj,
                    (int)(float.Parse(condition.conditionValue)));
                itemGo.GetComponent<FightThingItemHandler>().SetInfo(null, null, prop);
            }
            else if (condition.conditionTypeId == "2")
            {
                var thing = new VoThings("0");
                thing.thingId = condition.conditionObj;
                thing.num = condition.conditionValue;
                itemGo.GetComponent<FightThingItemHandler>().SetInfo(thing, null, null, 1);
            }
            else if (condition.conditionTypeId == "3")
            {
                // The preview hero is level 1 with rpId 1 and takes its star from the first
                // synthesis cost row, which must exist.
                var voInstHero = new VoInstHero("0");
                var dict = DictManager.findData<DictHeroSynthesisConsume>(new string[] { "heroId" }, new object[] { condition.conditionObj })[0] as DictHeroSynthesisConsume;
                voInstHero.heroId = condition.conditionObj;
                voInstHero.level = "" + 1;
                voInstHero.rpId = "" + 1;
                voInstHero.star = "" + dict.star;

                itemGo.GetComponent<FightThingItemHandler>().SetInfo(null, voInstHero, null);
            }
        }
    }
}
