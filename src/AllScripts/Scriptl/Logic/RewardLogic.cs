/*
 * Turns a list of reward condition records into display text and value objects, then shows the
 * text. exct must run before showText. Each exct call replaces both lists, so showText shows only
 * the last call's lines.
 */
using System.Collections.Generic;
using System.Collections;
using Y4;
using System.Reflection;
public class RewardLogic
{
    /// <summary>
    /// Receives objects for type 2 and type 3 rewards, while infoList receives text for types 1 and
    /// 2.
    /// </summary>
    public ArrayList dataList;

    public ArrayList infoList;

    public RewardLogic()
	{
	}

    public void exct(IList list)
    {
        dataList = new ArrayList();
        infoList = new ArrayList();
        // Properties are read through reflection on Y4.Condition, so every item must be that type
        // or derive from it, or GetValue throws. conditionTypeId must also parse as an int.
        PropertyInfo cTypeId = typeof(Y4.Condition).GetProperty("conditionTypeId");
        PropertyInfo cObj = typeof(Y4.Condition).GetProperty("conditionObj");
        PropertyInfo cValue = typeof(Y4.Condition).GetProperty("conditionValue");
        foreach (object item in list)
        {
            int cTypeIdValue = int.Parse(cTypeId.GetValue(item, null) + "");
            string cObjValue = cObj.GetValue(item, null) + "";
            string cValueValue = cValue.GetValue(item, null) + "";
            // Type ids other than 1, 2 and 3 are skipped without adding anything.
            if (cTypeIdValue == 1)
            {
                DictPlayerBaseProp baseProp = DictManager.getDataById<DictPlayerBaseProp>(cObjValue);
                infoList.Add(CharConfig.Instance.receive + " " + baseProp.name + " X " + cValueValue);
            }
            else if (cTypeIdValue == 2)
            {
                VoThings thing = new VoThings("0");
                thing.thingId = cObjValue;
                thing.num = cValueValue;
                dataList.Add(thing);
                infoList.Add(CharConfig.Instance.receive + " " + thing.dictThing.name + " X " + thing.num);

            }
            else if (cTypeIdValue == 3)
            {
                // Heroes go only to dataList, so they add no line to showText.
                VoInstHero hero = new VoInstHero("0");
                hero.heroId = cObjValue;
                dataList.Add(hero);
            }
        }
    }

    public void showText()
    {
        foreach (string str in infoList)
        {
            SystemManager.ShowWarnInfo("[ff0000]" + str + "[-]");
        }
    }
}
