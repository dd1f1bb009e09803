/*
 * Builds one fight-report row from the player's point of view: the opponent's head and name, the
 * player's rank change with an arrow, and how long ago the fight was.
 */
using UnityEngine;
using I10NLibrary.Extensions;

/// <summary>
/// One fighter's side of a report; SetInfo fills one for the attacker and one for the defender.
/// </summary>
public class ItemInfo
{
	public string id;
	public string heroId;
	public string name;
	public string rankBefore;
	public string rankAfter;
}

public class FightRecordItemHandler : MonoBehaviour {
	
	
	public UISprite arrow;
	public UITexture head;
	public UILabel nameLb;
	public UILabel timeLb;
	public UILabel rankLb;
	public GameObject lookBtn;
	
	private Y4.InstPVPFightReport myIpfrInfo =null;
	
	public void SetInfo(Y4.InstPVPFightReport info)
	{
		myIpfrInfo = info;
		
		// When the player is not the attacker, the attacker is the opponent shown; otherwise the
		// defender is.
		if(myIpfrInfo.attackId != GlobalDataManager.player.userId){
			head.mainTexture =  ResManager.getRes(UrlManager.MainPlayerHead+info.attackHeadId) as Texture ;
			
			nameLb.text = "[FFDE00]"+myIpfrInfo.attackName+" Lv"+info.attackedLevel;
			
		}else {
			head.mainTexture = ResManager.getRes(UrlManager.MainPlayerHead+myIpfrInfo.attackedHeadId) as Texture ;	
			
			nameLb.text = "[FFDE00]"+myIpfrInfo.attackedName+" Lv"+info.attackedLevel;
			
			
		}
		
		
		
		ItemInfo thisInfo = new ItemInfo ();
		thisInfo.id = myIpfrInfo.attackId;
		thisInfo.heroId = myIpfrInfo.attackHeadId;
		thisInfo.name = myIpfrInfo.attackName;
		thisInfo.rankBefore = myIpfrInfo.attackRankBefore;
		thisInfo.rankAfter = myIpfrInfo.attackRankAfter;
		
		ItemInfo otherInfo = new ItemInfo ();
		otherInfo.id = myIpfrInfo.attackedId;
		otherInfo.heroId = myIpfrInfo.attackedHeadId;
		otherInfo.name = myIpfrInfo.attackedName;
		otherInfo.rankBefore = myIpfrInfo.attackedRankBefore;
		otherInfo.rankAfter = myIpfrInfo.attackedRankAfter;
		
		ItemInfo tmpInfo,tmpAnother;
		// Uses the player's side for the rank change; if neither id matches the player, the
		// defender's side is used.
		if (thisInfo.id == GlobalDataManager.player.userId) {
			
			tmpInfo= thisInfo;
			tmpAnother=otherInfo;
		}else{
			tmpInfo= otherInfo;
			tmpAnother=thisInfo;
		}
		int beforeRank = int.Parse(tmpInfo.rankBefore);
		int afterRank = int.Parse(tmpInfo.rankAfter);
		// For example, a rank of 120 before and 95 after gives -25, shown as 25 with an up arrow
		// on a win. A loss from 95 to 120 gives 25, shown as -25 with a down arrow. A loss with no
		// change shows 0 with the up arrow.
		int rank = afterRank - beforeRank;
		if(int.Parse(myIpfrInfo.fightResultId) ==1){
			arrow.spriteName = "upArrow";
			rankLb.text = "[a5e23d]"+Mathf.Abs(rank)+"[-]";
		}else{
			if(rank == 0){
				arrow.spriteName = "upArrow";
				rankLb.text = "[a5e23d]"+(-Mathf.Abs(rank))+"[-]";
			}else{
				arrow.spriteName = "downArrow";
				rankLb.text = "[fa3c33]"+(-Mathf.Abs(rank))+"[-]";
			}
		}
		
		// The divisions below treat fightTime as milliseconds and show the largest whole unit. For
		// example, 7,200,000 gives 0 days, then 2 hours; anything under one minute shows
		// justBefore.
		int time =int.Parse(myIpfrInfo.fightTime);
		
		
		if(time/(1000*60*60*24) >0 ){
			timeLb.text ="[EAE0B5]"+(time/(1000*60*60*24))+SingletonMonoBehaviourBase<CharConfig>.Instance.dayBefore;
		}else if(time/(1000*60*60) >0 ){
			timeLb.text = "[EAE0B5]"+(time/(1000*60*60))+SingletonMonoBehaviourBase<CharConfig>.Instance.hourBefore;
		}else if(time/(1000*60) > 0 ){
			timeLb.text = "[EAE0B5]"+ (time/(1000*60))+SingletonMonoBehaviourBase<CharConfig>.Instance.minuteBefore;
		}else{
			timeLb.text = "[EAE0B5]"+ SingletonMonoBehaviourBase<CharConfig>.Instance.justBefore;
		}
		
		
	}
	
	
}
