/*
 * Opens the guild screen. On Start it attaches a GuildHandler to a new GameObject, resets
 * GuildHandler.UIopenCount and sends request "138" with setData as the callback. When the response
 * flag is 1, setData loads the "gonghui" scene and removes the town UI only in the load callback.
 * It then stores the wait time and the player's faction, member and faction-prop records in
 * GuildHandler's static fields. If the player has no faction, it adds the create/join panel under
 * "gameUI" and clears those records instead.
 */
using UnityEngine;
using Y4;

public class GuildOpenLogic : MonoBehaviour
{
    void Start()
    {
        initData();
    }

    void initData()
    {
        (new GameObject()).AddComponent<GuildHandler>();
        GuildHandler.UIopenCount = 0;
        Common.netRequest("138", new System.Action<ReponseBody>(setData), true);
    }

    public void setData(ReponseBody data)
    {
        if (data.flag == 1)
        {
            SceneManager.LoadScene("gonghui", new System.Action(() =>
            {
                //拉取公会信息后才移除GameUI界面 呈现时间无差异
                Common.RemoveTownUI();
            }), true, true);
            if (data.singleParam.Count != 0)
            {
                // int.Parse throws if the first single parameter's indexOrder is not an integer.
                GuildHandler.WaitTime = int.Parse(data.singleParam[0].indexOrder);
            }
            else
            {
                Debug.Log("No waitTime Params !");
            }
            if (data.instFaction != null && data.instFaction.Count > 0)
            {
                GuildHandler.myFaction = data.instFaction[0];
                // Member and prop records are each copied only when present, so with an empty list
                // the previous static value stays in place.
                if (data.instFactionMember.Count != 0)
                {
                    GuildHandler.myMember = data.instFactionMember[0];
                }
                if (data.instPlayerFactionProp.Count != 0)
                {
                    GuildHandler.CurrentPlayerFactionProp = data.instPlayerFactionProp[0];
                }
            }
            else
            {
                NGUITools.AddChild(GameObject.Find("gameUI"), ResManager.getRes("MUI/guild/guildCrateJoinPanel") as GameObject);
                GuildHandler.myFaction = null;
                GuildHandler.myMember = null;
                GuildHandler.CurrentPlayerFactionProp = null;
            }
        }
        // The loader is one-shot: it destroys its own GameObject after any response, including a
        // failed one.
        Destroy(gameObject);
    }

}
