/*
 * Lets the player cycle the guild's application mode and minimum join level and send both to the
 * server. Start reads the current values from GuildHandler.myFaction and binds the buttons. The
 * four arrow handlers step the local applyType and levelId with wraparound and refresh the labels.
 * submit sends both values, and changeResult copies them back into the cached faction.
 */
using UnityEngine;
using Y4;
using System.Collections.Generic;

public class GuildSettingManger :I10NLibrary.Extensions.ExtendedMonoBehaviour
{

    public GameObject settingBtn;
    public GameObject pre1;
    public GameObject next1;
    public UILabel text1;

    public GameObject pre2;
    public GameObject next2;
    public UILabel text2;

    public string[] sqszStr;
    public string[] joinLimit;
    public UILabel ApplySetLabel;
    public UILabel JoinLevelLabel;

    List<DictFactionCondition> levelLimitList;

    DictFactionCondition con;

    /// <summary>
    /// Zero-based index into sqszStr. The faction stores the mode one-based, so 1 is subtracted on
    /// load and added back when sending; for example, a stored "2" gives index 1.
    /// </summary>
    int applyType;
    /// <summary>
    /// Id of a DictFactionCondition row, looked up by its string form to get the displayed inLevel.
    /// </summary>
    int levelId;

    void Start()
    {
        sqszStr = new string[] { _("开放"), _("需审核"), _("拒绝") };
        ApplySetLabel.text = _("[617277]申请设置[-]");
        JoinLevelLabel.text = _("[617277]加入等级[-]");
        settingBtn.transform.FindChild("Label").GetComponent<UILabel>().text = _("更改设置");
        levelLimitList = DictManager.GetObjcetListByClass<DictFactionCondition>();
        applyType = int.Parse(GuildHandler.myFaction.applyType)-1;
        text1.text = "[EAE0B5]" + sqszStr[applyType];
        levelId = int.Parse(GuildHandler.myFaction.applyLevelId);
        con = DictManager.getDataById<DictFactionCondition>(levelId + string.Empty);
        text2.text = "[EAE0B5]" + con.inLevel + _("级");
        UIEventListener.Get(settingBtn).onClick = submit;
        UIEventListener.Get(pre1).onClick = preSQ;
        UIEventListener.Get(next1).onClick = nextSQ;
        UIEventListener.Get(pre2).onClick = preJoin;
        UIEventListener.Get(next2).onClick = nextJoin;
    }

    /// <summary>
    /// Steps forward through sqszStr, wrapping from the last entry (index 2) back to 0.
    /// </summary>
    public void preSQ(GameObject obj)
    {
        if (applyType >= sqszStr.Length - 1)
        {
            applyType = 0;
        }
        else
        {
            applyType++;
        }
        text1.text = "[EAE0B5]" + sqszStr[applyType];
    }

    public void nextSQ(GameObject obj)
    {
        if (applyType <= 0)
        {
            applyType = sqszStr.Length - 1;
        }
        else
        {
            applyType--;
        }

        text1.text = "[EAE0B5]" + sqszStr[applyType];
    }

    public void preJoin(GameObject obj)
    {
        // Ids cycle over 1 to Count-1; with 5 condition rows, stepping up from 4 wraps to 1.
        if (levelId >= levelLimitList.Count-1)
        {
            levelId = 1;
        }
        else
        {
            levelId++;
        }
        con = DictManager.getDataById<DictFactionCondition>(levelId + string.Empty);

        text2.text = "[EAE0B5]" + con.inLevel + _("级");
    }

    public void nextJoin(GameObject obj)
    {
        // Going below 1 wraps to the top id, Count-1.
        if (levelId <= 1)
        {
            levelId = levelLimitList.Count - 1;

        }
        else
        {
            levelId--;
        }
        con = DictManager.getDataById<DictFactionCondition>(levelId + string.Empty);

        text2.text = "[EAE0B5]" + con.inLevel + _("级");
    }

    public void submit(GameObject obj)
    {
        // Sends the level id and the one-based apply type, both as strings.
        Common.netRequest("137", changeResult, true, levelId + string.Empty, (applyType + 1) + string.Empty);
    }

    /// <summary>
    /// Writes the submitted values into the cached faction so the next Start shows them.
    /// </summary>
    public void changeResult(ReponseBody data)
    {
        GuildHandler.myFaction.applyLevelId = levelId + string.Empty;
        GuildHandler.myFaction.applyType = (applyType + 1) + string.Empty;
    }
}
