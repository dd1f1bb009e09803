/*
 * Shows recommended or searched players in a grid: both buttons share ClickHandler, both requests
 * share Result_Handler, and a successful reply rebuilds the grid and the friend count.
 */
using UnityEngine;
using Y4;

/// <summary>
/// 好友推荐页 (199 协议): 推荐玩家列表, 换一批, 按名字查找 (212 协议)
/// </summary>
public class FriendRecommendView : MonoBehaviour
{
    public GameObject item;
    public UIGrid grid;
    public UILabel friendNum;
    public GameObject refreshBtn;
    public UIInput findInput;
    public GameObject findBtn;

    void Start()
    {
        UIEventListener.Get(refreshBtn).onClick = ClickHandler;
        UIEventListener.Get(findBtn).onClick = ClickHandler;
    }

    void ClickHandler(GameObject obj)
    {
        SoundManager.clickSound();
        if (obj == refreshBtn)
        {
            Common.netRequest("199", Result_Handler);
        }
        else if (!string.IsNullOrEmpty(findInput.value))
        {
            // Any click that is not refreshBtn lands here, and only with a non-empty input; an
            // empty search sends no request.
            Common.netRequest("212", Result_Handler, true, findInput.value);
        }
    }

    void Result_Handler(ReponseBody data)
    {
        if (data.flag == 1)
        {
            SetInfo(data);
        }
    }

    public void SetInfo(ReponseBody body)
    {
        // Old items are cleared first, so the grid holds only this reply's players; an empty
        // instFriend leaves it empty.
        GameUiHandler.instance.RemoveGridAllChild(grid);
        for (int a = 0; a < body.instFriend.Count; a++)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, item);
            go.GetComponent<FrienDRecommendItem>().SetInfo(body.instFriend[a]);
        }
        grid.Reposition();
        UpdateFriendNum();
    }

    public void UpdateFriendNum()
    {
        // With 12 friends this shows "12/50"; the 50 is fixed.
        friendNum.text = ColorManager.getStrColor("EAE0B5", CharConfig.Instance.friendNum) + ColorManager.getStrColor("61EA17", FriendHandler.friendNum + "/" + 50);
    }
}
