/*
 * Supplies color strings for UI text. It holds fixed six-digit hex constants, maps quality values
 * to those constants, looks up rp frame colors from the DictRp table, and wraps text in a
 * bracketed color tag. No method uses MonoBehaviour state, and every method is static.
 */
using UnityEngine;

public class ColorManager : MonoBehaviour {

    public const string greyColor = "666666";
    public const string white1Color = "FFFFFF";
    public const string white2Color = "EAE0B5";
    public const string greenColor = "61EA17";
    public const string purpleColor = "A52EE3";
    public const string yellow1Color = "FFDE00";
    public const string yellow2Color = "FFCC66";
    public const string yellow3Color = "DA9659"; 
    public const string darkGreen = "869fa6";
    public const string redColor = "FF0000";
    public const string qualityColor1 = "E8E8E8";
    public const string qualityColor2 = "ACFD22";
    public const string qualityColor3 = "2DABFF";
    public const string qualityColor4 = "C12FFF";
    public const string qualityColor5 = "FFC22D";
    public const string qualityColor6 = "FF3830";

    //根据品质获取对应颜色
    public static string getQualityColor(string quality)
    {
        // Matches "1" to "6" exactly. Any other value, null included, falls back to qualityColor1;
        // for example, "7" or " 2" gives E8E8E8.
        if (quality == "1")
        {
            return qualityColor1;
        }
        else if (quality == "2")
        {
            return qualityColor2;
        }
        else if (quality == "3")
        {
            return qualityColor3;
        }
        else if (quality == "4")
        {
            return qualityColor4;
        }
        else if (quality == "5")
        {
            return qualityColor5;
        }
        else if (quality == "6")
        {
            return qualityColor6;
        }
        return qualityColor1;
    }

    //根据rp的Id获得对应品质外框
    public static string getRpColorByRpId(string id)
    {
        // Stays an empty string when no DictRp row has this id, so callers get an empty color
        // rather than null.
        string color = string.Empty;
        DictRp rp = DictManager.getDataById<DictRp>(id);
        if (rp != null)
        {
            color = rp.rpColor + "";
        }
        return color;
    }

    //根据rp的Id获得对应品质内框
    public static string getRpInnerColorByRpId(string id)
    {
        // The same lookup as getRpColorByRpId, but it reads rpInnerColor and also returns an empty
        // string when the id is unknown.
        string color = string.Empty;
        DictRp rp = DictManager.getDataById<DictRp>(id);
        if (rp != null)
        {
            color = rp.rpInnerColor + "";
        }
        return color;
    }

    // 获得颜色显示字符串
    public static string getStrColor(string color, string str)
    {
        // For example, getStrColor("FF0000", "Hi") returns [FF0000]Hi[-]. The color is inserted
        // exactly as given, with no leading #.
        return "[" + color + "]" + str + "[-]";
    }
}
