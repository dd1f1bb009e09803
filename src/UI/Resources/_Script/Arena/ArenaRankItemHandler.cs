/*
 * Renders one ranking row: the team's name and level when a team is attached, and the position as
 * a sprite for the top three or as a colored number otherwise.
 */
using UnityEngine;
using I10NLibrary.Extensions;

public class ArenaRankItemHandler : MonoBehaviour {
	
	public UISprite rank;
	public UILabel nameLb;
	public UILabel fightLb;
	public UILabel rankLb;
	public GameObject bgLight;
	
	public void SetInfo(ArenaItemInfo info)
	{
        // Both branches set the same text, so robot and player teams display alike; without a
        // team, the name and level labels keep their prefab text.
        if (info.thisPVPTeam != null && info.thisPVPTeam.isRobot == "1")
        {
            if (info.thisPVPTeam != null)
            {
                nameLb.text = "[FFDE00]" + info.thisPVPTeam.name + " ";
                fightLb.text = "[EAE0B5]" + SingletonMonoBehaviourBase<CharConfig>.Instance.level + "  " + info.thisPVPTeam.level;
            }
        }
        else
        {
            if (info.thisPVPTeam != null)
            {
                nameLb.text = "[FFDE00]" + info.thisPVPTeam.name + " ";
                fightLb.text = "[EAE0B5]" + SingletonMonoBehaviourBase<CharConfig>.Instance.level + "  " + info.thisPVPTeam.level;
            }
        }
		
		// int.Parse throws on non-numeric rank text. Ranks 1 to 3 pick the sprite named after the
		// rank itself, so rank "2" uses sprite "2"; any higher rank shows rankLb instead.
		if(int.Parse(info.thisPVPRank.rank)<=3)
        {
			bgLight.SetActive(true);
			rank.gameObject.SetActive(true);
			rankLb.gameObject.SetActive(false);
			rank.spriteName = string.Empty+info.thisPVPRank.rank;
		}else{
			bgLight.SetActive(false);
			rankLb.text ="[2dabff]"+info.thisPVPRank.rank;
			rankLb.gameObject.SetActive(true);
			rank.gameObject.SetActive(false);
		}
		
	}
	
	
}
