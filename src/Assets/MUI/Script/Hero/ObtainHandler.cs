/*
 * Lists where to get a thing that cannot be composed: its name plus one ThingSourceItem per
 * chapter checkpoint with a visible reward of that thing. SetInfo stores the id and starts
 * LoadItem, which fills the grid a frame later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObtainHandler : MonoBehaviour {

	public UILabel nameLabel;
	public UIGrid itemGrid;
	private string thingId;
	private ArrayList itemList = new ArrayList();

	/// <summary>
	/// Sets the info.
	/// </summary>
	/// <param name="thId">Th identifier.</param>
	public void SetInfo(string thId){
		thingId = thId;
		StartCoroutine(LoadItem());
	}
	/// <summary>
	/// Loads the thing.
	/// </summary>
	/// <returns>The item.</returns>
	IEnumerator LoadItem(){
		yield return 0;
		DictThing thing = DictManager.getDataById<DictThing>(thingId);
		nameLabel.text = "[EAE0B5]"+thing.name;
		ArrayList rewardList = DictManager.findData<DictCheckPointReward>(new string[]{"conditionTypeId","conditionObj","isVisible"},new object[]{2,thingId,1});
		// The grid and itemList are cleared on each load, so repeated SetInfo calls replace the
		// entries instead of adding to them.
		GameUiHandler.instance.RemoveGridAllChild(itemGrid);
		itemList.RemoveRange(0,itemList.Count);
		for(int i=0;i<rewardList.Count;i++){
			// The cap counts reward rows examined, not entries added. If any of the first four
			// rows points to a non-chapter checkpoint, fewer than four entries appear.
			if(i >= 4)break;
			DictCheckPoint dcp = DictManager.getDataById<DictCheckPoint>((rewardList[i] as DictCheckPointReward).checkPointId+string.Empty);
			//如果是章节关卡
			if(dcp.checkPointType == 1){
				GameObject obj = ResManager.getRes("MUI/hero/ThingSourceItem") as GameObject;
				obj = NGUITools.AddChild(itemGrid.gameObject,obj);
				ThingSourceItem item = obj.GetComponent<ThingSourceItem>();
				item.SetInfo(rewardList[i] as DictCheckPointReward);
				itemList.Add(item);
			}
		}
		itemGrid.Reposition();
	}
}
