/*
 * Shows the battle report list. Start sends request "98" and, when the reply's flag is not 0,
 * fills the grid with one NonePlaceReportItem per report, then pads it with empty rows.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Y4;
using I10NLibrary.Extensions;

public class NonePlaceReport : ExtendedMonoBehaviour
{
	public UIGrid grid;
	public GameObject item;
	public UILabel battleinfo;
	
	void Start()
	{
		battleinfo.GetComponentInChildren<UILabel>().text = _("战报");
		Common.netRequest("98", GetReport_Handler);
	}
	
	private void GetReport_Handler(ReponseBody data)
	{
		if (data.flag == 0) {
			return;
		}
		StartCoroutine(BindGrid(data));
	}
	
	private IEnumerator BindGrid(ReponseBody data)
	{
		int seq = 0;
		Common.ClearChildren(grid.gameObject);
		foreach (InstSpaceVoidPVPReport pveInfo in data.instSpaceVoidPVPReport) {
			GameObject child = Instantiate(item) as GameObject;
			Common.AddChild(grid.gameObject, child, false);
			child.GetComponent<NonePlaceReportItem>().SetInfo(seq, pveInfo);
			seq++;
		}
		
		// Pads to 11 rows in total: 4 reports give 7 empty rows, and 11 or more give none. Empty
		// rows keep counting seq so the striping continues.
		for (int i = seq; i < 11; i++) {
			GameObject child = Instantiate(item) as GameObject;
			Common.AddChild(grid.gameObject, child, false);
			child.GetComponent<NonePlaceReportItem>().SetInfo(seq, null);
			seq++;
		}

		grid.Reposition();
		
		yield break;
	}
}
