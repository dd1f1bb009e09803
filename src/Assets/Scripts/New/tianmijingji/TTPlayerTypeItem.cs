/*
 * Shows one ladder-rank tier row: the tier name, the score it needs, and the player name taken
 * from the shared TTRankHandler.recordList entry whose ladderRankId matches the tier id.
 */
using UnityEngine;

public class TTPlayerTypeItem : MonoBehaviour
{
    public UILabel typeNameLb;
    public UILabel typeConditionLb;

    public UILabel rankLb;
    public UILabel rankNameLb;

    // Use this for initialization
    void Start()
    {

    }

    public void SetInfo(DictLadderRank dict)
    {
        typeNameLb.text = "[FFDE00]" + dict.name;
        typeConditionLb.text = "[EAE0B5]" + CharConfig.Instance.ttScoreMore + "[61EA17]" + dict.score;
        rankLb.text = "[869fa6]" + CharConfig.Instance.ttLastFirst;
        // recordList is static and is filled only when TTRankHandler shows its win-count view;
        // when no record matches, rankNameLb keeps whatever text it had.
        Y4.InstLadderRecord recordVo = TTRankHandler.recordList.Find(delegate(Y4.InstLadderRecord vo) { return vo.ladderRankId == dict.id; });
        if (recordVo != null)
        {
            rankNameLb.text = "[869fa6]" + recordVo.name;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
