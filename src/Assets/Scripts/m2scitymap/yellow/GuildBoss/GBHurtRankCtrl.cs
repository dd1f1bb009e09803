/*
 * Shows the guild boss damage ranking. SetInfo sets the column headers, stores the boss and sends
 * request "197" with its id. The handler then fills the player's own summary and builds one row
 * item per ranked entry.
 */
using UnityEngine;
using I10NLibrary.Extensions;

public class GBHurtRankCtrl : ExtendedMonoBehaviour {
	public UIGrid grid;
	public GameObject itemPrefab;
	public UILabel totalHurtLbl;
	public UILabel persentLbl;
	public UILabel rankLbl;
	public UILabel RankLabel;
	public UILabel PlayerNameLabel;
	public UILabel HurtLabel;
	public UILabel PercentLabel;

	private DictFactionBoss curBoss;
	public void SetInfo(DictFactionBoss curBoss)
	{
		RankLabel.text = _("[da9659]名次[-]");
		PlayerNameLabel.text = _("[da9659]玩家名称[-]");
		HurtLabel.text = _("[da9659]伤害[-]");
		PercentLabel.text = _("[da9659]百分比[-]");
		this.curBoss = curBoss;
		
		Common.netRequest<Y4.ReponseBody>("197",HurtRank_Handler, true, curBoss.id);
	}

	void HurtRank_Handler (Y4.ReponseBody data)
	{
		// An empty list leaves every label and row as it was.
		if(data.instFactionBossHurt.Count>0)
		{
			// The last entry is read as the current player's own record, and the row loop below
			// leaves it out.
			Y4.InstFactionBossHurt ownHurt = data.instFactionBossHurt[data.instFactionBossHurt.Count-1];
			totalHurtLbl.text = string.Format("[eadfb4]我共造成[-][61ea17]{0}[-][eadfb4]伤害[-]",ownHurt.hurtNum);
			persentLbl.text = string.Format("[eadfb4]占[-][ffcc66]{0}[-]",ownHurt.hurtPre);
			rankLbl.text = string.Format("[eadfb4]排第[-][]{0}[-][eadfb4]名[-]",data.singleParam [0].indexOrder);

			// Old rows are cleared first so a repeated response doesn't stack duplicates.
			Common.ClearChildren (grid.gameObject);
			// Ranks start at 1; with 4 entries this builds three rows ranked 1 to 3.
			for(int i=0;i < data.instFactionBossHurt.Count-1;i++)
			{
				GBHurtRankItem item = Common.Instantiate<GBHurtRankItem>(grid.gameObject,itemPrefab);
				item.SetInfo(data.instFactionBossHurt[i],i+1);
			}
			grid.Reposition();
		}
	}
}
