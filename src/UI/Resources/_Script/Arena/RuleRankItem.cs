/*
 * Shows one rank's reward line: the rank name plus the coin, gold and rongyao amounts among its
 * rewards, using the same conditionObj codes as ArenaRuleHandler.SetInfo.
 */
using UnityEngine;

public class RuleRankItem : MonoBehaviour {
	
	public UILabel rankLb;
	public GameObject coinObj;
	public UILabel coinLb;
	public GameObject goldObj;
	public UILabel goldLb;	
	public GameObject rongyaoObj;
	public UILabel rongyaoLb;	
	
	public void SetInfo( ArenaRuleHandler.RankItemInfo info)
	{
		// Everything starts hidden so only the rewards present in this rank appear; a later reward
		// with the same code overwrites the earlier amount.
		coinObj.SetActive(false);
		coinLb.gameObject.SetActive(false);
		goldObj.SetActive(false);
		goldLb.gameObject.SetActive(false);
		rongyaoObj.SetActive(false);		
		rongyaoLb.gameObject.SetActive(false);		
		rankLb.text= "[EAE0B5]"+info.rankName;
		for( int i = 0; i < info.rankAwardList.Count ;i++ )
		{
			// Only rows with conditionTypeId 1 count; 2 maps to coin, 3 to gold and 7 to rongyao,
			// and other codes are skipped.
			if(info.rankAwardList[i].conditionTypeId == 1) {
				if(info.rankAwardList[i].conditionObj == 2) {
					coinObj.SetActive(true);
					coinLb.gameObject.SetActive(true);
					coinLb.text="[FFDE00]"+info.rankAwardList[i].conditionValue+string.Empty;
				} else if (info.rankAwardList[i].conditionObj == 3) {
					goldObj.SetActive(true);
					goldLb.gameObject.SetActive(true);
					goldLb.text="[FFDE00]"+info.rankAwardList[i].conditionValue+string.Empty;
				} else if (info.rankAwardList[i].conditionObj == 7) {
					rongyaoObj.SetActive(true);
					rongyaoLb.gameObject.SetActive(true);
					rongyaoLb.text="[FFDE00]"+info.rankAwardList[i].conditionValue+string.Empty;
				}
			}
		}
	}
	
}
