/*
 * Adds a copy of the item template under the grid for each activity item in the response. Each
 * copy gets the matching reward, found where activityItemId equals the item's pid as a string, and
 * the matching progress record, or null when none matches. Only the first match of each is used.
 */
using UnityEngine;

public class FCActiveHandler : MonoBehaviour {
	public UIGrid grid;
	public FCActiveItem item;
	public void SetInfo(Y4.ReponseBody data){
		for (int i = 0; i < data.activityBetaItem.Count; i++) {
			GameObject itemGo=NGUITools.AddChild(grid.gameObject, item.gameObject);
			Y4.ActivityReward reward=null;
			for (int j = 0; j < data.activityReward.Count; j++) {
				// Reward ids are strings, so the numeric pid is turned into a string before
				// comparing.
				if(data.activityReward[j].activityItemId==data.activityBetaItem[i].pid+string.Empty){
					reward=data.activityReward[j];
					break;
				}
			}
			bool inst=false;
			for (int j = 0; j < data.instActivity.Count; j++) {
				if(data.activityBetaItem[i].pid==data.instActivity[j].activityItemId){
					inst=true;
					itemGo.GetComponent<FCActiveItem>().SetInfo(data.activityBetaItem[i],reward,data.instActivity[j]);
					break;
				}
			}
			if(!inst){
				itemGo.GetComponent<FCActiveItem>().SetInfo(data.activityBetaItem[i],reward,null);
			}
		}
	}
}
