/*
 * Lists achievements from a 215 reply and lets the player claim the first claimable one: SetInfo
 * rebuilds the text and remembers that row's index, and GetClick claims it with 208, then
 * re-requests 215 so the list and the index refresh together.
 */
using UnityEngine;
using System.Text;
using Y4;
using I10NLibrary.Extensions;

/// <summary>
/// 比大小成就页 (215 协议): 每个成就一行 "名称,已完成,需要,状态" (状态 0 未完成, 1 可领取, 2 已领取), 领取用 208 协议
/// </summary>
public class FriendSizeView : ExtendedMonoBehaviour
{
    public UILabel friendNum;
    public UILabel listLbl;
    public GameObject getBtn;

    private int rewardIndex = -1;

    void Start()
    {
        getBtn.GetComponentInChildren<UILabel>().text = _("领取");
        UIEventListener.Get(getBtn).onClick = GetClick;
    }

    public void SetInfo(ReponseBody body)
    {
        // Reset so a reply with no claimable row hides the button.
        rewardIndex = -1;
        StringBuilder text = new StringBuilder();
        for (int a = 0; a < body.singleParam.Count; a++)
        {
            string[] row = body.singleParam[a].indexOrder.Split(',');
            // Rows with fewer than four fields are skipped but still use up an index, so
            // rewardIndex keeps matching singleParam positions.
            if (row.Length < 4)
                continue;
            string state = row[3] == "2" ? CharConfig.Instance.geted : row[3] == "1" ? _("可领取") : CharConfig.Instance.unEnough;
            text.Append(ColorManager.getStrColor("FFCC66", row[0])).Append("  ")
                .Append(ColorManager.getStrColor("EAE0B5", row[1] + "/" + row[2])).Append("  ")
                .Append(ColorManager.getStrColor(row[3] == "1" ? "61EA17" : "EAE0B5", state)).Append('\n');
            // Only the first row in state 1 is kept; later claimable rows wait for the next
            // refresh.
            if (row[3] == "1" && rewardIndex < 0)
                rewardIndex = a;
        }
        listLbl.text = text.ToString();
        getBtn.SetActive(rewardIndex >= 0);
        UpdateFriendNum();
    }

    void GetClick(GameObject obj)
    {
        SoundManager.clickSound();
        if (rewardIndex < 0)
            return;
        // Sends rewardIndex plus one, so row index 0 is claimed as "1".
        Common.netRequest("208", delegate(ReponseBody data)
        {
            if (data.flag != 1)
                return;
            if (data.condition.Count > 0)
                Common.ShowReward().SetInfo(data.condition);
            Common.netRequest("215", delegate(ReponseBody body) { if (body.flag == 1) SetInfo(body); });
        }, true, (rewardIndex + 1) + string.Empty);
    }

    public void UpdateFriendNum()
    {
        friendNum.text = ColorManager.getStrColor("EAE0B5", CharConfig.Instance.friendNum) + ColorManager.getStrColor("61EA17", FriendHandler.friendNum + "/" + 50);
    }
}
