/*
 * Builds the shield's two bonus cards for its current state and level. Each matching
 * DictFactionShieldAddition row becomes one coloured text line: type 1 rows go into the revenue
 * text and all others into the battle text. The two texts are then placed on a revenue card and a
 * battle card.
 */
using UnityEngine;
using System.Collections;
using I10NLibrary.Extensions;
using Y4;
using System.Text;
public class KingShieldPropPanel : ExtendedMonoBehaviour
{

    public GameObject shieldPropItem;
    public UIGrid grid;

    private string _revenueAdditionText;
    private string _battleAdditionText;

    /// <summary>
    /// These builders are fields, so a second setData call appends to the text built by the first.
    /// </summary>
    StringBuilder revenueAdditionStr = new StringBuilder();
    StringBuilder battleAdditionStr = new StringBuilder();
    public void setData()
    {
        ArrayList additionList = DictManager.findData<DictFactionShieldAddition>(new string[] { "shieldState", "shieldLevel" }, new object[] { GuildHandler.kingShield.state, GuildHandler.kingShield.level });
        foreach (DictFactionShieldAddition addition in additionList)
        {
            DictFunction dFunc = DictManager.getDataById<DictFunction>(addition.typeFunction+"");
            DictFactionShieldAdditionType typeObj= DictManager.getDataById<DictFactionShieldAdditionType>(addition.type + "");
            // Each card's header is the name of the last row's addition type. If there are no rows
            // of a kind, that header stays null.
            if (addition.type == 1)
            {
                DictPlayerBaseProp dictPlayerBaseProp = DictManager.getDataById<DictPlayerBaseProp>(addition.conditionObj + "");
                // conditionValue is multiplied by 100 for the percent sign, so a stored 0.05 shows
                // as +5%.
                revenueAdditionStr.AppendFormat(_("[{0}]{1} {2}收益[{3}] +{4}% [-] \n"),"EAE0B5", dFunc.name, dictPlayerBaseProp.name, "FFDE00", ((addition.conditionValue*100)));
                _revenueAdditionText = string.Format("[FFCC66]{0}[-]", typeObj.name);
            }
            else
            {
                DictFightProp dictFightProp = DictManager.getDataById<DictFightProp>(addition.conditionObj + "");
                battleAdditionStr.AppendFormat(_("[{0}]{1} [{2}]+{3}% [-] \n"), "EAE0B5", dictFightProp.name, "FFDE00", ((addition.conditionValue*100)));
                _battleAdditionText = string.Format("[FFCC66]{0}[-]", typeObj.name); 
            }
        }

        GameObject revenueAdditionGo = NGUITools.AddChild(grid.gameObject, shieldPropItem);
        // Both cards are always added. propType 2 gives the revenue icon and 1 gives the battle
        // icon.
        revenueAdditionGo.GetComponent<KingShieldPropItem>().setData(revenueAdditionStr.ToString(),2,_revenueAdditionText);
        revenueAdditionGo.SetActive(true);


        GameObject battleAdditionGo = NGUITools.AddChild(grid.gameObject, shieldPropItem);
        battleAdditionGo.GetComponent<KingShieldPropItem>().setData(battleAdditionStr.ToString(), 1, _battleAdditionText);
        battleAdditionGo.SetActive(true);

        grid.Reposition();
    }
}
