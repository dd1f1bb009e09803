/*
 * Handles the two worship buttons shown for a guild member. setData stores the member and its list
 * row, binds the buttons and fills the cost and reward labels from the DictFactionWorship rows. A
 * click records the chosen worship in flag and sends the request. The result handler uses flag to
 * find the reward to announce, then hides the worship buttons and refreshes the member list count.
 */
using UnityEngine;
using Y4;
using System.Collections.Generic;

public class MobaiPanelHandler : I10NLibrary.Extensions.ExtendedMonoBehaviour {

	public GameObject mobai1Btn;
	public GameObject mobai2Btn;

	public InstFactionMember _member;

	GameObject _optionItem;
    private enum WorshipId
    {
        First = 1,
        Second = 2,
    }


    private enum WorshipType
    {
        None = 0,
        Award = 1,
        Consume = 2
    }

    /// <summary>
    /// Set before each request and read by mobaiResultHandler, which gets no other indication of
    /// which button was used.
    /// </summary>
    WorshipId flag;

    public UILabel FreeWorship;
    public UILabel FreeWorshipAward;
    public UILabel GoldWorship;
    public UILabel GoldWorshipAward;

    List<DictFactionWorship> Dict_Worship;

    public void setData(InstFactionMember member,GameObject optionItem)
	{
		_member = member;
		_optionItem = optionItem;
		UIEventListener.Get (mobai1Btn).onClick = FreeWorshipHandler;
		UIEventListener.Get (mobai2Btn).onClick = GoldWorshipHandler;

        Dict_Worship = DictManager.GetObjcetListByClass<DictFactionWorship>();

        // Type 1 rows give the reward value text, and for the second worship a type 2 row gives
        // the gold cost; the first worship's cost label is a fixed string.
        foreach (var item in Dict_Worship)
        {
            if (item.worshipId == 1)
            {
                FreeWorship.text = _("[EAE0B5]免费[-]");
                if (item.type == 1)
                {
                    FreeWorshipAward.text = string.Format(_("[EAE0B5]获得[61ea17]{0}[-]点体力[-]"), item.conditionValue);
                }    
            }
            if (item.worshipId == 2)
            {
                if (item.type == 1)
                {
                    GoldWorshipAward.text = string.Format(_("[EAE0B5]获得[61ea17]{0}[-]点体力[-]"), item.conditionValue);
                }
                else if (item.type == 2)
                {
                    GoldWorship.text = string.Format(_("[EAE0B5]{0}金币[-]"), item.conditionValue);
                }
            }
        }

    }

	public void FreeWorshipHandler(GameObject obj)
	{
        flag = WorshipId.First;
		Worship (WorshipId.First);
	}

	public void GoldWorshipHandler(GameObject obj)
	{
        flag = WorshipId.Second;
		Worship (WorshipId.Second);
	}


	private void Worship(WorshipId worshipId)
	{
		
		switch (worshipId) {
		case WorshipId.Second:
				// Sends the member pid and the worship id as a string.
				Common.netRequest ("142", mobaiResultHandler, true, _member.pid, "2");
			break;
		case WorshipId.First:
			Common.netRequest ("142", mobaiResultHandler, true, _member.pid, "1");
			break;
		default:
			break;
		}
	}

	private void mobaiResultHandler(ReponseBody data)
	{
		// Only a flag of 1 counts as success; any other value changes nothing.
		if (data.flag == 1) {
            foreach (var item in Dict_Worship)
            {
                if (item.worshipId == (int)flag && item.type == 1)
                {
                    SystemManager.ShowWarnInfo(string.Format(_("膜拜获得{0}点体力"), item.conditionValue));
                    break;
                }
            }
			// Finds the panel by the name MemberListPanel, so an object with that name and a
			// GuildMemberList must exist in the scene.
			++GuildHandler.canMobaiCount;

			_optionItem.GetComponent<GuildMemberItemHandler>().setBtnHide();
			GameObject.Find("MemberListPanel").GetComponent<GuildMemberList>().setSubBtnHide();
			GameObject.Find ("MemberListPanel").GetComponent<GuildMemberList>().setMobaiCount ();

		}

	}



}
