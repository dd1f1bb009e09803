/*
 * Fills the arena ranking panel from a server response. SetInfo sets the header and column labels,
 * while the LoadItem coroutine builds one row per ranked player, pairs each rank entry with that
 * user's team, and adds the rows to the grid one per frame. Both methods write myRankLb, so the
 * label's final text depends on which one writes last.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using I10NLibrary.Extensions;

public class ArenaRankHandler : MonoBehaviour {
	
	public UILabel myRankLb;
	public UILabel tipLb;
	public UIGrid grid;
	public UILabel rank_lb;
	public UILabel name_lb;
	public UILabel level_lb;
	
	
	
	public void SetInfo(Y4.ReponseBody data)
	{
		// StartCoroutine runs LoadItem up to its first yield before it returns, so the first row
		// already exists when the labels below are set.
		StartCoroutine(LoadItem(data));
		
		
		
		
		//显示我的名次
		myRankLb.text = "[EAE0B5]"+SingletonMonoBehaviourBase<CharConfig>.Instance.arenaMyRank+"[-] [61EA17]"+ArenaPanelHandler.myRank;
		//排名描述
		tipLb.text = "[EAE0B5]"+SingletonMonoBehaviourBase<CharConfig>.Instance.getAwardTime;
		
		
		rank_lb.text="[DA9659]"+SingletonMonoBehaviourBase<CharConfig>.Instance.rankRank ;
        name_lb.text="[DA9659]"+SingletonMonoBehaviourBase<CharConfig>.Instance.rankName ;
        level_lb.text="[DA9659]"+SingletonMonoBehaviourBase<CharConfig>.Instance.rankLevel ;
		
	}
	//用协同加载列表，
	IEnumerator LoadItem(Y4.ReponseBody data)
	{
		
		
		Y4.InstPlayerPVPRank[] pvpArr =data.instPlayerPVPRank.ToArray();
		Y4.InstPVPTeam[] iptArr =data.instPVPTeam.ToArray();
		List<ArenaItemInfo> list = new List<ArenaItemInfo>();
		
		foreach (Y4.InstPlayerPVPRank pvp in pvpArr) {
			ArenaItemInfo pvpM =new ArenaItemInfo();
			pvpM.userId = pvp.userId;
			pvpM.thisPVPRank = pvp;
			// Scans every team: if several share the user id, the last one wins, and with no match
			// the team stays unset.
			foreach (Y4.InstPVPTeam team in iptArr) {
				if(team.userId==pvp.userId){
					pvpM.thisPVPTeam = team;
				}
			}
			pvpM.Convert();
            if (pvp.userId==GlobalDataManager.player.userId)
            {
                myRankLb.text = "[EAE0B5]" + SingletonMonoBehaviourBase<CharConfig>.Instance.arenaMyRank + "[-]: [61EA17]" + ArenaPanelHandler.myRank;
            }
			GameObject item = NGUITools.AddChild( grid.gameObject,ResManager.getRes("MUI/arena/arenaRankItem") as GameObject );
			item.GetComponent<ArenaRankItemHandler>().SetInfo(pvpM);
			grid.Reposition();
			// Yielding after each row spreads the prefab instantiation across frames, and
			// Reposition runs per row so the grid stays laid out while it fills.
			yield return 0;
		}
		
	}
	
	
	void ThreadHandler(Y4.ReponseBody data)
	{
	}
	
}
