/*
 * Static holder for network endpoints, which all start empty here, plus relative image folder
 * paths and the URL of the local resource root. Only ConfigUrl and rootRrl compute their values;
 * every other member is a plain field or the enum.
 */
using UnityEngine;
using Y4;

public class UrlManager
{
    public static string NoticeUrl = string.Empty;//公告地址
    public static string validateUrl = string.Empty;
    public static string net_url = string.Empty;//新手指引
    public static string log_url = string.Empty;

    /// <summary>
    /// Computed on every read: the GAME_CONFIG_URL environment variable if it is set, otherwise a
    /// fixed fallback address.
    /// </summary>
    public static string ConfigUrl
    {
        get { return System.Environment.GetEnvironmentVariable("GAME_CONFIG_URL") ?? "http://203.0.113.10/Y4160219/url.cfg"; }
    }


    public enum Urls
    {
        betaActivityGet = 125,//NetConst.GetActiveAward
    }

    public static string chatSend_url = string.Empty;//聊天发送
    public static string chatQuery_url = string.Empty;//聊天查询


    public static string loginUrl = string.Empty;//登录
    public static string resUrl = string.Empty;//ab
    public static string obbLoadUrl = string.Empty;//obb
    public static string poLoadUrl = string.Empty;
    public static string faceBookUrl =  string.Empty;

    public static string cafeUrl = string.Empty;

    public static string customerEmail = string.Empty;

    /// <summary>
    /// Image paths are relative and end in "/", so a file name can be appended directly.
    /// </summary>
    public static string ArenaHeroSmallHead = "img/hero/arenaHeroSmall/";
    public static string MainPlayerHead = "img/hero/mainHead/";
    //小三角的图片
    public static string ThingsUrl = "img/things/";
    //新实战的大头像
    public static string BattlePhoto = "img/hero/battlePhoto/";
    public static string KaerSkill = "img/kaer/skill/";//瓦尔
    public static string KaerEquip = "img/kaer/equip/";//瓦尔
    public static string KaerElement = "img/kaer/element/";//元素
    public static string FunctionImg = "img/function/";
    public static string guildImg = "img/guild/";
    public static string rootRrl//本地资源包的地址
    {
        get
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                return "jar:file://" + Application.dataPath + "!/assets/";
            }
            else
            {
                return "file://" + Application.streamingAssetsPath + "/";
            }
        }
    }

}
