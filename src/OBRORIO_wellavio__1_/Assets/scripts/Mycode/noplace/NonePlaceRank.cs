/*
 * Shows a ranking list. On Start it sends request "97" and, when the reply's flag is not 0, fills
 * the grid with one NonePlaceRankItem per entry, passing each its zero-based place in reply order.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using Y4;
using I10NLibrary.Extensions;

public class NonePlaceRank : ExtendedMonoBehaviour
{
	public UIGrid grid;
	public GameObject item;
	public UILabel ranking;
	
	void Start()
	{
		ranking.GetComponentInChildren<UILabel>().text = _("排行榜");
		Common.netRequest("97", OpenNonePlaceRank_Handler);
	}

	private void OpenNonePlaceRank_Handler(ReponseBody data)
	{
		// A flag of 0 leaves the grid as it was.
		if (data.flag == 0) {
			return;
		}
		StartCoroutine(BindGrid(data));
	}

	private IEnumerator BindGrid(ReponseBody data)
	{
		int seq = 0;
		Common.ClearChildren(grid.gameObject);
		foreach (InstSpaceVoidPVE pveInfo in data.instSpaceVoidPVE) {
			GameObject child = Instantiate(item) as GameObject;
			Common.AddChild(grid.gameObject, child, false);
			child.GetComponent<NonePlaceRankItem>().SetInfo(seq, pveInfo);
			seq++;
		}
		grid.Reposition();

		yield break;
	}
}
