/*
 * Fills one leaderboard row from an InstLadder entry, its 0-based position in the list and the
 * view mode. The first three positions get the highlight and a medal sprite, and later positions
 * get a numbered label. Mode 2 shows the win count. Any other mode clears that text and shows the
 * rank rewards from DictLadderRankReward for this tier and place, falling back to the rows whose
 * playerRank is "0".
 */
using UnityEngine;
using System.Collections;
using Y4;

public class TTRankItem : MonoBehaviour
{
    public UILabel winTimeLb;
    public UISprite rank;
    public UILabel rankLb;
    public GameObject bgLight;
    public UILabel nameLb;
    public UILabel scoreLb;
    public UITexture head;
    public FightThingItemHandler[] awardList;
    // Use this for initialization
    void Start()
    {
        
    }

    public void SetInfo(InstLadder ladder,int type,int index)
    {
        if (index < 3)
        {
            bgLight.SetActive(true);
            rank.gameObject.SetActive(true);
            rankLb.gameObject.SetActive(false);
            // The sprite is named by the 1-based place, so index 0 uses sprite "1".
            rank.spriteName = "" + (index+1);
        }
        else
        {
            bgLight.SetActive(false);
            rankLb.text = "[2dabff]" + (index + 1);
            rankLb.gameObject.SetActive(true);
            rank.gameObject.SetActive(false);
        }
        nameLb.text = "[FFDE00]" + ladder.name + "  " + CharConfig.Instance.level+"  " +ladder.level;
        scoreLb.text = "[EAE0B5]" + CharConfig.Instance.ttScore + "  [-][FFFFFF]"+ladder.score;
        head.mainTexture = ResManager.getRes(UrlManager.MainPlayerHead + ladder.headId) as Texture;
        // Every award slot is hidden first; only the reward branch below turns slots back on.
        for (int i = 0; i < awardList.Length;i++ )
        {
            awardList[i].gameObject.SetActive(false);
        }

        if (type == 2)
        {
            winTimeLb.text = "[EAE0B5]" + ladder.allWinTimes + "[-][EAE0B5]" + CharConfig.Instance.tttimeWin +"[-]";
        }
        else
        {
            winTimeLb.text = "";
            // playerRank is matched as a string of the 1-based place, so index 4 looks up "5"
            // within the player's current tier.
            ArrayList sj = DictManager.findData<DictLadderRankReward>(new string[] { "ladderRankId","playerRank"}, new object[] { ladder.nowRankId,(index+1)+"" });
            if (sj.Count <= 0)
            {
                // When there are no rewards for the exact place, the rows stored under playerRank
                // "0" for the same tier are used instead.
                sj = DictManager.findData<DictLadderRankReward>(new string[] { "ladderRankId", "playerRank" }, new object[] { ladder.nowRankId, "0" });
            }
            // Each reward takes the award slot at the same index, so awardList must have as many
            // slots as a tier or place has rewards.
            for (int i = 0; i < sj.Count; i++)
            {
                DictLadderRankReward vo = sj[i] as DictLadderRankReward;
                awardList[i].gameObject.SetActive(true);
                // conditionTypeId 2 is shown as a thing built from the object id and amount as
                // strings. conditionTypeId 1 with object 2 or 3 is shown as a player property. Any
                // other pair leaves the already activated slot without new info.
                if (vo.conditionTypeId == 2)
                {
                    VoThings th = new VoThings("0");
                    th.thingId = vo.conditionObj + "";
                    th.num = vo.conditionValue + "";
                    awardList[i].SetInfo(th, null, null,1);
                }
                else if (vo.conditionTypeId == 1)
                {
                    if (vo.conditionObj == 3)
                    {
                        VoPlayerProp th = new VoPlayerProp(vo.conditionObj + "", (int)vo.conditionValue);
                        awardList[i].SetInfo(null, null, th, 1);
                    }
                    else if (vo.conditionObj == 2)
                    {
                        VoPlayerProp th = new VoPlayerProp(vo.conditionObj + "", (int)vo.conditionValue);
                        awardList[i].SetInfo(null, null, th, 1);
                    }
                }
            }
        }
    }
}
