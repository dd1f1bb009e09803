/*
 * Runs the ladder ranking panel. The win and level buttons both send request "170", with "2" or
 * "1" as the argument, and on flag 1 store that mode in type before passing the response to
 * SetInfo. SetInfo fills the player's own score, rank and tier icon from the first ladder entry,
 * then the LoadItem coroutine rebuilds the grid one row per frame. Only the win view copies the
 * response's records into the static recordList, which TTPlayerTypeItem reads when the rule button
 * opens the tier panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Y4;

public class TTRankHandler : MonoBehaviour
{
    public UIGrid grid;
    public GameObject winBtn;
    public GameObject levelBtn;
    public GameObject ruleBtn;
    /// <summary>
    /// List mode: 2 is the win-count view and 1 is the tier view. It starts at 2 and changes only
    /// in the request callbacks, just before SetInfo runs.
    /// </summary>
    private int type = 2;
    public UISprite levelIcon;
    public TTRankItem rankItem;
    public UILabel myScoreLb;
    public UILabel myRankLb;
    private ReponseBody repData;
    public UILabel lastWinLb;
    public UILabel lastWinLb1;
    public UILabel splitLevelLb;
    public UILabel splitLevelLb1;
    /// <summary>
    /// Static, so it is shared with TTPlayerTypeItem and outlives this panel; the tier view never
    /// overwrites it.
    /// </summary>
    public static List<InstLadderRecord> recordList;
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(winBtn).onClick = ClickHandler;
        UIEventListener.Get(levelBtn).onClick = ClickHandler;
        UIEventListener.Get(ruleBtn).onClick = ClickHandler;
        ruleBtn.GetComponentInChildren<UILabel>().text = "[EAE0B5]" + CharConfig.Instance.ttUp;
        lastWinLb.text = "[EAE0B5]" + CharConfig.Instance.btnName_ttwin;
        lastWinLb1.text = CharConfig.Instance.btnName_ttwin;
        splitLevelLb.text = "[EAE0B5]" + CharConfig.Instance.btnName_ttsplitLevel;
        splitLevelLb1.text = CharConfig.Instance.btnName_ttsplitLevel;
    }

    private void ClickHandler(GameObject obj)
    {
        if (obj == winBtn)
        {
            Common.netRequest_s("170", (ReponseBody data) =>
            {
                if (data.flag == 1)
                {
                    // type must be set before SetInfo, because both SetInfo and each TTRankItem
                    // branch on it.
                    type = 2;
                    SetInfo(data);
                }
            }, true, (2).ToString());
        }
        else if (obj == levelBtn)
        {
            Common.netRequest_s("170", (ReponseBody data) =>
            {
                if (data.flag == 1)
                {
                    type = 1;
                    SetInfo(data);
                }
            }, true, (1).ToString());
        }
        else if (obj == ruleBtn)
        {
            // Loads the tier panel prefab, adds it to the game UI and fills it at once from the
            // dictionary; no request is sent.
            GameObject levelTab = GameUiHandler.instance.AddToGameUi(ResManager.getRes("MUI/tt/ttPlayerType") as GameObject, 0);
            TTPlayerTypeHandler handler = levelTab.GetComponent<TTPlayerTypeHandler>();
            handler.SetInfo();
        }
    }

    public void SetInfo(ReponseBody data)
    {
        this.repData = data;
        if (type == 2)
        {
            recordList = data.instLadderRecord;
        }
        // The player's own stats come from instLadder[0] and singleParam[0], so they are only
        // filled when the ladder list has entries.
        if (repData.instLadder.Count > 0)
        {
            myScoreLb.text = "[EAE0B5]" + CharConfig.Instance.ttMyScore + " [-][61EA17]" + repData.instLadder[0].score + "[-]";
            myRankLb.text = "[EAE0B5]" + CharConfig.Instance.ttMyRank + " [-][61EA17]" + repData.singleParam[0].indexOrder + "[-]";

            DictLadderRank dict = DictManager.getDataById<DictLadderRank>(repData.instLadder[0].nowRankId);
            // The sprite name is built from the tier id, so tier id 3 gives "ttPlayerType3".
            levelIcon.spriteName = "ttPlayerType" + dict.id;
            levelIcon.GetComponentInChildren<UILabel>().text = dict.name;
        }
        StartCoroutine(LoadItem());
    }

    IEnumerator LoadItem()
    {
        // Old rows are removed first, so switching between the two views replaces the list instead
        // of adding to it.
        GameUiHandler.instance.RemoveGridAllChild(grid);
        for (int i = 0; i < repData.instLadder.Count; i++)
        {
            GameObject gam = NGUITools.AddChild(grid.gameObject, rankItem.gameObject);
            TTRankItem handler = gam.GetComponent<TTRankItem>();
            // The loop index is the row's 0-based position, which TTRankItem shows as rank i+1.
            handler.SetInfo(repData.instLadder[i], type, i);
            grid.Reposition();
            // Waits one frame after each row and repositions the grid after each add, so a long
            // list builds over several frames.
            yield return 0;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
