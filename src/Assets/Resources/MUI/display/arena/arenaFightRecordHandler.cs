/*
 * Fills the arena fight record list. SetInfo starts a coroutine that adds one row per report,
 * starting from the last report in the list.
 */
using I10NLibrary.Extensions;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/* 主界面-竞技-战斗记录 */
public class ArenaFightRecordHandler : MonoBehaviour
{
	public UIGrid grid;

	public void SetInfo(Y4.ReponseBody data) {
		StartCoroutine (LoadItem (data));
	}

	IEnumerator LoadItem(Y4.ReponseBody data) {
		var pvpList = data.instPVPFightReport;
		var n = pvpList.Count - 1;
		while (n >= 0)
		{
			var inst = pvpList[n];
			GameObject itemObj = NGUITools.AddChild(grid.gameObject, ResManager.getRes("MUI/arena/fightRecordItem") as GameObject);
			FightRecordItemHandler handler = itemObj.GetComponent<FightRecordItemHandler>();
			handler.SetInfo(inst);
			grid.Reposition();
			// The grid is repositioned and the coroutine waits one frame after each row, so the
			// rows appear one per frame instead of all at once.
			yield return 0;
			n--;
		}
	}
}
