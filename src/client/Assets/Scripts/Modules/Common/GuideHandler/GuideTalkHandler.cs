/*
 * The guide's talk box. ShowTalk splits the content into text and speaker id, and takes the
 * speaker's name and portrait from the hero table when no name is given. It puts the portrait on
 * the left or right and sets from the static boxEnable whether the box itself takes clicks.
 * talkString keeps the content shown, and both instance and talkString are cleared when this box
 * is destroyed.
 */
using UnityEngine;

/// <summary>
/// 新手引导的对话框 (MUI/guide/guideTalkPanel), 对话内容为 "文字|说话英雄ID"
/// </summary>
public class GuideTalkHandler : MonoBehaviour
{
    public static GuideTalkHandler instance;

    /// <summary>
    /// 正在显示的对话
    /// </summary>
    public static string talkString;

    /// <summary>
    /// 对话框本身是否可点击 (对话就是引导的目标时); 否则点击穿过对话框落到目标按钮
    /// </summary>
    public static bool boxEnable = true;

    public GameObject talkBg;
    public UILabel nameLbl;
    public UILabel talkLbl;
    public UITexture headTexture;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 显示对话
    /// </summary>
    /// <param name="show">是否显示</param>
    /// <param name="heroName">说话人名字, 为空时取英雄名</param>
    /// <param name="content">文字|英雄ID</param>
    /// <param name="side">"1" 头像在左边, 其它在右边</param>
    public void ShowTalk(bool show, string heroName, string content, string side)
    {
        gameObject.SetActive(show);
        talkString = content;
        string text = content;
        string heroId = string.Empty;
        // The split is at the last '|', so the text itself may contain '|'. Example: "Hello|18"
        // gives text "Hello" and hero "18", while text without '|' has no hero and no portrait.
        // content must not be null, even when hiding the box.
        int index = content.LastIndexOf('|');
        if (index >= 0)
        {
            text = content.Substring(0, index);
            heroId = content.Substring(index + 1);
        }
        if (string.IsNullOrEmpty(heroName) && heroId != string.Empty)
        {
            DictHero hero = DictManager.getDataById<DictHero>(heroId);
            if (hero != null)
                heroName = hero.name;
        }
        nameLbl.text = "[FFDE00]" + heroName;
        talkLbl.text = "[EAE0B5]" + text;
        headTexture.mainTexture = heroId == string.Empty ? null : ResManager.getRes(UrlManager.BattlePhoto + heroId) as Texture;
        Vector3 pos = headTexture.transform.localPosition;
        // Keeps the portrait's distance from the centre and only flips its side: x 120 becomes
        // -120 for side "1" and stays 120 otherwise.
        pos.x = side == "1" ? -Mathf.Abs(pos.x) : Mathf.Abs(pos.x);
        headTexture.transform.localPosition = pos;
        BoxCollider box = talkBg.GetComponent<BoxCollider>();
        if (box != null)
            box.enabled = boxEnable;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
            talkString = null;
        }
    }
}
