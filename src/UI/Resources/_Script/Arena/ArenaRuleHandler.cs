/*
 * Shows the arena rules and rewards. SetInfo looks up the reward rows for one rank, fills the
 * title, best-rank and rule text, and shows the coin, gold and physical amounts those rows give.
 * It then starts LoadItem, which groups every reward row by rank and adds one RuleRankItem per
 * group to the grid, one per frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using I10NLibrary.Extensions;

public class ArenaRuleHandler : MonoBehaviour {
	
	public UILabel titleLb;//保持排名达到   第XXX名 您将获得奖励如下：
	
	public GameObject coinIcon;
	public UILabel coinLb;
	
	public GameObject physicalIcon;
	public UILabel physicalLb;
	
	public GameObject goldIcon;
	public UILabel goldLb;	
	
	public UILabel rankLb;//竞技场最高排名
	public UILabel rankValueLb;		
	public UILabel ruleLb;//比赛规则
	public UILabel ruleDetailLb;			
	
	public UIGrid awardGrid;
	
	/// <summary>
	/// Holds one rank's rewards. rank is the rank as text and serves as the grouping key; rankName
	/// is the first row's description.
	/// </summary>
	public class RankItemInfo{
		public string rank;
		public string rankName;
		public List<DictPVPRankReward> rankAwardList= new List<DictPVPRankReward>();
	}
	
	public void SetInfo(string str,Y4.InstPlayerPVPRank ippr)
	{
			
		// list holds the reward rows whose rank equals str; when it is empty, the title keeps its
		// old text and no reward amount is shown.
		ArrayList list  = DictManager.findData<DictPVPRankReward>(new string[]{"rank"}, new object[]{ str });
        if (list.Count > 0)
        {
			titleLb.text ="[EAE0B5]"+SingletonMonoBehaviourBase<CharConfig>.Instance.arenaKeepRankAward.Replace("XXX",(list[0] as DictPVPRankReward).description);
		}
		
		rankLb.text = SingletonMonoBehaviourBase<CharConfig>.Instance.arenaYouTopRank;//竞技场最高排名
		rankValueLb.text = "[61EA17]"+ippr.maxRank;		
		ruleLb.text =SingletonMonoBehaviourBase<CharConfig>.Instance.arenaRule;//比赛规则
		ruleDetailLb.text ="[EAE0B5]"+SingletonMonoBehaviourBase<CharConfig>.Instance.arenaRuleDetail ;			
		// Clearing the labels and hiding the icons first keeps rewards this rank lacks hidden; a
		// later row with the same conditionObj overwrites an earlier one.
		coinLb.text = string.Empty;
		goldLb.text = string.Empty;
		physicalLb.text = string.Empty;
		coinIcon.SetActive(false);
		goldIcon.SetActive(false);
		physicalIcon.SetActive(false);
		
		foreach( DictPVPRankReward item  in  list )
		{
			if(item.conditionTypeId == 1){
				if(item.conditionObj == 2){
					coinLb.text = "[FFDE00]" + item.conditionValue + string.Empty;
					coinIcon.SetActive(true);
				}else if(item.conditionObj == 3){
					goldLb.text = "[FFDE00]" + item.conditionValue + string.Empty ;
					goldIcon.SetActive(true);
				}else if(item.conditionObj == 7){
					physicalLb.text = "[FFDE00]" + item.conditionValue + string.Empty;
					physicalIcon.SetActive(true);
				}
			}
		}
		
		StartCoroutine(LoadItem());
	}
	
	
	IEnumerator LoadItem()
	{
		List<RankItemInfo> rankList  = new List<RankItemInfo>();
		List<DictPVPRankReward> dataList = DictManager.GetObjcetListByClass<DictPVPRankReward>();
		
		// Groups rows by rank in first-seen order. For example, rows with ranks 1, 1, 2 give two
		// groups: "1" holding two rewards and "2" holding one, each named after its first row's
		// description.
		for( int i = 0 ; i<dataList.Count ; ++ i )
		{
			DictPVPRankReward reward  =dataList[i];
			bool has =false;
			for( int  j= 0 ; j < rankList.Count ; j ++)
			{
				if(reward.rank+""==rankList[j].rank)
				{
					rankList[j].rankAwardList.Add(reward);
					has=true;
				}
			}
			if(!has)
			{
				RankItemInfo info = new RankItemInfo();
				info.rank=reward.rank+"";
				info.rankName=reward.description;
				info.rankAwardList.Add(reward);
				rankList.Add(info);
			}
			
		}

		for( int i = 0 ;i<rankList.Count ;i++ ){
			
			GameObject obj =NGUITools.AddChild( awardGrid.gameObject , ResManager.getRes("MUI/arena/rankItem") as GameObject);
			RuleRankItem item =obj.GetComponent<RuleRankItem>();
			item.SetInfo( rankList[i]);
			awardGrid.Reposition();
			
			yield return 0;
			
		}
		
	}
	
}
