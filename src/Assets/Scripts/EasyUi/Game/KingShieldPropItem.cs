/*
 * Fills one property card with its name, text and icon. propType 1 gets the battle icon; any other
 * value gets the revenue icon.
 */
using I10NLibrary.Extensions;
using UnityEngine;
public class KingShieldPropItem : MonoBehaviour
{
    public UILabel propName;
    public UILabel propInfo;
    public UISprite propIcon;

    public void setData(string pInfo, int propType, string pName)
    {
        propName.text = pName;
        propInfo.text = pInfo;

        if (propType == 1)
        {
            propIcon.spriteName = "battleAddition";
        }
        else
        {
            propIcon.spriteName = "RevenueAddition";
        }
    }
}
