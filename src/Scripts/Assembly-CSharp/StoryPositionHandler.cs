/*
 * Holds fixed battlefield positions and picks where an attacker moves or a skill lands. positions
 * is indexed [team, slot], with two teams of six slots each; skillPlayNears and skillPlayCenters
 * are indexed [round, team] for three rounds; playNearOffset holds one offset per round. An
 * out-of-range round, team or slot throws IndexOutOfRangeException.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryPositionHandler
{
	public static readonly Vector3[,] positions =  new Vector3[,]{
		
		{new Vector3(32.59535f, 0f, 16.58388f),new Vector3(31.14319f, 0f, 15.48702f),
					new Vector3(30.35221f, 0f, 14.67357f),new Vector3(32.18618f, 0f, 14.10525f),
					new Vector3(30.92287f, 0f, 13.35017f),new Vector3(30.81739f, 0f, 16.8047f)
				}
				,
				{ new Vector3 (37.75432f, 0.2f, 12.16438f), new Vector3(35.75432f, 0.2f, 12.16438f),
					new Vector3(37.75432f, 0.2f, 10.16438f),new Vector3(35.75432f, 0.2f, 10.16438f),
					new Vector3(39.75432f, 0.2f, 12.16438f), new Vector3(39.75432f, 0.2f, 10.16438f)
				}
		};
	//移动到附近时候的位置
	public static readonly Vector3[,] skillPlayNears =  new Vector3[,]{
		
		{new Vector3(11.35116f, 0f, 5.332335f),new Vector3(13.77008f, 0f, 5.389324f)
				}
				,
				{
					new Vector3(20.41121f, 0f, 5.332335f), new Vector3(22.83013f, 0f, 5.289324f)
				}
                , 
				{
					new Vector3(33.14275f, 0f, 5.332335f), new Vector3(35.56168f, 0f, 5.289324f)
				}	
	};
	//移动到中心的位置
	public static readonly Vector3[,] skillPlayCenters =  new Vector3[,]{
		
		{new Vector3(10.60637f, 0f, 5.044188f),new Vector3(14.9311f, 0f, 5.044188f)
				}
				,
				{
					new Vector3(19.12927f, 0f, 5.046974f), new Vector3(23.99115f, 0f, 5.044188f)
				}
                , 
				{
					new Vector3(23.99115f, 0f, 5.044188f), new Vector3(37.25985f, 0f, 5.046974f)
				}	
	};
	
	public static readonly Vector3[] playNearOffset = new Vector3[]{new Vector3(1f,0,0),new Vector3(1f,0,0),new Vector3(1f,0,0)};//接近敌人的时候的位置
	

	
	/// <summary>
	/// Returns Vector3.zero for an empty target list. Scope 2 reads the column of the team opposite
	/// the attacker, from the near table for attackType 1 and from the centre table otherwise.
	/// Other scopes start at the first target's slot, and attackType 1 adds the round offset with x
	/// and z negated for attacker team 0: in round 0, against team 1 slot 0, this gives (36.75432,
	/// 0.2, 12.16438).
	/// </summary>
	public static Vector3 getAttackMoveToPosition (int attackTeam,int attackType, List<StoryHeroHandler> targetList,int nowRound,int skillScopeTypeId,bool isNeedOffset) {
		Vector3 nearOffset = Vector3.zero;
		if (targetList.Count > 0) {
			if (skillScopeTypeId == 2 ) {
				int nowTeam = 0;
				if (attackTeam == 0) {
					
					nowTeam = 1;
				}
				
				if(attackType ==1){
					nearOffset = skillPlayNears [nowRound, nowTeam];
				}else{
					nearOffset = skillPlayCenters [nowRound, nowTeam];
				}
				
			} else {
				
				nearOffset = positions [targetList[0].Team,targetList[0].Postion];
				
				Vector3 v = Vector3.zero;
                int num = 0;
				if (attackTeam == 0) {
                    num = -1;
					
				} else {
                    num = 1;
				}
				v = playNearOffset [nowRound];
                v.x *= num;
                v.z *= num;
				
				if(attackType ==1){
					nearOffset = nearOffset + v ;
				}
			}
			
			return nearOffset;
		}
		
		return  Vector3.zero;
	}
	
}
