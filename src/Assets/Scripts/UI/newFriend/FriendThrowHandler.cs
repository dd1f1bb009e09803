/*
 * Runs a dice contest against one friend. SetInfo must be called first to store the friend and
 * clear old results, since ThrowClick sends that friend's pid with 207. ThrowResult parses the
 * comma-separated reply, shows both points and the outcome, updates the daily counters when
 * present, shows any rewards and refreshes the friend list through FriendHandler.
 */
using UnityEngine;
using Y4;
using I10NLibrary.Extensions;

/// <summary>
/// 与好友掷骰子比大小 (MUI/friend/friendThrowPanel): 207 协议返回 "我的点数,对方点数,今日胜场,今日连胜,今日可掷次数" 和奖励
/// </summary>
public class FriendThrowHandler : ExtendedMonoBehaviour
{
    public UILabel titleLbl;
    public UILabel nameLbl;
    public UILabel myPointLbl;
    public UILabel friendPointLbl;
    public UILabel resultLbl;
    public UILabel winLbl;
    public UILabel lastWinLbl;
    public UILabel timesLbl;
    public GameObject throwBtn;
    public GameObject closeBtn;

    private InstFriend instFriend;

    void Start()
    {
        titleLbl.text = "[FFDE00]" + CharConfig.Instance.specificSize;
        throwBtn.GetComponentInChildren<UILabel>().text = CharConfig.Instance.btnName_throw;
        UIEventListener.Get(throwBtn).onClick = ThrowClick;
        UIEventListener.Get(closeBtn).onClick = CloseClick;
    }

    public void SetInfo(InstFriend inst)
    {
        instFriend = inst;
        nameLbl.text = ColorManager.getStrColor("FFCC66", inst.name);
        myPointLbl.text = string.Empty;
        friendPointLbl.text = string.Empty;
        resultLbl.text = string.Empty;
    }

    void ThrowClick(GameObject obj)
    {
        SoundManager.clickSound();
        Common.netRequest("207", ThrowResult, true, instFriend.pid);
    }

    void ThrowResult(ReponseBody data)
    {
        // A failed reply or one without singleParam changes nothing on screen.
        if (data.flag != 1 || data.singleParam.Count == 0)
            return;
        string[] result = data.singleParam[0].indexOrder.Split(',');
        if (result.Length < 2)
            return;
        // int.Parse throws if either point is not numeric.
        int mine = int.Parse(result[0]);
        int other = int.Parse(result[1]);
        myPointLbl.text = ColorManager.getStrColor("FFDE00", result[0]);
        friendPointLbl.text = ColorManager.getStrColor("FFDE00", result[1]);
        // A win needs a strictly higher point; a tie such as 4 against 4 shows the failure text.
        resultLbl.text = mine > other ? ColorManager.getStrColor("61EA17", _("胜利"))
            : ColorManager.getStrColor("FF3830", _("失败"));
        // Counters update only when all five fields are present; shorter replies keep the old
        // values.
        if (result.Length >= 5)
        {
            winLbl.text = ColorManager.getStrColor("EAE0B5", CharConfig.Instance.todayWin) + result[2];
            lastWinLbl.text = ColorManager.getStrColor("EAE0B5", CharConfig.Instance.todaylastWin) + result[3];
            timesLbl.text = ColorManager.getStrColor("EAE0B5", CharConfig.Instance.todayCanThrow) + result[4];
            // Disabling the collider stops clicks once the remaining count reads "0"; any other
            // string enables it again.
            throwBtn.GetComponent<BoxCollider>().enabled = result[4] != "0";
        }
        if (data.condition.Count > 0)
        {
            Common.ShowReward().SetInfo(data.condition);
        }
        if (FriendHandler.instance != null)
        {
            FriendHandler.instance.UpdateFriendInfo();
        }
    }

    void CloseClick(GameObject obj)
    {
        SoundManager.clickSound();
        GameUiHandler.instance.RemoveToGameUi(gameObject);
    }
}
